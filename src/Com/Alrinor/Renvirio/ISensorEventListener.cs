/*
 * Declares binder interfaces for a location service and its callbacks, all extending
 * Android.OS.IInterface so each can cross an Android binder. A client registers position, NMEA or
 * satellite listeners through the service's Add methods and drops them with the matching Remove
 * methods, each returning a bool; AddServiceEventListener instead returns an int token. Positions
 * are read and written through getter and setter pairs, and raw-data logger actions return
 * IAlrinorResult, which reports success or failure, an error code and a message.
 */
namespace Com.Alrinor.Renvirio
{
  public interface IAlrinorLocationService : global::Android.OS.IInterface
  {
    bool IsLicensed();
    int AddServiceEventListener(global::Android.OS.IBinder binder);
    /// <summary>
    /// Removal needs both the token returned by AddServiceEventListener and the same binder that
    /// was added.
    /// </summary>
    bool RemoveServiceEventListener(int token, global::Android.OS.IBinder binder);

    IAlrinorPosition GetCurrentPosition();
    Gnss.IAlrinorRawDataLogger GetNewRawDataLogger();

    bool AddNmeaMessageListener(Gnss.INmeaMessageListener listener);
    bool RemoveNmeaMessageListener(Gnss.INmeaMessageListener listener);
    bool AddPositionListener(IAlrinorPositionListener listener);
    bool RemovePositionListener(IAlrinorPositionListener listener);
    bool AddSatelliteSystemListener(Gnss.ISatelliteSystemListener listener);
    bool RemoveSatelliteSystemListener(Gnss.ISatelliteSystemListener listener);
  }

  public interface IAlrinorLocationServiceEvents : global::Android.OS.IInterface
  {
    void OnNMEAMessage(string nmeaMsg);
    void OnPositionChanged(double latitude, double longitude, double altitude, float speed, float bearing, float accuracy);
    void OnSatellitesChanged(int svCount, int[] prns, float[] snrs, float[] elevations, float[] azimuths, int ephemerisMask, int almanacMask, int usedInFixMask);
  }

  public interface IAlrinorPosition : global::Android.OS.IInterface
  {
    double GetX();
    void SetX(double dX);
    double GetY();
    void SetY(double dY);
    double GetZ();
    void SetZ(double dZ);

    int GetPositionType();
    void SetPositionType(int PosType);
    double GetPositionAccuracy();
    void SetPositionAccuracy(double dAccuracy);
    double GetHeightAccuracy();
    void SetHeightAccuracy(double dAccuracy);

    /// <summary>
    /// Sets X, Y and Z in one call, covering the three single-coordinate setters.
    /// </summary>
    void SetCoordinates(double dX, double dY, double dZ);
  }

  public interface IAlrinorResult : global::Android.OS.IInterface
  {
    bool HasFailed();
    bool HasSucceeded();
    int GetErrorCode();
    string GetErrorMessage();
  }

  public interface IAlrinorPositionListener : global::Android.OS.IInterface
  {
    void OnPositionLost();
    void OnPositionChanged(IAlrinorPosition pos);
  }
}

namespace Com.Alrinor.Renvirio.Gnss
{
  public interface IAlrinorRawDataLogger : global::Android.OS.IInterface
  {
    bool IsLogging();
    string GetStorageName();
    IAlrinorResult SetStorageName(string strStorage);

    IAlrinorResult StartLogging();
    IAlrinorResult StopLogging();
    IAlrinorResult StartPointOccupation();
    IAlrinorResult AbortPointOccupation();
    /// <summary>
    /// Only the stop call takes a point ID; the start and abort calls take none.
    /// </summary>
    IAlrinorResult StopPointOccupation(string strPointID);
  }

  public interface INmeaMessageListener : global::Android.OS.IInterface
  {
    void OnNMEAMessage(string strMsg);
  }

  public interface ISatelliteSystemListener : global::Android.OS.IInterface
  {
    /// <summary>
    /// Unlike IAlrinorLocationServiceEvents.OnSatellitesChanged, this callback has no ephemeris,
    /// almanac or used-in-fix masks.
    /// </summary>
    void OnSatellitesChanged(int svCount, int[] prns, float[] snrs, float[] elevations, float[] azimuths);
  }
}
