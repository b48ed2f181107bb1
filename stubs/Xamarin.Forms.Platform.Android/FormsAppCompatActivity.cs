// Stands in for FormsAppCompatActivity of Xamarin.Forms.Platform.Android: the activity that hosts a
// Xamarin.Forms application. LoadApplication makes it Application.Current; the activity's lifecycle
// starts, resumes and puts it to sleep, and the back key goes to its main page first.
using System;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Xamarin.Forms.Application m_application;
        bool m_started;
        bool m_sleeping;

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init() before LoadApplication()");
            m_application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.Current = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (m_application != null && !m_started)
            {
                m_started = true;
                m_application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (m_application != null && m_sleeping)
            {
                m_sleeping = false;
                m_application.SendResume();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (m_application != null && m_started && !m_sleeping)
            {
                m_sleeping = true;
                m_application.SendSleep();
            }
        }

        public override void OnBackPressed()
        {
            if (m_application?.MainPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }
}
