// Stand-in for Android.App (Mono.Android) as part 005 calls it: Activity.FragmentManager, Fragment and DialogFragment
// (a dialog fragment shows its view in a Dialog, so the host of the stand-in sees it among Instrumentation.ShowingDialogs),
// NotificationManager and NotificationChannel (the channels an app creates, kept per manager).
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public partial class Activity
    {
        private FragmentManager m_fragmentManager;
        public FragmentManager FragmentManager => m_fragmentManager ?? (m_fragmentManager = new FragmentManager(this));
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Added = new List<Fragment>();
        internal FragmentManager(Activity activity) { Activity = activity; }
        internal Activity Activity { get; }
        public Fragment FindFragmentByTag(string tag) { lock (Added) return Added.Find(f => f.Tag == tag); }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
        public string Tag { get; internal set; }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
    }

    public class DialogFragment : Fragment
    {
        private FragmentManager m_manager;
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>Adds the fragment to the activity's manager, creates its dialog and shows the dialog.</summary>
        public void Show(FragmentManager manager, string tag)
        {
            m_manager = manager;
            Activity = manager.Activity;
            Tag = tag;
            lock (manager.Added) manager.Added.Add(this);
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.Show();
        }

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            OnDestroyView();
            OnDestroy();
            if (m_manager != null)
                lock (m_manager.Added) m_manager.Added.Remove(this);
        }
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private static readonly Dictionary<string, NotificationChannel> s_channels = new Dictionary<string, NotificationChannel>();
        public static NotificationManager FromContext(Context context) => new NotificationManager();
        /// <summary>An id already created keeps its first channel, as on Android.</summary>
        public void CreateNotificationChannel(NotificationChannel channel) { lock (s_channels) if (!s_channels.ContainsKey(channel.Id)) s_channels[channel.Id] = channel; }
        public NotificationChannel GetNotificationChannel(string id) { lock (s_channels) return s_channels.TryGetValue(id, out var c) ? c : null; }
    }
}
