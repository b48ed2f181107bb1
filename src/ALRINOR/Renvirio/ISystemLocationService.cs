/*
 * Checks whether system location is enabled and enables it.
 */
namespace ALRINOR.Renvirio
{
  public interface ISystemLocationService
  {
    bool IsLocationEnabled();
    void EnableLocation();
  }
}
