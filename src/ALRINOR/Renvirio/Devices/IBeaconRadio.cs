namespace ALRINOR.Renvirio.Devices
{
    /// <summary>
    /// Provides an interface for beacon radios (fixed channel radios receiving beacon corrections).
    /// </summary>
    public interface IBeaconRadio : IRadio
    {
    }
}
