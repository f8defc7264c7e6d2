using System.Windows.Forms;

namespace Handy.Pos
{
    internal static partial class EasyPos
    {
        public static bool Submit(MouseEventArgs e)
        {
            int leftX = int.Parse(AppSettings.SelectAppSettings("SubmitLeftX"));
            int leftY = int.Parse(AppSettings.SelectAppSettings("SubmitLeftY"));
            int rightX = int.Parse(AppSettings.SelectAppSettings("SubmitRightX"));
            int rightY = int.Parse(AppSettings.SelectAppSettings("SubmitRightY"));
            if (e.X > leftX && e.Y > leftY && e.X < rightX && e.Y < rightY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool Customer(MouseEventArgs e)
        {
            int leftX = int.Parse(AppSettings.SelectAppSettings("CustomerLeftX"));
            int leftY = int.Parse(AppSettings.SelectAppSettings("CustomerLeftY"));
            int rightX = int.Parse(AppSettings.SelectAppSettings("CustomerRightX"));
            int rightY = int.Parse(AppSettings.SelectAppSettings("CustomerRightY"));
            if (e.X > leftX && e.Y > leftY && e.X < rightX && e.Y < rightY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
