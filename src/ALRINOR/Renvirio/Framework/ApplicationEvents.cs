namespace ALRINOR.Renvirio.Framework
{
    public abstract class ApplicationEvents
    {
        #region Delegates
      
        ///<summary>Called once the application is initialized was called</summary>
        ///<remarks>It is guarantee that this event is always called AFTER Initialize is called</remarks>
        public delegate void OnInitializedEventHandler();

        ///<summary>Called when application is shutdown</summary>
        ///<remarks>It is guarantee that this event is called BEFORE Shutdown is called</remarks>
        public delegate void OnShutdownEventHandler();

        #endregion
    }
}
