// Stands in for the Android OS sensors (Android.Hardware): the stand-in phone has no motion or magnetic
// sensors, so GetDefaultSensor finds none (null, as on a device that lacks them) and registering a
// listener for none fails; the orientation maths of SensorManager is real.
using System;
using System.Collections.Generic;

namespace Android.Hardware
{
    public enum SensorStatus { NoContact = -1, Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }

    public enum SensorType { Accelerometer = 1, MagneticField = 2, Orientation = 3, Gyroscope = 4, Light = 5, Pressure = 6, Proximity = 8, Gravity = 9, LinearAcceleration = 10, RotationVector = 11 }

    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }

    public sealed partial class Sensor : Java.Lang.Object
    {
        internal Sensor(SensorType type, string name) { Type = type; Name = name; }
        public SensorType Type { get; }
        public string Name { get; }
        /// <summary>
        /// This is a fixed vendor name, not the sensor maker's name as on Android.
        /// </summary>
        public string Vendor => "stand-in";
    }

    public partial class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; set; }
        public SensorStatus Accuracy { get; set; }
        public long Timestamp { get; set; }
        public IList<float> Values { get; set; } = new List<float>();
    }

    public partial interface ISensorEventListener : Android.Runtime.IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public partial class SensorManager : Java.Lang.Object
    {
        public const float GravityEarth = 9.80665f;
        public Sensor GetDefaultSensor(SensorType type) => null;
        /// <summary>
        /// This is always an empty list, where Android lists the device's sensors of that type.
        /// </summary>
        public IList<Sensor> GetSensorList(SensorType type) => new List<Sensor>();
        /// <summary>
        /// It returns true for any non-null sensor, yet keeps no registration and never calls the
        /// listener, whereas Android delivers events until the listener is unregistered; the
        /// handler overload likewise ignores its handler.
        /// </summary>
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs) => sensor != null;
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs, Android.OS.Handler handler) => sensor != null;
        /// <summary>
        /// This does nothing, since no listener is ever kept here.
        /// </summary>
        public void UnregisterListener(ISensorEventListener listener) { }
        public void UnregisterListener(ISensorEventListener listener, Sensor sensor) { }

        /// <summary>Rotation matrix R (3x3 or 4x4) from gravity and geomagnetic vectors; false in free fall.</summary>
        public static bool GetRotationMatrix(float[] R, float[] I, float[] gravity, float[] geomagnetic)
        {
            float Ax = gravity[0], Ay = gravity[1], Az = gravity[2];
            float Ex = geomagnetic[0], Ey = geomagnetic[1], Ez = geomagnetic[2];
            float Hx = Ey * Az - Ez * Ay, Hy = Ez * Ax - Ex * Az, Hz = Ex * Ay - Ey * Ax;
            float normH = (float)Math.Sqrt(Hx * Hx + Hy * Hy + Hz * Hz);
            if (normH < 0.1f) return false;
            float invH = 1f / normH; Hx *= invH; Hy *= invH; Hz *= invH;
            float invA = 1f / (float)Math.Sqrt(Ax * Ax + Ay * Ay + Az * Az); Ax *= invA; Ay *= invA; Az *= invA;
            float Mx = Ay * Hz - Az * Hy, My = Az * Hx - Ax * Hz, Mz = Ax * Hy - Ay * Hx;
            if (R != null)
            {
                if (R.Length == 9) { R[0] = Hx; R[1] = Hy; R[2] = Hz; R[3] = Mx; R[4] = My; R[5] = Mz; R[6] = Ax; R[7] = Ay; R[8] = Az; }
                else if (R.Length == 16) { R[0] = Hx; R[1] = Hy; R[2] = Hz; R[3] = 0; R[4] = Mx; R[5] = My; R[6] = Mz; R[7] = 0; R[8] = Ax; R[9] = Ay; R[10] = Az; R[11] = 0; R[12] = R[13] = R[14] = 0; R[15] = 1; }
            }
            if (I != null)
            {
                float invE = 1f / (float)Math.Sqrt(Ex * Ex + Ey * Ey + Ez * Ez);
                float c = (Ex * Mx + Ey * My + Ez * Mz) * invE, s = (Ex * Ax + Ey * Ay + Ez * Az) * invE;
                if (I.Length == 9) { I[0] = 1; I[1] = 0; I[2] = 0; I[3] = 0; I[4] = c; I[5] = s; I[6] = 0; I[7] = -s; I[8] = c; }
                else if (I.Length == 16) { Array.Clear(I, 0, 16); I[0] = 1; I[5] = c; I[6] = s; I[9] = -s; I[10] = c; I[15] = 1; }
            }
            return true;
        }

        /// <summary>Azimuth, pitch and roll (radians) from a rotation matrix.</summary>
        public static float[] GetOrientation(float[] R, float[] values)
        {
            if (R.Length == 9)
            {
                values[0] = (float)Math.Atan2(R[1], R[4]);
                values[1] = (float)Math.Asin(-R[7]);
                values[2] = (float)Math.Atan2(-R[6], R[8]);
            }
            else
            {
                values[0] = (float)Math.Atan2(R[1], R[5]);
                values[1] = (float)Math.Asin(-R[9]);
                values[2] = (float)Math.Atan2(-R[8], R[10]);
            }
            return values;
        }
    }
}
