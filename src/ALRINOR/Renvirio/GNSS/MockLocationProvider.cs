/*
 * Publishes receiver fixes as the device location. It registers test GPS and network providers and
 * feeds each fix to them and to the fused location client. Registration is tried in the
 * constructor when this app may mock locations, and again in PushLocation while the location
 * manager is still unset. Each push converts the radian position to degrees, derives bearing and
 * speed from the last pushed fix, and packs projected coordinates, satellite and correction data,
 * solution type, DOP and standard deviations into the extras. Shutdown removes both providers.
 */
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Hardware;

using ALRINOR.SystemUtilities;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

using log4net;
using Provider = Android.Provider;

namespace ALRINOR.Renvirio.GNSS
{
    public class MockLocationProvider
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Context m_ctx;
        private LocationManager m_LocationManager;
        /// <summary>
        /// Starting point and time for the next bearing and speed; it stays null until the first
        /// push completes.
        /// </summary>
        private MyLocation previousMockLocation;
        private const double m_dRadToDegree = 180.0 / Math.PI;
        /// <summary>
        /// Reused by every push as the output of the projection, so its values are overwritten each
        /// time.
        /// </summary>
        private IPoint m_pt = new PointClass();
        public MockLocationProvider(Context ctx)
        {
            m_ctx = ctx;
            // A registration failure is only logged, and the next push tries again while the
            // manager is unset.
            try
            {
                Init();
            }
            catch(Exception ex) { log.Error(ex); }
        }
        /// <summary>
        /// Registers nothing while mock locations are not allowed, so the manager stays null. Both
        /// providers are enabled and marked available, stamped with the current time in Java
        /// milliseconds.
        /// </summary>
        private void Init()
        {
            if (IsMockLocationSettingEnabled(m_ctx))
            {
              try
              {
                m_LocationManager = (LocationManager)m_ctx.GetSystemService(Context.LocationService);

                m_LocationManager.AddTestProvider(
                    LocationManager.GpsProvider, false, true, false, false, true, false, false, Power.Low, SensorStatus.AccuracyMedium);
                m_LocationManager.SetTestProviderEnabled(LocationManager.GpsProvider, true);
                m_LocationManager.SetTestProviderStatus(LocationManager.GpsProvider, Availability.Available, null, SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow));

                m_LocationManager.AddTestProvider(LocationManager.NetworkProvider, false, false, false, false, true, false, false, Power.Low, SensorStatus.AccuracyMedium);
                m_LocationManager.SetTestProviderEnabled(LocationManager.NetworkProvider, true);
                m_LocationManager.SetTestProviderStatus(LocationManager.NetworkProvider, Availability.Available, null, SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow));
              }
              catch (Exception)
              {
                m_LocationManager = null;
                throw;
              }


            }
        }



        public void PushLocation(IGNSSPosition pos, ISpatialReference spatialRef, IDatumTransformation datumTrf)
        {
            try
            {
                if (m_LocationManager == null)
                {
                    // it was not initialized at GetInstance because maybe opened from background thread on app start
                    // try init again, but only if mock locs are enabled (could have changed since)
                    if (!IsMockLocationSettingEnabled(m_ctx))
                        return;

                    Init();
                }

                IGNSSPositionInfo posInfo = (IGNSSPositionInfo)pos;
                MyLocation loc = new MyLocation(LocationManager.GpsProvider);

                // Latitude and longitude arrive in radians. For example, 0.8 rad × 57.2958 gives
                // about 45.84°.
                loc.Latitude = pos.Latitude * m_dRadToDegree;
                loc.Longitude = pos.Longitude * m_dRadToDegree;
                loc.Altitude = pos.Height;
                // The stamp comes from the tablet's UTC clock at push time, not from the
                // receiver's fix time.
                loc.Time = SysUtil.JavaTimeInMilliseconds(DateTime.UtcNow);
                if (previousMockLocation != null)
                {
                    // From the second push on, bearing points from the previous fix to this one.
                    // Speed is metres divided by elapsed seconds, so 5 m over 1000 ms gives 5 m/s.
                    loc.Bearing = CalculateBearingAngle(previousMockLocation.Latitude, previousMockLocation.Longitude, loc.Latitude, loc.Longitude);
                    loc.Speed = previousMockLocation.DistanceTo(loc) / ((loc.Time - previousMockLocation.Time) / 1000f);
                }

                try
                {
                    // If this stamp cannot be set, the fix is still published without it.
                    loc.ElapsedRealtimeNanos = SystemClock.ElapsedRealtimeNanos();
                }catch (Exception) { }
                Bundle b = new Bundle();
                // East and north are added only when the projected point has EN, and ohgt only
                // when it has a height. A projection error drops these values but still publishes
                // the fix.
                if (spatialRef != null)
                {
                    try
                    {
                        pos.Project(alrinorPointType.alrinorPointTypePBH, spatialRef, datumTrf, m_pt);
                        if (m_pt.Type.HasFlag(alrinorPointType.alrinorPointTypeEN))
                        {
                            b.PutDouble("east", m_pt.X);
                            b.PutDouble("north", m_pt.Y);
                        }
                        if (m_pt.Type.HasFlag(alrinorPointType.alrinorPointTypeH))
                            b.PutDouble("ohgt", m_pt.Z);
                    }
                    catch (Exception) { }
                }

                b.PutInt("usedsatellites", posInfo.NumberOfUsedSatellites);
                b.PutInt("trackedsatellites", posInfo.NumberOfTrackedSatellites);
                b.PutString("refstation", posInfo.ReferenceStationId);
                b.PutDouble("diffcorrectionage", posInfo.AgeOfDifferentialCorrections);
                // SINGLE maps to 1, DGPS to 2, FLOAT to 4 and FIXED to 5. Any other type is
                // published as 0, and 3 is never produced.
                int postype = 0;
                switch (pos.Type)
                {
                    case GNSSSolutionType.SINGLE:
                        postype = 1;
                        break;
                    case GNSSSolutionType.DGPS:
                        postype = 2;
                        break;
                    case GNSSSolutionType.FLOAT:
                        postype = 4;
                        break;
                    case GNSSSolutionType.FIXED:
                        postype = 5;
                        break;

                }

                b.PutInt("postype", postype);
                var dop = pos as IGNSSPositionDOP;
                // NaN DOP values are left out, so those keys are simply absent.
                if (dop != null)
                {
                    if (!double.IsNaN(dop.PDOP))
                        b.PutDouble("pdop", dop.PDOP);
                    if (!double.IsNaN(dop.GDOP))
                        b.PutDouble("gdop", dop.GDOP);
                    if (!double.IsNaN(dop.HDOP))
                        b.PutDouble("hdop", dop.HDOP);
                    if (!double.IsNaN(dop.VDOP))
                        b.PutDouble("vdop", dop.VDOP);
                    if (!double.IsNaN(dop.TDOP))
                        b.PutDouble("tdop", dop.TDOP);
                }
                var qual = pos as IGNSSPositionQuality;
                if (qual != null)
                {
                    // The 2D deviation fills both hrms and the horizontal accuracy. The height
                    // deviation fills vrms and, on API 26 or later where the property exists, the
                    // vertical accuracy.
                    if (!double.IsNaN(qual.StdDevPos2D))
                    {
                        b.PutDouble("hrms", qual.StdDevPos2D);
                        loc.Accuracy = (float)qual.StdDevPos2D;
                    }
                    if (!double.IsNaN(qual.StdDevHeight))
                    {
                        b.PutDouble("vrms", qual.StdDevHeight);
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                            loc.VerticalAccuracyMeters = (float)qual.StdDevHeight;
                    }
                }
                loc.Extras = b;
                loc.MakeComplete();
                // The same location goes to the fused client in mock mode and to both test
                // providers.
                FusedLocationProviderClient gps = LocationServices.GetFusedLocationProviderClient(m_ctx);
                if (gps != null)
                {
                    gps.SetMockMode(true);
                    gps.SetMockLocation(loc);
                }
                m_LocationManager.SetTestProviderLocation(LocationManager.GpsProvider, loc);
                m_LocationManager.SetTestProviderLocation(LocationManager.NetworkProvider, loc);

                // Saved only after every publish step succeeds. A push that throws keeps the older
                // reference for the next bearing and speed.
                previousMockLocation = loc;
            }
            catch (Exception ex) { log.Error(ex); }
        }

        /// <summary>
        /// Gives the initial great-circle bearing in degrees, from -180 to 180. For example, from
        /// (0°, 0°) to (0°, 1°) y is positive and x is zero, which gives 90° (due east); the
        /// reverse direction gives -90°.
        /// </summary>
        public float CalculateBearingAngle(double lat1, double lon1, double lat2, double lon2)
        {
            // refers to: http://www.movable-type.co.uk/scripts/latlong.html
            double dLat1 = Java.Lang.Math.ToRadians(lat1);
            double dLat2 = Java.Lang.Math.ToRadians(lat2);
            double dLon = Java.Lang.Math.ToRadians(lon2 - lon1);
            double y = Java.Lang.Math.Sin(dLon) * Java.Lang.Math.Cos(dLat2);
            double x = Java.Lang.Math.Cos(dLat1) * Java.Lang.Math.Sin(dLat2) - Java.Lang.Math.Sin(dLat1) * Java.Lang.Math.Cos(dLat2) * Java.Lang.Math.Cos(dLon);
            return (float)Java.Lang.Math.ToDegrees(Java.Lang.Math.Atan2(y, x));
        }
        /// <summary>
        /// Acts only if registration happened, and any error is logged.
        /// </summary>
        public void Shutdown()
        {
            try
            {
                if (m_LocationManager != null)
                {
                    m_LocationManager.RemoveTestProvider(LocationManager.GpsProvider);
                    m_LocationManager.RemoveTestProvider(LocationManager.NetworkProvider);
                }

            }
            catch (Exception ex) { log.Error(ex); }

        }

        /// <summary>
        /// Any exception during the check leaves the result false, so mocking counts as not
        /// allowed.
        /// </summary>
        public static Boolean IsMockLocationSettingEnabled(Android.Content.Context context)
        {
            Boolean isMockLocation = false;
            try
            {
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    // Mock Locations enabled/disabled with separate switch
                    if (Provider.Settings.Secure.GetString(context.ContentResolver, Provider.Settings.Secure.AllowMockLocation)
                        .Equals("1"))
                        isMockLocation = true;
                    
                }
                else
                {
                    // From API 23 on the mock location app is checked through AppOpsManager
                        if (((AppOpsManager)context.GetSystemService(Context.AppOpsService)).CheckOp(AppOpsManager.OpstrMockLocation,
                                context.ApplicationInfo.Uid, context.ApplicationInfo.PackageName)
                            == AppOpsManagerMode.Allowed)
                            isMockLocation = true;
                }
            }
            catch (Exception)
            {
            }
            return isMockLocation;
        }

        

        /// <summary>
        /// Type of every location this class pushes.
        /// </summary>
        public class MyLocation : Android.Locations.Location
        {
            /// <summary>
            /// Lets the runtime wrap an existing Java Location object.
            /// </summary>
            protected MyLocation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
            public MyLocation(Android.Locations.Location l) : base(l) { }
            public MyLocation(string provider) : base(provider) { }


            /// <summary>
            /// On API 16 and later, finds makeComplete by name and signature through JNI and calls
            /// it on this object. Failures are logged at debug level only.
            /// </summary>
            public void MakeComplete()
            {
                try
                {
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
                    {
                        var locationClass = JNIEnv.FindClass("android/location/Location");
                        var makeCompleteId = JNIEnv.GetMethodID(locationClass, "makeComplete", "()V");
                        JNIEnv.CallVoidMethod(base.Handle, makeCompleteId);
                    }
                }
                catch (Exception e) { log.Debug(e); }
            }
        }

      
    }
}
