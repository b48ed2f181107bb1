// Stand-in for Rg.Plugins.Popup: PopupPage (a Xamarin.Forms page shown above the navigation stack) and PopupNavigation (the popup stack).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>Called by the activity (context, bundle) before popups are used.</summary>
        public static void Init(object context, object bundle) => IsInitialized = true;

        /// <summary>
        /// The activity's back press: the top popup gets it first (it closes unless its OnBackButtonPressed
        /// handles it); with no popup open, the handler runs. Returns true when a popup took it.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var stack = Services.PopupNavigation.Instance.PopupStack;
            if (stack.Count > 0)
            {
                // The top popup is removed synchronously here, by waiting on the removal task. The
                // library posts that removal to the main thread and returns without waiting.
                var top = stack[stack.Count - 1];
                if (!top.SendBackButtonPressed())
                    Services.PopupNavigation.Instance.RemovePageAsync(top).Wait();
                return true;
            }
            backPressedHandler?.Invoke();
            return false;
        }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get { return (bool)GetValue(CloseWhenBackgroundIsClickedProperty); }
            set { SetValue(CloseWhenBackgroundIsClickedProperty, value); }
        }

        public bool IsAnimationEnabled { get; set; } = true;
        public bool HasSystemPadding { get; set; } = true;

        public event EventHandler BackgroundClicked;

        /// <summary>Called by the host when the user taps outside the content; true closes the popup.</summary>
        public async Task<bool> SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            bool close = OnBackgroundClicked();
            if (close && CloseWhenBackgroundIsClicked)
                await Services.PopupNavigation.Instance.RemovePageAsync(this);
            return close;
        }

        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        /// <summary>
        /// Nothing calls these hooks in this stub, because push and pop never animate. The library
        /// calls them around a popup's appearing and disappearing animations.
        /// </summary>
        protected virtual void OnAppearingAnimationBegin() { }
        protected virtual void OnAppearingAnimationEnd() { }
        protected virtual void OnDisappearingAnimationBegin() { }
        protected virtual void OnDisappearingAnimationEnd() { }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    using Rg.Plugins.Popup.Pages;

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        /// <summary>
        /// These events carry the page itself, and there are no Pushing or Popping events. The
        /// library also raises Pushing and Popping, and all four events carry
        /// PopupNavigationEventArgs.
        /// </summary>
        event EventHandler<PopupPage> Pushed;
        event EventHandler<PopupPage> Popped;
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Contracts;
    using Rg.Plugins.Popup.Pages;

    /// <summary>The popup stack: pushing shows a page above everything, removing hides it.</summary>
    public class PopupNavigationImpl : IPopupNavigation
    {
        private readonly List<PopupPage> m_stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack { get { lock (m_stack) return m_stack.ToList(); } }

        public event EventHandler<PopupPage> Pushed;
        public event EventHandler<PopupPage> Popped;

        /// <summary>
        /// The animate argument is ignored, and the returned task is already complete. The library
        /// animates the page in before its task finishes.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (m_stack)
            {
                if (m_stack.Contains(page)) throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                m_stack.Add(page);
            }
            if (page.Parent == null && Application.Current != null)
                page.Parent = Application.Current;
            page.SendAppearing();
            Pushed?.Invoke(this, page);
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (m_stack)
            {
                if (m_stack.Count == 0) throw new IndexOutOfRangeException("No Page in PopupStack");
                top = m_stack[m_stack.Count - 1];
            }
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (PopupStack.Count > 0)
                await PopAsync(animate);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            lock (m_stack)
            {
                // Removing a page that is not on the stack does nothing here. The library throws
                // InvalidOperationException in that case.
                if (!m_stack.Remove(page)) return Task.CompletedTask;
            }
            page.SendDisappearing();
            if (page.Parent is Application) page.Parent = null;
            Popped?.Invoke(this, page);
            return Task.CompletedTask;
        }
    }

    public static class PopupNavigation
    {
        private static readonly Lazy<IPopupNavigation> s_instance = new Lazy<IPopupNavigation>(() => new PopupNavigationImpl());
        public static IPopupNavigation Instance => s_instance.Value;

        public static IReadOnlyList<PopupPage> PopupStack => Instance.PopupStack;
        public static Task PushAsync(PopupPage page, bool animate = true) => Instance.PushAsync(page, animate);
        public static Task PopAsync(bool animate = true) => Instance.PopAsync(animate);
        public static Task PopAllAsync(bool animate = true) => Instance.PopAllAsync(animate);
        public static Task RemovePageAsync(PopupPage page, bool animate = true) => Instance.RemovePageAsync(page, animate);
    }
}
