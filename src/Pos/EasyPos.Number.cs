using System.Windows.Forms;

namespace Handy.Pos
{
    internal static partial class EasyPos
    {
        public static string Number(MouseEventArgs e)
        {
            int leftX = int.Parse(AppSettings.SelectAppSettings("NumberLeftX"));
            int leftY = int.Parse(AppSettings.SelectAppSettings("NumberLeftY"));
            int rightX = int.Parse(AppSettings.SelectAppSettings("NumberRightX"));
            int rightY = int.Parse(AppSettings.SelectAppSettings("NumberRightY"));
            int width = rightX - leftX;
            int height = rightY - leftY;

            if (e.X > leftX && e.Y > leftY && e.X < rightX && e.Y < rightY)
            {
                #region
                if (e.X > leftX && e.Y > leftY && e.X < leftX + width * 0.33 && e.Y < leftY + height * 0.25)
                {
                    return "7";
                }
                else if (e.X > leftX + width * 0.33 && e.Y > leftY && e.X < leftX + width * 0.66 && e.Y < leftY + height * 0.25)
                {
                    return "8";
                }
                else if (e.X > leftX + width * 0.66 && e.Y > leftY && e.X < rightX && e.Y < leftY + height * 0.25)
                {
                    return "9";
                }
                else if (e.X > leftX && e.Y > leftY + height * 0.25 && e.X < leftX + width * 0.33 && e.Y < leftY + height * 0.5)
                {
                    return "4";
                }
                else if (e.X > leftX + width * 0.33 && e.Y > leftY + height * 0.25 && e.X < leftX + width * 0.66 && e.Y < leftY + height * 0.5)
                {
                    return "5";
                }
                else if (e.X > leftX + width * 0.66 && e.Y > leftY + height * 0.25 && e.X < rightX && e.Y < leftY + height * 0.5)
                {
                    return "6";
                }
                else if (e.X > leftX && e.Y > leftY + height * 0.50 && e.X < leftX + width * 0.33 && e.Y < leftY + height * 0.75)
                {
                    return "1";
                }
                else if (e.X > leftX + width * 0.33 && e.Y > leftY + height * 0.50 && e.X < leftX + width * 0.66 && e.Y < leftY + height * 0.75)
                {
                    return "2";
                }
                else if (e.X > leftX + width * 0.66 && e.Y > leftY + height * 0.50 && e.X < rightX && e.Y < leftY + height * 0.75)
                {
                    return "3";
                }
                else if (e.X > leftX && e.Y > leftY + height * 0.75 && e.X < leftX + width * 0.33 && e.Y < rightY)
                {
                    return "0";
                }
                else if (e.X > leftX + width * 0.33 && e.Y > leftY + height * 0.75 && e.X < leftX + width * 0.66 && e.Y < rightY)
                {
                    return "00";
                }
                else if (e.X > leftX + width * 0.66 && e.Y > leftY + height * 0.75 && e.X < rightX && e.Y < rightY)
                {
                    return "CLR";
                }
                else
                {
                    return "";
                }

                #endregion
            }
            else
            {
                return "";
            }
        }
    }
}
