namespace ALRINOR.Renvirio.GNSS
{
  /// <summary>
  /// A list entry: a value and the text shown for it.
  /// </summary>
  public class ListItem
  {
    public ListItem()
    {
    }

    public ListItem(object value, string displayText)
    {
      Value = value;
      DisplayText = displayText;
    }

    public object Value { get; set; }
    public string DisplayText { get; set; }

    public override string ToString()
    {
      return DisplayText;
    }
  }

  /// <summary>
  /// A list entry for an enum value: the value as a number and its name.
  /// </summary>
  public class EnumListItem
  {
    public EnumListItem()
    {
    }

    public EnumListItem(int baseValue, string name)
    {
      BaseValue = baseValue;
      Name = name;
    }

    public int BaseValue { get; set; }
    public string Name { get; set; }

    public override string ToString()
    {
      return Name;
    }
  }
}
