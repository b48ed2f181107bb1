/*
 * Read-only named value with a link back to its owning IPropertySet.
 */
namespace ALRINOR.Renvirio.Framework
{

    public interface IProperty
    {
        string Name
        {
            get;
        }

        object Value
        {
            get;
        }

        IPropertySet PropertySet
        {
            get;
        }
    }
}
