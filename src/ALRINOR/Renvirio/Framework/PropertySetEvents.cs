/*
 * Delegate types for a property being added to or changed in a set; each passes the IProperty.
 */
namespace ALRINOR.Renvirio.Framework
{
    public abstract class PropertySetEvents
    {
        protected PropertySetEvents()
        {
        }

        public delegate void OnPropertyAdded(IProperty prop);

        public delegate void OnPropertyChanged(IProperty prop);
    }
}
