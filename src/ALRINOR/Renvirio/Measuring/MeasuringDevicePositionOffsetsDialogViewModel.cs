/*
 * Backs a dialog where the user enters a measuring device's position offsets: along, height and
 * right. The values are shown with the length-unit abbreviation taken from system settings. OK and
 * Cancel do not close anything themselves; they raise OnClosed with the result, and the entered
 * offsets remain readable from the properties. In rangefinder mode the right offset is kept
 * non-negative, and the left or right side is chosen by tapping the image, which toggles
 * IsLeftOffset.
 */
using System;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.GNSS;
using ALRINOR.Renvirio.Measuring;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.Measuring
{
    public class MeasuringDevicePositionOffsetsDialogViewModel : MvvmCross.Core.ViewModels.MvxViewModel, IDialogEvents
    {
        private string m_strTitle;
		
        // Unit of the platform settings that is stored as metric. The unit must be displayed in the view.
        private string m_strUnit;
        private bool m_bShowAlongProperty;
        /// <summary>
        /// When true, OffsetRight stores only magnitudes; IsLeftOffset carries the side.
        /// </summary>
        private bool m_bRangefinderBehavior;

        // Values entered in the dialog or retrieved from the device.
        private double m_dOffsetAlong;
        private double m_dOffsetHeight;
        private double m_dOffsetRight;

        private MvxCommand m_imgClick;
        private bool m_bLeftOffset;
        /// <summary>
        /// Image name shared with the view; the dialog starts on the right-side picture.
        /// </summary>
        private string m_strImage = "RangeFinderRight";

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public int NumberOfDecimals { get; } = 3;

        public MeasuringDevicePositionOffsetsDialogViewModel(bool bShowAlongProperty, bool bRangefinderBehavior)
        {
            try
            {
                m_bShowAlongProperty = bShowAlongProperty;
                m_bRangefinderBehavior = bRangefinderBehavior;

                // The menubar is built before the settings lookup, so the OK and Cancel commands
                // exist even if reading the unit fails.
                AcceptCancelMenubarViewModel = new OkCancelMenubarViewModel();
                AcceptCancelMenubarViewModel.Apply = new MvxCommand(() =>
                {
                    InvokeOnClosed(DialogViewResult.Ok);
                });
                AcceptCancelMenubarViewModel.Cancel = new MvxCommand(() =>
                {
                    InvokeOnClosed(DialogViewResult.Cancel);
                });

                // If the settings entry is missing or not a UnitSettings, the dereference throws
                // and is logged, and MetricUnit stays null.
                UnitSettings unitSettings = RenvirioApp.GetInstance().SystemSettings.Get(UnitSettings.Name) as UnitSettings;
                m_strUnit = unitSettings.UnitOfLength.Abbreviation;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #region Properties

        public OkCancelMenubarViewModel AcceptCancelMenubarViewModel { get; set; }

        public string Title
        {
            get { return m_strTitle; }
            set
            {
                m_strTitle = value;
                base.RaisePropertyChanged(() => this.Title);
            }
        }

        public bool ShowAlongProperty
        {
            get { return m_bShowAlongProperty; }
            set
            {
                m_bShowAlongProperty = value;
                base.RaisePropertyChanged(() => this.ShowAlongProperty);
            }
        }

        public string Image
        {
            get { return m_strImage; }
            set
            {
                m_strImage = value;
                base.RaisePropertyChanged(() => this.Image);
            }
        }

        /// <summary>
        /// Does not raise a property change; it is updated by ImageClickCommand alongside Image.
        /// </summary>
        public bool IsLeftOffset
        {
            get { return m_bLeftOffset; }
            set
            {
                m_bLeftOffset = value;
            }
        }

        /// <summary>
        /// Created once on first read and then reused. A tap swaps between the left and right
        /// pictures and sets IsLeftOffset to match. While the height picture is shown, taps do
        /// nothing.
        /// </summary>
        public MvxCommand ImageClickCommand
        {
            get
            {
                if (m_imgClick == null)
                {
                    m_imgClick = new MvxCommand(() =>
                    {
                        if (Image != "RangeFinderHeight")
                        {
                            Image = (Image == "RangeFinderLeft") ? "RangeFinderRight" : "RangeFinderLeft";

                            IsLeftOffset = Image == "RangeFinderLeft";
                        }
                    });
                }

                return m_imgClick;
            }
        }

        public double OffsetAlong
        {
            get { return m_dOffsetAlong; }
            set
            {
                m_dOffsetAlong = value;
                base.RaisePropertyChanged(() => this.OffsetAlong);
            }
        }

        public double OffsetHeight
        {
            get { return m_dOffsetHeight; }
            set
            {
                m_dOffsetHeight = value;
                base.RaisePropertyChanged(() => this.OffsetHeight);
            }
        }

        /// <summary>
        /// In rangefinder mode a negative entry is stored as its magnitude. For example, -0.25
        /// becomes 0.25, and the change notification then carries the corrected value back to the
        /// view.
        /// </summary>
        public double OffsetRight
        {
            get { return m_dOffsetRight; }
            set
            {
                m_dOffsetRight = value;
                if (m_bRangefinderBehavior)
                {
                    m_dOffsetRight = Math.Abs(m_dOffsetRight);
                }
                base.RaisePropertyChanged(() => this.OffsetRight);
            }
        }

        public string MetricUnit
        {
            get { return m_strUnit; }
        }

        #endregion

        #region IDialogEvents

        /// <summary>
        /// On closed event.
        /// </summary>
        public event DialogEvents.OnClosedEventHandler OnClosed;

        /// <summary>
        /// Invokes <see cref="OnClosed"/>
        /// </summary>
        protected virtual void InvokeOnClosed(DialogViewResult result)
        {
            try
            {
                OnClosed?.Invoke(result);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        #endregion
    }
}
