

/*
 * Events raised when a property set gains a property or one of its properties changes.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface IPropertySetEvents
    {
        event PropertySetEvents.OnPropertyAdded OnPropertyAdded;
        event PropertySetEvents.OnPropertyChanged OnPropertyChanged;

    }
}
