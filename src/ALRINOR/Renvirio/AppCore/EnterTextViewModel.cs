/*
 * Backs a text-entry dialog whose Text, HintText and Title are bound by the view, with closing
 * driven by an OK/Cancel menubar built in the constructor. OK first requests Close on this view
 * model through MvvmCross and then raises OnClosed with OK. Cancel never calls Close and only
 * raises OnClosed with Cancel. The entered Text stays on this instance after either result.
 */
using ALRINOR.Renvirio.Framework;
using log4net;
using MvvmCross.Core.ViewModels;
using System;
using System.Reflection;

namespace ALRINOR.Renvirio.AppCore
{
    public class EnterTextViewModel : MvxViewModel, IDialogEvents
    {
        #region Fields

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_text;
        private string m_hintText;
        
        #endregion

        #region Constructors

        public EnterTextViewModel() : base()
        {
            OkCancelMenubarViewModel = new OkCancelMenubarViewModel();
            // Close is requested before OnClosed is raised, and Text is not cleared, so a handler
            // of OK can still read the entered value from this instance.
            OkCancelMenubarViewModel.Apply = new MvxCommand(() => 
            {
                Close(this);
                InvokeOnClosed(DialogViewResult.OK);
            });
            // Unlike Apply, this command does not call Close.
            OkCancelMenubarViewModel.Cancel = new MvxCommand(() =>
            {
                InvokeOnClosed(DialogViewResult.Cancel);
            });
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Any exception from a subscriber is logged and swallowed, so a failing handler never
        /// escapes from the menubar command that triggered it.
        /// </summary>
        private void InvokeOnClosed(DialogViewResult dlgResult)
        {
            try
            {
                if (OnClosed != null)
                {
                    OnClosed(dlgResult);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion Methods

        #region Classes

        /// <summary>
        /// Holds bundle key names; FeatureLayerName is the key string itself.
        /// </summary>
        public class BundleParemters
        {
            #region Fields

            public const string FeatureLayerName = "FeatureLayerName";

            #endregion
        }

        #endregion

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        #region Properties

        
        public string HintText
        {
            get { return m_hintText; }
            set
            {
                m_hintText = value;
                RaisePropertyChanged(() => HintText);
            }
        }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so a value set after the view has bound
        /// is not pushed to it.
        /// </summary>
        public string Title { get; set; }

        private OkCancelMenubarViewModel m_okCancelMenubarViewModel;
        public OkCancelMenubarViewModel OkCancelMenubarViewModel
        {
            get { return m_okCancelMenubarViewModel; }
            set
            {
                m_okCancelMenubarViewModel = value;
                RaisePropertyChanged(() => OkCancelMenubarViewModel);
            }
        }
        
        #endregion Properties

        #region Events

        public event DialogEvents.OnClosedEventHandler OnClosed;

        #endregion Events
    }
}
