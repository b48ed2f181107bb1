/*
 * Wraps a native library's flat exports for the residuals of a measurement, as three doubles: Hz,
 * horizontal distance and height difference. Each property and method passes this object's native
 * interface pointer and its values to one export of SurveyComputations. The properties read or
 * write one residual per call, while SetResiduals and GetResiduals move all three at once.
 * Conversion operators get this residuals view of a measurement object through QueryInterface, so
 * one native object can be used through several wrapper types.
 */
namespace ALRINOR.Renvirio.SurveyComputations {
    using System;
    using System.Runtime.InteropServices;
    
    //*COM InterfaceID: {C9708CAC-0ACA-4293-93CE-F922A3F28A56}
    /// <summary>
    /// Compound object.
    /// </summary>
    [GuidAttribute("C9708CAC-0ACA-4293-93CE-F922A3F28A56")]
    public class ITPSMeasurementResiduals : ComObject<ITPSMeasurementResiduals> {

        /* _ResidualHz */
        #region _ResidualHz COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_put_ResidualHz")]
        private static extern int ITPSMeasurementResiduals_put_ResidualHz(System.IntPtr  ipI, double dResidualHz);
        #endregion
        #region _ResidualHz COM API
        /// <summary>
        /// DllImport gives no marshalling hints here, so each double travels by value and each out
        /// double is written back by the native call.
        /// </summary>
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_get_ResidualHz")]
        private static extern int ITPSMeasurementResiduals_get_ResidualHz(System.IntPtr  ipI, out double dResidualHz);
        #endregion

        /* _ResidualHeightDifference */
        #region _ResidualHeightDifference COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_put_ResidualHeightDifference")]
        private static extern int ITPSMeasurementResiduals_put_ResidualHeightDifference(System.IntPtr  ipI, double dResidualHeightDifference);
        #endregion
        #region _ResidualHeightDifference COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_get_ResidualHeightDifference")]
        private static extern int ITPSMeasurementResiduals_get_ResidualHeightDifference(System.IntPtr  ipI, out double dResidualHeightDifference);
        #endregion

        /* _ResidualHorizontalDistance */
        #region _ResidualHorizontalDistance COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_put_ResidualHorizontalDistance")]
        private static extern int ITPSMeasurementResiduals_put_ResidualHorizontalDistance(System.IntPtr  ipI, double dResidualHorizontalDistance);
        #endregion
        #region _ResidualHorizontalDistance COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_get_ResidualHorizontalDistance")]
        private static extern int ITPSMeasurementResiduals_get_ResidualHorizontalDistance(System.IntPtr  ipI, out double dResidualHorizontalDistance);
        #endregion

        /* SetResiduals */
        #region SetResiduals COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_SetResiduals")]
        private static extern int ITPSMeasurementResiduals_SetResiduals(System.IntPtr  ipI, double dHz, double dHorizontalDistance, double dHeightDiff);
        #endregion

        /* GetResiduals */
        #region GetResiduals COM API
        [DllImport("SurveyComputations", EntryPoint="ITPSMeasurementResiduals_GetResiduals")]
        private static extern int ITPSMeasurementResiduals_GetResiduals(System.IntPtr  ipI, out double dHz, out double dHorizontalDistance, out double dHeightDiff);
        #endregion

        /// <summary>
        /// The getter hands the get export to the inherited GetProperty helper, and the setter
        /// hands the put export to SetProperty. Neither accessor touches the pointer itself.
        /// </summary>
        public double ResidualHz {
            get {
                return GetProperty(ITPSMeasurementResiduals_get_ResidualHz);
            }
            set {
                SetProperty(ITPSMeasurementResiduals_put_ResidualHz, (double)value);
            }
        }

        public double ResidualHeightDifference {
            get {
                return GetProperty(ITPSMeasurementResiduals_get_ResidualHeightDifference);
            }
            set {
                SetProperty(ITPSMeasurementResiduals_put_ResidualHeightDifference, (double)value);
            }
        }

        public double ResidualHorizontalDistance {
            get {
                return GetProperty(ITPSMeasurementResiduals_get_ResidualHorizontalDistance);
            }
            set {
                SetProperty(ITPSMeasurementResiduals_put_ResidualHorizontalDistance, (double)value);
            }
        }

        /// <summary>
        /// Arguments go in the order Hz, horizontal distance, height difference, which is not the
        /// order of the properties above. All three are doubles, so swapping two of them still
        /// compiles and silently stores the wrong residual.
        /// </summary>
        public void SetResiduals(double dHz, double dHorizontalDistance, double dHeightDiff) {
            int hr = ITPSMeasurementResiduals_SetResiduals(m_ip, dHz, dHorizontalDistance, dHeightDiff);
            // A negative status code is a COM failure; zero and positive success codes pass
            // without an exception. The code is kept as the exception's ErrorCode.
            if (hr < 0) {
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            }
        }

        /// <summary>
        /// The out values come straight from the native call in the order Hz, horizontal distance,
        /// height difference. A failing call throws here, so a caller that gets values back got
        /// them from a call that did not fail.
        /// </summary>
        public void GetResiduals(out double dHz, out double dHorizontalDistance, out double dHeightDiff) {
            int hr = ITPSMeasurementResiduals_GetResiduals(m_ip, out dHz, out dHorizontalDistance, out dHeightDiff);
            if (hr < 0) {
                throw new System.Runtime.InteropServices.COMException("Failed to call method.", hr);
            }
        }

        /// <summary>
        /// A null source gives null without any native call. Any other source is asked for this
        /// interface on the same underlying object.
        /// </summary>
        public static implicit operator ITPSMeasurementResiduals(IMeasurement i) {
            return i == null ? null : i.QueryInterface<ITPSMeasurementResiduals>();
        }

        public static implicit operator ITPSMeasurementResiduals(ITPSMeasurement i) {
            return i == null ? null : i.QueryInterface<ITPSMeasurementResiduals>();
        }

        public static implicit operator ITPSMeasurementResiduals(ITPSMeasurementOffsets i) {
            return i == null ? null : i.QueryInterface<ITPSMeasurementResiduals>();
        }
    }
}
