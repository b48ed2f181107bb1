/*
 * Single OnClosed event, which WebViewDialogViewModel raises with a DialogViewResult.
 */
namespace ALRINOR.Renvirio.Framework
{

	public interface IDialogEvents
	{
		event DialogEvents.OnClosedEventHandler OnClosed;
	}
}
