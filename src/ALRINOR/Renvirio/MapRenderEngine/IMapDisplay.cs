/*
 * Wraps the native map display view of the RenderEngine library. Read-only properties report the
 * current scale, rotation, extent, position and device frame, navigation methods pan, zoom, rotate
 * or set the view, and conversion methods translate points and distances between device pixels and
 * map coordinates. Each member forwards to an exported function with the wrapped handle m_ip and
 * throws a COMException carrying the status when it is negative. All view state stays native, so
 * the properties return current values after every navigation call. Explicit casts from
 * IMapComposite and ISnappingEnvironment reach this wrapper through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.MapRenderEngine
{
    /// <summary>
    /// Descibes the display/view for rendering (a graphics container), this interface descripes functions active in all CG modes, volatile and perpetual modes.
    /// </summary>
    [Guid("336648C0-6A09-476C-9D78-167D93670F0D")]
    public class IMapDisplay : ComObject<IMapDisplay>, ALRINOR.Renvirio.Map.IMapView
    {
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_get_Scale")]
        private static extern int IMapDisplay_get_Scale (IntPtr ipI, out double dScale);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_get_Rotation")]
        private static extern int IMapDisplay_get_Rotation (IntPtr ipI, out double dRotation);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_get_Extent")]
        private static extern int IMapDisplay_get_Extent (IntPtr ipI, out IntPtr ipExtent);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_get_DeviceFrame")]
        private static extern int IMapDisplay_get_DeviceFrame (IntPtr ipI, out IntPtr ipFrame);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_get_Position")]
        private static extern int IMapDisplay_get_Position (IntPtr ipI, out IntPtr ipPos);
        /// <summary>
        /// The array parameters of Pan, Zoom and Rotate are declared as fixed pairs of doubles
        /// passed by pointer. Callers pass two-element arrays such as new double[] { dx, dy } for
        /// Pan, or an x, y pair for Zoom and Rotate.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "IMapDisplay_Pan")]
        private static extern int IMapDisplay_Pan(IntPtr ipI,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 2)]
            double[] arrDeltaXY);
        [DllImport("RenderEngine", EntryPoint = "IMapDisplay_Zoom")]
        private static extern int IMapDisplay_Zoom(IntPtr ipI,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 2)]    
            double[] Pt,
            double dFactor);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_Rotate")]
        private static extern int IMapDisplay_Rotate(IntPtr ipI,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 2)]
            double[] Pt,
            double dRotation);
        /// <summary>
        /// Each set method takes an animation time as an Int32 and passes it through unchanged.
        /// </summary>
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_SetScale")]
        private static extern int IMapDisplay_SetScale (IntPtr ipI, double dScale, Int32 nAnimationTime);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_SetRotation")]
        private static extern int IMapDisplay_SetRotation (IntPtr ipI, double dRotation, Int32 nAnimationTime);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_SetPosition")]
        private static extern int IMapDisplay_SetPosition (IntPtr ipI, IntPtr ipPos, Int32 nAnimationTime);
        [DllImport("RenderEngine", EntryPoint = "IMapDisplay_SetPositionEx")]
        private static extern int IMapDisplay_SetPositionEx(IntPtr ipI, IntPtr ipPos, double dScale, Int32 nAnimationTime);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_SetExtent")]
        private static extern int IMapDisplay_SetExtent (IntPtr ipI, IntPtr ipExtent, Int32 nAnimationTime);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_SetDeviceFrame")]
        private static extern int IMapDisplay_SetDeviceFrame (IntPtr ipI, IntPtr ipFrame);
        /// <summary>
        /// Device positions are integers, while map distances are doubles.
        /// </summary>
        [DllImport("RenderEngine", EntryPoint = "IMapDisplay_ToMapPoint")]
        private static extern int IMapDisplay_ToMapPoint(IntPtr ipI, int x, int y, out IntPtr ipPos);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_FromMapPoint")]
        private static extern int IMapDisplay_FromMapPoint (IntPtr ipI, IntPtr ipPos, out int x, out int y);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_ToMapDistance")]
        private static extern int IMapDisplay_ToMapDistance (IntPtr ipI, double dDeviceDistance, out double dMapDistance);
        [DllImport ("RenderEngine", EntryPoint="IMapDisplay_FromMapDistance")]
        private static extern int IMapDisplay_FromMapDistance (IntPtr ipI, double dMapDistance, out double dDeviceDistance);

        public double Scale
        {
            // The value is read from the native display on each access and is not cached.
            get { return GetProperty (IMapDisplay_get_Scale); }
        }
        public double Rotation
        {
            get { return GetProperty (IMapDisplay_get_Rotation); }
        }
        public IEnvelope Extent
        {
            get { return GetProperty<IEnvelope> (IMapDisplay_get_Extent); }
        }
        public IPoint Position
        {
            get { return GetProperty<IPoint> (IMapDisplay_get_Position); }
        }
        public RECT DeviceFrame
        {
            get
            {
                IntPtr ipFrame;
                Int32 lRes = IMapDisplay_get_DeviceFrame (m_ip, out ipFrame);
                if (lRes < 0)
                    throw new COMException("Failed to call method.", lRes);

                // The RECT is copied out of the pointer returned by the native getter. The result
                // is a separate managed value, so changing it has no effect on the display unless
                // it is passed to SetDeviceFrame.
                return (RECT)Marshal.PtrToStructure(ipFrame, typeof(RECT));
            }
        }
        public void Pan(double[] arrDeltaXY)
        {
            // The array contents and length are not checked here; the array goes straight to the
            // native function.
            Int32 lRes = IMapDisplay_Pan(m_ip, arrDeltaXY);
            if (lRes<0)
                throw new COMException ("Method call failed", lRes);
        }
        public void Zoom(double[] Pt, double dFactor)
        {
            Int32 lRes = IMapDisplay_Zoom(m_ip, Pt, dFactor);
            if (lRes<0)
                throw new COMException ("Method call failed", lRes);
        }
        public void Rotate(double[] Pt, double dRotation)
        {
            Int32 lRes = IMapDisplay_Rotate(m_ip, Pt, dRotation);
            if (lRes<0)
                throw new COMException ("Method call failed", lRes);
        }
        public void SetScale (double dScale, Int32 nAnimationTime)
        {
            Int32 lRes = IMapDisplay_SetScale (m_ip, dScale, nAnimationTime);
            if (lRes < 0)
                throw new COMException("Method call failed", lRes);
        }
        public void SetRotation (double dRotation, Int32 nAnimationTime)
        {
            Int32 lRes = IMapDisplay_SetRotation(m_ip, dRotation, nAnimationTime);
            if (lRes < 0)
                throw new COMException("Method call failed", lRes);
        }
        public void SetPosition (IPoint Pos, Int32 nAnimationTime)
        {
            // Pos is dereferenced directly, so a null position throws NullReferenceException.
            // SetPositionEx maps null to a zero pointer instead, while SetExtent and FromMapPoint
            // behave like SetPosition.
            Int32 lRes = IMapDisplay_SetPosition(m_ip, Pos.m_ip, nAnimationTime);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void SetPositionEx (IPoint Pos, double dScale, Int32 nAnimationTime)
        {
            // Position and scale are set in one native call rather than through SetPosition
            // followed by SetScale.
            Int32 lRes = IMapDisplay_SetPositionEx(m_ip, Pos == null ? IntPtr.Zero : Pos.m_ip, dScale, nAnimationTime);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void SetExtent (IEnvelope Extent, Int32 nAnimationTime)
        {
            Int32 lRes = IMapDisplay_SetExtent (m_ip, Extent.m_ip, nAnimationTime);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public void SetDeviceFrame (RECT rc)
        {
            // The RECT is copied into a block from AllocHGlobal sized by Marshal.SizeOf and passed
            // by pointer. The finally clause frees the block whether the native call succeeds or
            // throws.
            IntPtr ipFrame = IntPtr.Zero;

            try
            {
                ipFrame = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)));
                Marshal.StructureToPtr(rc, ipFrame, true);
                Int32 lRes = IMapDisplay_SetDeviceFrame(m_ip, ipFrame);
                if (lRes < 0)
                    throw new COMException("Failed to call method.", lRes);
            }
            catch (Exception)
            {
                // This rethrows the original exception with its stack trace intact; cleanup
                // happens in the finally block.
                throw;
            }
            finally
            {
                // The zero check skips FreeHGlobal when AllocHGlobal threw before assigning the
                // pointer.
                if (ipFrame != IntPtr.Zero)
                    Marshal.FreeHGlobal(ipFrame);
            }
        }
        public IPoint ToMapPoint(int x, int y)
        {
            IntPtr ipPt;

            Int32 lRes = IMapDisplay_ToMapPoint(m_ip, x, y, out ipPt);
            if (lRes < 0)
                throw new COMException("Failed to call method.", lRes);

            // The returned point is a new wrapper built by GetInstance<IPoint> around the native
            // result.
            return GetInstance<IPoint>(ipPt);
        }
        public void FromMapPoint (IPoint mapPos, out int x, out int y)
        {
            // This is the reverse of ToMapPoint and returns integer device coordinates through the
            // out parameters.
            Int32 lRes = IMapDisplay_FromMapPoint (m_ip, mapPos.m_ip, out x, out y);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);
        }
        public double ToMapDistance (double dDeviceDistance)
        {
            // NaN is only the starting value of the output variable, and a negative status throws
            // before it is returned.
            double dMapDistance = double.NaN;
            Int32 lRes = IMapDisplay_ToMapDistance (m_ip, dDeviceDistance, out dMapDistance);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);

            return dMapDistance;
        }
        public double FromMapDistance (double dMapDistance)
        {
            double dDeviceDistance = double.NaN;
            // This converts in the opposite direction to ToMapDistance, with the same NaN start
            // and failure handling.
            Int32 lRes = IMapDisplay_FromMapDistance (m_ip, dMapDistance, out dDeviceDistance);
            if (lRes < 0)
                throw new COMException ("Failed to call method.", lRes);

            return dDeviceDistance;
        }

        /// <summary>
        /// The casts query the native object for the display interface, so the result depends on
        /// that QueryInterface call rather than on a managed type check.
        /// </summary>
        public static explicit operator IMapDisplay(IMapComposite i) { return i.QueryInterface<IMapDisplay>(); }
        public static explicit operator IMapDisplay(ISnappingEnvironment i) { return i.QueryInterface<IMapDisplay>(); }
    }
}
