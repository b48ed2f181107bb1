using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    ///
    /// </summary>
    /// <seealso cref="MvvmCross.Core.ViewModels.MvxViewModel" />
    internal class DistoSetupViewModel : MvxViewModel
    {
        /// <summary>
        ///
        /// </summary>
        private ALRINOR.Renvirio.Disto.DistoSetupType m_eSetupType;

        /// <summary>
        ///
        /// </summary>
        private int m_imageId;

        /// <summary>
        ///
        /// </summary>
        private Android.Graphics.Bitmap m_infoImage;

        /// <summary>
        ///
        /// </summary>
        private string m_infoText;

        /// <summary>
        ///
        /// </summary>
        private string m_name;

        /// <summary>
        ///
        /// </summary>
        private bool m_selectable;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoSetupViewModel"/> class.
        /// </summary>
        public DistoSetupViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistoSetupViewModel"/> class.
        /// </summary>
        /// <param name="setupType">Type of the setup.</param>
        /// <param name="name">The name.</param>
        /// <param name="infoText">The information text.</param>
        /// <param name="imageId">The image identifier.</param>
        /// <param name="selectable">if set to <c>true</c> [selectable].</param>
        internal DistoSetupViewModel(ALRINOR.Renvirio.Disto.DistoSetupType setupType, string name, string infoText, int imageId, bool selectable)
        {
            Name = name;
            InfoText = infoText;
            ImageId = imageId;
            SetupType = setupType;
            Selectable = selectable;
        }

        /// <summary>
        /// Gets or sets the image identifier.
        /// </summary>
        /// <value>
        /// The image identifier.
        /// </value>
        public int ImageId
        {
            get
            {
                return m_imageId;
            }
            set
            {
                m_imageId = value;
                InfoImage = AppUtilities.GetImage(m_imageId);
                RaisePropertyChanged(() => ImageId);
            }
        }

        /// <summary>
        /// Gets or sets the information image.
        /// </summary>
        /// <value>
        /// The information image.
        /// </value>
        public Android.Graphics.Bitmap InfoImage
        {
            get
            {
                return m_infoImage;
            }
            set
            {
                m_infoImage = value;
                RaisePropertyChanged(() => InfoImage);
            }
        }

        /// <summary>
        /// Gets or sets the information text.
        /// </summary>
        /// <value>
        /// The information text.
        /// </value>
        public string InfoText
        {
            get
            {
                return m_infoText;
            }
            set
            {
                m_infoText = value;
                RaisePropertyChanged(() => InfoText);
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DistoSetupViewModel"/> is selectable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selectable; otherwise, <c>false</c>.
        /// </value>
        public bool Selectable
        {
            get
            {
                return m_selectable;
            }
            set
            {
                m_selectable = value;
                RaisePropertyChanged(() => Selectable);
            }
        }

        /// <summary>
        /// Gets or sets the type of the setup.
        /// </summary>
        /// <value>
        /// The type of the setup.
        /// </value>
        public ALRINOR.Renvirio.Disto.DistoSetupType SetupType
        {
            get
            {
                return m_eSetupType;
            }
            set
            {
                m_eSetupType = value;
                RaisePropertyChanged(() => SetupType);
            }
        }

        /// <summary>
        /// Gets or sets the wizard.
        /// </summary>
        /// <value>
        /// The wizard.
        /// </value>
        public IWizard Wizard { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
