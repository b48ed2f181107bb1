namespace ALRINOR.Renvirio.GNSS
{
  /// <summary>
  /// The survey screens read an EnumListItem's text as Name (EnumListItem itself keeps it as DisplayText).
  /// </summary>
  public static class EnumListItemName
  {
    extension(EnumListItem item)
    {
      public string Name => item.DisplayText;
    }
  }
}
