namespace Handy
{
 public static class GlobalLoginVO
 {
  public static string UrlStrs { get; set; }
  public static string UserIds { get; set; }
  public static string StoreSeqs { get; set; }
  public static string StoreNames { get; set; }
  public static string PointTypes { get; set; }
  public static string PointStates { get; set; }
  public static string CyrorenFriendCounts { get; set; }
  public static string KeyLists { get; set; }
 }
}
