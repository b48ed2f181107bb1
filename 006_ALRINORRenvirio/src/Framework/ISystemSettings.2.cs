namespace ALRINOR.Renvirio.Framework
{
    public interface ISystemSettings : IPropertySet
    {
        void Save();
    }
}
