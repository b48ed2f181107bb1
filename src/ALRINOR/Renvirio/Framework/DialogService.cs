/*
 * Opens dialog view models through MvvmCross navigation and routes their results back to a
 * callback supplied by the caller. Each ShowDialogViewModel call first replaces the service's
 * messenger subscriptions, then navigates. It then returns whichever IDialog announced itself
 * through DialogCreatedNotification after the subscription was made, or null if none did. The
 * overloads with two type arguments add a "ContentType" entry naming C, which
 * CompositeDialogViewModel uses to load C as its content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using ALRINOR.Renvirio.Geometry;
using MvvmCross.Platform;
using System.Reflection;

namespace ALRINOR.Renvirio.Framework
{
    public class DialogService : MvxViewModel
    {      
        #region Fields
        private IMvxMessenger m_Messenger;
        private IDialog m_LastDialog;
        private MvxSubscriptionToken m_CreationToken;
        #endregion

        #region Constructors
        public DialogService(IMvxMessenger messenger)
        {
            m_Messenger = messenger;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The token fields keep the subscriptions alive: the MvvmCross messenger holds subscribers
        /// weakly, so dropping a token ends its subscription.
        /// </summary>
        private MvxSubscriptionToken m_DialogToken;
        public IDialog ShowDialogViewModel<T>(Action<IDialogMessage> callback, object parameterValuesObject) where T : IDialog
        {
            EnsureToken(callback);
            base.ShowViewModel<T>(parameterValuesObject);
            return WaitForDialog();
        }

        public IDialog ShowDialogViewModel<T>(Action<IDialogMessage> callback, IDictionary<string, string> parameterValues) where T : IDialog
        {
            EnsureToken(callback);
			base.ShowViewModel<T>(parameterValues);
			return WaitForDialog();
        }

        public IDialog ShowDialogViewModel<T>(Action<IDialogMessage> callback, IMvxBundle parameterBundle) where T : IDialog
        {
            EnsureToken(callback);
			base.ShowViewModel<T>(parameterBundle);
			return WaitForDialog();
        }
		
        public IDialog ShowDialogViewModel<T>(Action<IDialogMessage> callback) where T : IDialog
        {
            EnsureToken(callback);
			base.ShowViewModel<T>();
			return WaitForDialog();
        }
		
        /// <summary>
        /// Only one callback is live at a time, because a new call unsubscribes the previous one.
        /// The callback receives every DialogMessage published while it is subscribed, whatever its
        /// sender.
        /// </summary>
        private void EnsureToken(Action<IDialogMessage> callback)
        {
			if (m_DialogToken != null)
			{
				m_Messenger.Unsubscribe<DialogMessage>(m_DialogToken);
				m_DialogToken.Dispose();
			}

            m_DialogToken = m_Messenger.Subscribe<DialogMessage>(m =>
            {
                if (callback != null)
                    callback(m);
            });

			if (m_CreationToken != null)
			{
				m_Messenger.Unsubscribe<DialogCreatedNotification>(m_CreationToken);
				m_CreationToken.Dispose();
			}

			m_CreationToken = m_Messenger.Subscribe<DialogCreatedNotification>(Created);
        }

		private void Created(DialogCreatedNotification message)
		{
			m_LastDialog = message.Dialog;
		}

		/// <summary>
		/// Clearing the field means a call whose navigation created no dialog returns null rather
		/// than the previous dialog.
		/// </summary>
		private IDialog WaitForDialog()
		{
			var retVal = m_LastDialog;
			m_LastDialog = null;
			return retVal;
		}

        public IDialog ShowDialogViewModel<T, C>(Action<IDialogMessage> callback) where T : IDialog
        {
            return ShowDialogViewModel<T>(callback, new MvxBundle(new Dictionary<string, string> {{ "ContentType", typeof (C).AssemblyQualifiedName }}));
        }

        public IDialog ShowDialogViewModel<T, C>(Action<IDialogMessage> callback, object parameterValuesObject) where T : IDialog
        {
            var type = parameterValuesObject.GetType();
            // Each public property becomes a string entry: null stays null and anything else goes
            // through ToString. For example, new { showCancel = false } yields "showCancel" =
            // "False", which bool.TryParse reads back. parameterValuesObject must not be null.
            var parameterValues = type.GetProperties().ToDictionary(p => p.Name, p => { var value = type.GetProperty(p.Name).GetValue(parameterValuesObject); return value == null ? null : value.ToString(); });
            parameterValues["ContentType"] = typeof(C).AssemblyQualifiedName;
            return ShowDialogViewModel<T>(callback, parameterValues);
        }

        public IDialog ShowDialogViewModel<T, C>(Action<IDialogMessage> callback, IDictionary<string, string> parameterValues) where T : IDialog
        {
            // Adds or overwrites the key in the caller's own dictionary, which is then passed on
            // as is.
            parameterValues["ContentType"] = typeof(C).AssemblyQualifiedName;
            return ShowDialogViewModel<T>(callback, parameterValues);
        }

        public IDialog ShowDialogViewModel<T, C>(Action<IDialogMessage> callback, IMvxBundle parameterBundle) where T : IDialog
        {
            parameterBundle.Data["ContentType"] = typeof (C).AssemblyQualifiedName;
            return ShowDialogViewModel<T>(callback, parameterBundle);
        }
        #endregion
    }

    /// <summary>
    /// CompositeDialogViewModel publishes Confirm true for OK and false for Cancel, with its
    /// Content as PayLoad.
    /// </summary>
    public class DialogMessage : MvxMessage, IDialogMessage
	{
		#region Constructors
		public DialogMessage(object sender, bool confirm, object payLoad) : base(sender)
		{
			Confirm = confirm;
			PayLoad = payLoad;
		}
		#endregion

		#region Properties
		public bool Confirm { get; private set; }

        public object PayLoad { get; private set; }
		#endregion
	}

    internal class DialogCreatedNotification : MvxMessage
    {
        #region Constructors
        public DialogCreatedNotification(object sender) : base(sender)
		{
			// Dialog is null when the sender is not an IDialog.
			Dialog = sender as IDialog;
		}
		#endregion

		#region Properties
		public IDialog Dialog { get; private set; }
		#endregion
	}
}
