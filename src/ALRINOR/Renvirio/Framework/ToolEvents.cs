namespace ALRINOR.Renvirio.Framework
{
    /// <summary>Defines all events of ITool</summary>
    public abstract class ToolEvents
    {
        /// <summary>Occurs any time the bitmap representing the tool icon changes</summary>
        /// <param name="bmp">New bitmap</param>
        public delegate void OnBitmapChangedEventHandler(global::Android.Graphics.Bitmap bmp);

        /// <summary>Occurs whenever the state of the ITool has changed</summary>
        /// <param name="eNewState">New ITool state value</param>       
        public delegate void OnStateChangedEventHandler(ToolState eNewState);
    }
}
