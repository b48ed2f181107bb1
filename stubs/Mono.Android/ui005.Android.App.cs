// Stands in for Activity.SetProgress of the Android OS (Android.App): the window's progress (0 to
// 10000), kept for whoever shows the screen.
namespace Android.App
{
    public partial class Activity
    {
        public int WindowProgress { get; private set; }
        public void SetProgress(int progress) => WindowProgress = progress;
    }
}
