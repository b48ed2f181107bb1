namespace ALRINOR.Renvirio.Framework
{
	/// <summary>
	/// Interface for events related to validation errors on pages
	/// </summary>
	public interface IPageValidationEvents
    {
        event PageValidationEvents.OnErrorEventHandler OnError; 
    }
}
