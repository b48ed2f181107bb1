/*
 * Wraps a native text label. It adds text, rotation, a text symbol and an alignment type to the
 * inherited object-label wrapper, each read and written through the inherited property helpers
 * bound to DataSources imports. Casts link it to IObjectLabel, implicitly outward and explicitly
 * inward, and to IClone in both directions.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
    using ALRINOR.Renvirio.Map;
    using System;
    using System.Runtime.InteropServices;

    [Guid("BF2C76C4-CCE1-4B14-80F5-DFEF215D624E")]
    public class ITextLabel : _IObjectLabel
    {
        public string Text
        {
            set
            {
                this.SetProperty(new dlgSetStringProperty(ITextLabel_put_Text), value);
            }
            get
            {
                return this.GetProperty(new dlgGetStringProperty(ITextLabel_get_Text));
            }
        }

        /// <summary>
        /// Rotation is passed through as a double with no conversion or range check here.
        /// </summary>
        public double Rotation
        {
            set
            {
                this.SetProperty(new dlgSetDoubleProperty(ITextLabel_put_Rotation), value);
            }
            get
            {
                return this.GetProperty(new dlgGetDoubleProperty(ITextLabel_get_Rotation));
            }
        }

        public ITextSymbol TextSymbol
        {
            set
            {
                // The symbol is set through a putref call that takes the symbol's raw pointer.
                // Assigning null sends IntPtr.Zero instead of reading m_ip from a null reference.
                this.SetProperty<ITextSymbol>(new dlgSetInterfaceProperty(ITextLabel_putref_TextSymbol), value == null ? IntPtr.Zero : value.m_ip);
            }
            get
            {
                return this.GetProperty<ITextSymbol>(new dlgGetInterfaceProperty(ITextLabel_get_TextSymbol));
            }
        }

        public alrinorTextAlignmentType AlignmentType
        {
            set
            {
                // The alignment is stored as its int value and cast back on read. An int with no
                // matching member still casts without error.
                this.SetProperty(new dlgSetIntProperty(ITextLabel_put_AlignmentType), (int)value);
            }
            get
            {
                return (alrinorTextAlignmentType)this.GetProperty(new dlgGetIntProperty(ITextLabel_get_AlignmentType));
            }
        }

        /// <summary>
        /// The implicit conversion lets a text label be passed wherever an IObjectLabel is
        /// expected, such as IObjectLabels.AdddLabel, without a cast.
        /// </summary>
        public static implicit operator IObjectLabel(ITextLabel i)
        {
            return i == null ? null : i.QueryInterface<IObjectLabel>();
        }

        public static explicit operator ITextLabel(
            IObjectLabel i)
        {
            return i == null ? null : i.QueryInterface<ITextLabel>();
        }

        /// <summary>
        /// The IClone conversions are explicit in both directions and query the wrapped object for
        /// the target interface, returning null for a null source.
        /// </summary>
        public static explicit operator ITextLabel(
            IClone i)
        {
            return i == null ? null : i.QueryInterface<ITextLabel>();
        }

        public static explicit operator IClone(
            ITextLabel i)
        {
            return i == null ? null : i.QueryInterface<IClone>();
        }

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_put_Text(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] string strText);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_get_Text(IntPtr ip, [MarshalAs(UnmanagedType.BStr)] out string strText);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_put_Rotation(IntPtr ip, double dRotation);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_get_Rotation(IntPtr ip, out double dRotation);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_putref_TextSymbol(IntPtr ip, IntPtr ipSymbol);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_get_TextSymbol(IntPtr ip, out IntPtr ipSymbol);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_put_AlignmentType(IntPtr ip, int eType);

        [DllImport("DataSources", CallingConvention = CallingConvention.StdCall)]
        private static extern int ITextLabel_get_AlignmentType(IntPtr ip, out int eType);
    }
}
