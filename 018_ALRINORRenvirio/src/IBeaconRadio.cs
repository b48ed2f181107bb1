namespace ALRINOR.Renvirio.Devices
{
  /// <summary>
  /// A radio that receives beacon corrections (017 BeaconRadio); the screens tell beacon and radio profiles apart by it.
  /// </summary>
  public interface IBeaconRadio : IRadio
  {
  }
}
