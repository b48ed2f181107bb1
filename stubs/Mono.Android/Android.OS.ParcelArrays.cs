// Stands in for the Android OS parcels (Android.OS.Parcel): the float and int array members the
// location service's binder stubs (Com.Alrinor.Renvirio) marshal satellite data with.
namespace Android.OS
{
    public sealed partial class Parcel
    {
        public void WriteFloatArray(float[] v) => Put(v?.Clone());
        public float[] CreateFloatArray() => (Next() as float[])?.Clone() as float[];
        public void WriteIntArray(int[] v) => Put(v?.Clone());
        public int[] CreateIntArray() => (Next() as int[])?.Clone() as int[];
    }
}
