// Stand-in for MvvmCross 5 data binding (MvvmCross.Binding): binding modes.
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}
