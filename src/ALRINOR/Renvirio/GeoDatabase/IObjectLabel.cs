/*
 * Wraps a native label: its name and alias, a variant value, a domain reference, position,
 * bounding box, anchor point with X and Y offsets, and visibility. Scalar and reference properties
 * forward to DataSources entry points through the inherited helpers. Value instead goes through a
 * ComVariant that is created for each call and released in a finally block. _IObjectLabel declares
 * no members and only serves as the base of IObjectLabel. The conversions at the end switch
 * between this label and IClone by QueryInterface on the same native object.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// ObjectLabel
    /// </summary>
    [Guid("45BF450C-744E-4E68-A64F-73FDCA122FCF")]
    public class _IObjectLabel : ComObject<_IObjectLabel>
    {
    }

    /// <summary>
    /// ObjectLabel
    /// </summary>
    [Guid("F96B9A36-26A2-4116-AF94-30BD10D3917A")]
    public class IObjectLabel : _IObjectLabel
    {
        #region Externals
        /// <summary>
        /// Names cross the boundary as BSTRs in both directions, as the MarshalAs attributes
        /// specify.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IObjectLabel_put_Name")]
        static extern int IObjectLabel_put_Name(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strName);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_Name")]
        static extern int IObjectLabel_get_Name(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] out string strName);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_put_AliasName")]
        static extern int IObjectLabel_put_AliasName(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strName);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_AliasName")]
        static extern int IObjectLabel_get_AliasName(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] out string strName);
        /// <summary>
        /// Both value entry points take a variant pointer that the caller owns. Because the get
        /// side receives the pointer by value, not out, it can only write into the memory the
        /// caller supplies.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "IObjectLabel_put_Value")]
        static extern int IObjectLabel_put_Value(IntPtr ip, IntPtr ipValue);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_Value")]
        static extern int IObjectLabel_get_Value(IntPtr ip, IntPtr ipValue);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_putref_Domain")]
        static extern int IObjectLabel_putref_Domain(IntPtr ip, IntPtr ipDomain);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_Domain")]
        static extern int IObjectLabel_get_Domain(IntPtr ip, out IntPtr ipDomain);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_Position")]
        static extern int IObjectLabel_get_Position(IntPtr ip, out IntPtr ipPos);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_putref_BoundingBox")]
        static extern int IObjectLabel_putref_BoundingBox(IntPtr ip, IntPtr ipBox);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_BoundingBox")]
        static extern int IObjectLabel_get_BoundingBox(IntPtr ip, out IntPtr ipBox);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_SetOffsets")]
        static extern int IObjectLabel_SetOffsets(IntPtr ip, double dX, double dY);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_GetOffsets")]
        static extern int IObjectLabel_GetOffsets(IntPtr ip, out double dX, out double dY);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_putref_AnchorPoint")]
        static extern int IObjectLabel_putref_AnchorPoint(IntPtr ip, IntPtr ipPt);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_get_AnchorPoint")]
        static extern int IObjectLabel_get_AnchorPoint(IntPtr ip, out IntPtr ipPt);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_put_Visible")]
        static extern int IObjectLabel_put_Visible(IntPtr ip, bool Visible);
        [DllImport("DataSources", EntryPoint = "IObjectLabel_IsVisible")]
        static extern int IObjectLabel_IsVisible(IntPtr ip, out bool Visible);
        #endregion

        #region Getter / Setter
        
		/// <summary>
		/// Name of the text.
		/// </summary>
        public string Name
        {
            set { SetProperty(IObjectLabel_put_Name, value); }
            get { return GetProperty(IObjectLabel_get_Name); }
        }

		/// <summary>
		/// Aliasname of the text.
		/// </summary>
        public string AliasName
        {
            set { SetProperty(IObjectLabel_put_AliasName, value); }
            get { return GetProperty(IObjectLabel_get_AliasName); }
        }

		/// <summary>
		/// Value of the Text
		/// </summary>
        public object Value
        {
            set
            {
                // The variant lives only for this one native call. The finally block releases it
                // whether the call succeeds or throws.
                ComVariant valueV = new ComVariant();
                try
                {
                    // FromObject loads the managed value into the variant, and ToIntPtr supplies
                    // its address to the native setter.
                    int hr = IObjectLabel_put_Value(m_ip, valueV.FromObject(value).ToIntPtr());
                    if (hr < 0) throw new COMException("Failed to call method.", hr);
                }
                finally
                {
                    valueV.Release();
                }
            }
            get
            {
                // The getter creates its own empty variant for the native side to fill.
                ComVariant valueV = new ComVariant();
                try
                {
                    // The return inside the try still runs the finally block, so ToObject produces
                    // the result before the variant is released.
                    int hr = IObjectLabel_get_Value(m_ip, valueV.ToIntPtr());
                    if (hr < 0) throw new COMException("Failed to call method.", hr);
                    return valueV.ToObject();
                }
                finally
                {
                    valueV.Release();
                }
            }
        }

		/// <summary>
		/// A reference to the Domain object
		/// </summary>
        public IDomain Domain
        {
            // A null domain is sent as IntPtr.Zero rather than dereferenced.
            set { SetProperty<IDomain>(IObjectLabel_putref_Domain, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<IDomain>(IObjectLabel_get_Domain); }
        }

		/// <summary>
		/// Position of the label
		/// </summary>
        public ALRINOR.Renvirio.Geometry.IPoint Position
        {
            // Position has only a getter, so it can be read here but not set.
            get { return GetProperty<ALRINOR.Renvirio.Geometry.IPoint>(IObjectLabel_get_Position); }
        }
        public ALRINOR.Renvirio.Geometry.IEnvelope BoundingBox
        {
            // A null envelope is sent as IntPtr.Zero, in the same way as the other putref setters.
            set { SetProperty<ALRINOR.Renvirio.Geometry.IEnvelope>(IObjectLabel_putref_BoundingBox, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ALRINOR.Renvirio.Geometry.IEnvelope>(IObjectLabel_get_BoundingBox); }
        }

        /// <summary>
        /// Sets anchor point offset
        /// </summary>
        /// <param name="dX">horizontal offset</param>
        /// <param name="dY">vertical offset</param>
        public void SetOffsets(double dX, double dY)
        {
            // The offsets are two doubles passed by value. GetOffsets reads the pair back through
            // a separate entry point.
            int hr = IObjectLabel_SetOffsets(m_ip, dX, dY);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }

        /// <summary>
        /// Gets anchor point offset
        /// </summary>
        /// <param name="dX">horizontal offset</param>
        /// <param name="dY">vertical offset</param>
        public void GetOffsets(out double dX, out double dY)
        {
            // If the HRESULT is negative the method throws, so the caller never uses the out
            // values.
            int hr = IObjectLabel_GetOffsets(m_ip, out dX, out dY);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
        }
        public ALRINOR.Renvirio.Geometry.IPoint AnchorPoint
        {
            // A null anchor point is sent as IntPtr.Zero.
            set { SetProperty<ALRINOR.Renvirio.Geometry.IEnvelope>(IObjectLabel_putref_AnchorPoint, value == null ? IntPtr.Zero : value.m_ip); }
            get { return GetProperty<ALRINOR.Renvirio.Geometry.IPoint>(IObjectLabel_get_AnchorPoint); }
        }
        /// <summary>
        /// Visible has only a setter. Visibility is read through IsVisible, which calls its own
        /// native entry point.
        /// </summary>
        public bool Visible
        {
            set { SetProperty(IObjectLabel_put_Visible, value); }
        }

        /// <summary>
        /// Tells if the text is visible or not.
        /// </summary>
        /// <returns>true if the text is visible.</returns>
        public bool IsVisible()
        {
            bool Visible;
            // The native call reports visibility through an out bool, and a negative HRESULT
            // throws before that value is returned.
            int hr = IObjectLabel_IsVisible(m_ip, out Visible);
            if (hr < 0) throw new COMException("Failed to call method.", hr);
            return Visible;
        }
        #endregion
        /// <summary>
        /// Explicit in both directions. A null input gives null without a QueryInterface call.
        /// </summary>
        public static explicit operator IObjectLabel(IClone i) { return i != null ? i.QueryInterface<IObjectLabel>() : null; }
        public static explicit operator IClone(IObjectLabel i) { return i != null ? i.QueryInterface<IClone>() : null; }
    }
}
