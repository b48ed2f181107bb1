namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// An entry of a selection list: the text shown and the value it stands for.
    /// </summary>
    public class ListItem
    {
        public ListItem()
        {
        }

        public ListItem(object value, string strDisplayText)
        {
            Value = value;
            DisplayText = strDisplayText;
        }

        public string DisplayText { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>
    /// A list entry for an enum value, kept as its base (integer) value.
    /// </summary>
    public class EnumListItem : ListItem
    {
        public EnumListItem()
        {
        }

        public EnumListItem(int nBaseValue, string strDisplayText) : base(nBaseValue, strDisplayText)
        {
        }

        public int BaseValue
        {
            get { return Value is int n ? n : 0; }
        }
    }
}
