/*
 * Activity base class that puts one always-visible Add item in the action bar. Subclasses change
 * its title and icon by overriding AddButtonToolTip and MenuIcon, and handle taps by setting
 * MenuItemClickCommand. The item is created in OnCreateOptionsMenu, and its listener sends every
 * tap through Clicked to the command.
 */
using ALRINOR.Renvirio.AppCore;
using Android.App;
using System.Reflection;
using log4net;
using Android.Graphics.Drawables;
using Android.Media;
using System;
using Android.Views;

namespace ALRINOR.Renvirio.Framework
{
    public class MvxAddableListActivityEx : RenvirioActivity
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region Local Variables
        /// <summary>
        /// Default title and icon, returned by the virtual properties unless a subclass overrides
        /// them.
        /// </summary>
        private string m_strToolTip = ALRINOR.Renvirio.AppCore.Strings.Add;
        private int m_nMenuIconID = ALRINOR.Renvirio.AppCore.Resource.Drawable.addcontent_dark;
        /// <summary>
        /// Set only in OnCreateOptionsMenu, so MenuItem is null until the options menu has been
        /// created.
        /// </summary>
        private IMenuItem m_menuItmAddItem;
        #endregion Local Variables

        #region Properties
        /// <summary>
        /// ADD button Tool-tip
        /// </summary>
        public virtual string AddButtonToolTip
        {
            get
            {
                return m_strToolTip;
            }
        }

        /// <summary>
        /// ADD button Menu Icon
        /// </summary>
        public virtual int MenuIcon
        {
            get
            {
                return m_nMenuIconID;
            }
        }

        /// <summary>
        /// Just In Case if the Control want to Access the Add MenuItem
        /// </summary>
        public IMenuItem MenuItem
        {
            get
            {
                return m_menuItmAddItem;
            }
        }

        /// <summary>
        /// ADD button Menu Item On Clicked Handler
        /// </summary>
        protected Func<IMenuItem, bool> MenuItemClickCommand { get; set; }
        #endregion Properties

        #region Menu Item Implementation
        /// <summary>
        /// Called when Menu Created.
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Group 0, item id 1, order 2; the title is whatever AddButtonToolTip returns.
            m_menuItmAddItem = menu.Add(0, 1, 2, AddButtonToolTip);

            m_menuItmAddItem.SetIcon(MenuIcon);
            m_menuItmAddItem.SetShowAsAction(ShowAsAction.Always);

            // Clicked is wrapped in MenuItemOnMenuItemClickListener, so the handler is read at tap
            // time and may be set after the menu exists.
            m_menuItmAddItem.SetOnMenuItemClickListener(new MenuItemOnMenuItemClickListener(Clicked));

            return true;
        }

        private bool Clicked(IMenuItem arg)
        {
            // With no command set, false is returned and the tap is left unconsumed.
            if (MenuItemClickCommand != null)
            {
                return MenuItemClickCommand(arg);
            }

            return false;
        }
        #endregion Menu Item Implementation
    }
}
