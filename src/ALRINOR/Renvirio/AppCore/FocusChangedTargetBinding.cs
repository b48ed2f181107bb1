/*
 * Turns focus changes of an Android view into a boolean that is pushed to the bound view model
 * property. The binding defaults to one way to source, so values flow only from the view to the
 * view model. SubscribeToEvents hooks FocusChange, each event forwards HasFocus through
 * FireValueChanged, and Dispose removes the handler again.
 */
using System.Reflection;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace ALRINOR.Renvirio.AppCore
{
	/// <summary>
	/// Binding for the focus event on Android
	/// </summary>
	public class FocusChangedTargetBinding : MvxPropertyInfoTargetBinding<View>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="targetPropertyInfo">Property of the target to bind to.</param>
		public FocusChangedTargetBinding(object target, PropertyInfo targetPropertyInfo)
			: base(target, targetPropertyInfo)
		{ }

		/// <summary>
		/// Returns the mode of the binding.
		/// </summary>
		public override MvxBindingMode DefaultMode => MvxBindingMode.OneWayToSource;

		/// <summary>
		/// Subscribes to the Focus Changed event.
		/// </summary>
		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			// Without a view there is nothing to observe, so the binding never reports a value.
			if (View == null) { return; }
			View.FocusChange += OnFocusChanged;
		}

		/// <summary>
		/// Occurs on focus change.
		/// </summary>
		/// <param name="sender">Sender (of the focus change event).</param>
		/// <param name="e">Instance containing the event data.</param>
		private void OnFocusChanged(object sender, View.FocusChangeEventArgs e)
		{
			// Example: tapping into a field sends true to the view model, and leaving it sends
			// false.
			FireValueChanged(e.HasFocus);
		}

		/// <summary>
		/// Stops subscribing to the Focus Changed event.
		/// </summary>
		/// <param name="isDisposing">Whether to cleanup unmanaged resources as well.</param>
		protected override void Dispose(bool isDisposing)
		{
			base.Dispose(isDisposing);
			// Only the disposing path touches the View event; during finalization the handler is
			// left in place.
			if (isDisposing)
			{
				if (View != null)
					View.FocusChange -= OnFocusChanged;
			}
		}

		#region Logging
		/// <summary>
		/// Logger for this class
		/// </summary>
		private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
	}

}
