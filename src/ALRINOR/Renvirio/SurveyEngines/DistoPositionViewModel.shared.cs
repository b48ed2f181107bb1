using Android.Graphics;
using MvvmCross.Core.ViewModels;
using ALRINOR.Renvirio.GNSS;
using System;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Represents a selectable Disto position together with its setup configuration.
    /// </summary>
    internal class DistoPositionViewModel : MvxViewModel
    {
        #region Member Variables

        private String m_infoText;
        private String m_name;
        private Int32 m_imageId;
        private Bitmap m_infoImage;
        private ALRINOR.Renvirio.Disto.DistoSetupConfig m_cfg;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoPositionViewModel"/> class.
        /// </summary>
        /// <param name="cfg">setup configuration of the position.</param>
        /// <param name="name">name of the position.</param>
        /// <param name="infoText">longer description of the position.</param>
        /// <param name="imageId">id of the image shown for the position.</param>
        internal DistoPositionViewModel(ALRINOR.Renvirio.Disto.DistoSetupConfig cfg,String name, String infoText, Int32 imageId)
        {
            Name = name;
            InfoText = infoText;
            ImageId = imageId;
            Configuration = cfg;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the position.
        /// </summary>
        /// <value>name of the position.</value>
        public String Name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets the setup configuration of the position.
        /// </summary>
        /// <value>setup configuration of the position.</value>
        public ALRINOR.Renvirio.Disto.DistoSetupConfig Configuration
        {
            get { return m_cfg; }
            set
            {
                m_cfg = value;
                RaisePropertyChanged(() => Configuration);
            }
        }

        /// <summary>
        /// Gets or sets the long description of the position.
        /// </summary>
        /// <value>long description of the position.</value>
        public String InfoText
        {
            get { return m_infoText; }
            set
            {
                m_infoText = value;
                RaisePropertyChanged(() => InfoText);
            }
        }

        public Int32 ImageId
        {
            get { return m_imageId; }
            set
            {
                m_imageId = value;
                InfoImage = AppUtilities.GetImage(m_imageId);
                 
                RaisePropertyChanged(() => ImageId);
            }
        }

        public Bitmap InfoImage
        {
            get { return m_infoImage; }
            set
            {
                m_infoImage = value;
                RaisePropertyChanged(() => InfoImage);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        public override String ToString()
        {
            return Name;
        }
        #endregion
    }
}
