namespace ALRINOR.Renvirio.Framework
{
  /// <summary>
  ///   Represents a generic <see cref="SelectableListViewItem" /> that can
  ///   also be checked (through a checkbox UI element).
  /// </summary>
  /// <seealso
  ///   cref="ALRINOR.Renvirio.Framework.SelectableListViewItem" />
  public class CheckableListViewItem : SelectableListViewItem
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="CheckableListViewItem"/> class.
    /// </summary>
    public CheckableListViewItem()
    {
    }
  }
}
