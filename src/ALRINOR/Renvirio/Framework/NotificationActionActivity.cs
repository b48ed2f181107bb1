using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;


namespace  ALRINOR.Renvirio.Framework
{
    [Activity(MainLauncher = false, NoHistory = true)]
    public class NotificationActionActivity : Activity
    {
        #region INTERNAL static METHODS

        /// <summary>
        /// Registers an action that is run when the returned intent starts this activity.
        /// This code needs to be executed before the activity is really created
        /// </summary>
        /// <param name="toRegister">The action to register.</param>
        /// <returns>An intent that starts this activity and runs the registered action</returns>
        public static Android.Content.Intent RegisterAction(Action toRegister)
        {
            var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(NotificationActionActivity));
            int id = m_actions.Count;
            while (m_actions.ContainsKey(id))
            {
                id++;
            }

            intent.PutExtra("id", id);
            if (m_actions.ContainsKey(id))
            {
                m_actions[id] = toRegister;
                return intent;
            }

            m_actions.Add(id, toRegister);
            return intent;
        }

        #endregion INTERNAL static METHODS

        #region INTERNAL static FIELDS

        /// <summary>
        ///     The m_actions.
        /// </summary>
        public static Dictionary<int, Action> m_actions = new Dictionary<int, Action>();

        #endregion INTERNAL static FIELDS
        #region PRIVATE static FIELDS

        /// <summary>
        /// Logger Instance
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
              System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion PRIVATE static FIELDS

        #region FIELDS

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Called when the activity is first created.
        /// </summary>
        /// <param name="savedInstanceState">The saved instance state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                if (this.Intent != null)
                {
                    int id = this.Intent.GetIntExtra("id", -1);
                    Finish();

                    if (m_actions.ContainsKey(id))
                    {
                        try
                        {
                            m_actions[id]();
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                        }

                        m_actions.Remove(id);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion PROTECTED METHODS
    }
}
