/*
 * Wraps native map-graphics colors and symbols from the MapGraphics library as .NET classes, each
 * built on ComObject and working through the native interface pointer m_ip. Properties forward to
 * exported functions through the inherited GetProperty and SetProperty helpers. The few explicit
 * methods call their import directly and turn a negative HRESULT into an exception. Colors are
 * read through _IColor and written through IRgbColor, while the simple point, line and fill
 * symbols expose size, color, style and outline settings. Conversion operators move one native
 * object between wrapper types by QueryInterface, so a symbol can be seen as ISymbol, a
 * kind-specific symbol, IClone or IPersistStream.
 */
using System.Runtime.InteropServices;
using System;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// Read side of a color, shared by IColor and IRgbColor so that both read channels through the
    /// same IColor entry points. Alpha is the only value this class can also write.
    /// </summary>
    [Guid("06412508-BBE1-4007-82F4-375CE9FB8BAF")]
	public class _IColor : ComObject<_IColor>
	{
		#region IColor Pinvoke
		
		/// <summary>
		/// Each import returns an int HRESULT and takes the native interface pointer first, which
		/// callers pass as m_ip. Getters return their value through an out parameter.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IColor_put_Alpha")]
		private extern static int    IColor_put_Alpha               ( IntPtr ipI, byte byAlpha                  );
		[DllImport("MapGraphics", EntryPoint = "IColor_get_Alpha")]
		private extern static int    IColor_get_Alpha               ( IntPtr ipI, out byte byAlpha              );
		[DllImport("MapGraphics", EntryPoint = "IColor_get_Red")]
		private extern static int    IColor_get_Red                 ( IntPtr ipI, out byte byRed                );
		[DllImport("MapGraphics", EntryPoint = "IColor_get_Green")]
		private extern static int    IColor_get_Green               ( IntPtr ipI, out byte byGreen              );
		[DllImport("MapGraphics", EntryPoint = "IColor_get_Blue")]
		private extern static int    IColor_get_Blue                ( IntPtr ipI, out byte byBlue               );
		[DllImport("MapGraphics", EntryPoint = "IColor_get_ARGB")]
		private extern static int    IColor_get_ARGB                ( IntPtr ipI, out int nARGB                 );

		/// <summary>
		/// Fetches all four channels in one native call; used only by GetARGB below.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IColor_GetARGB")]
		private extern static int    IColor_GetARGB                 ( IntPtr ipI, out byte byAlpha, out byte byRed, out byte byGreen, out byte byBlue );
        #endregion
		
        #region IColor Members
        
        #region Alpha
        
        /// <summary>
        /// Both color wrappers inherit this setter, so alpha can be changed through either one,
        /// unlike the three color channels.
        /// </summary>
        public byte Alpha
		{
			set 
			{ 
				SetProperty(IColor_put_Alpha, value);
			}

			get
			{ 
				return GetProperty(IColor_get_Alpha);
			}
		}

		#endregion

		#region Red		
		/// <summary>
		/// Read only here; IRgbColor hides this property with a version that adds a setter.
		/// </summary>
		public byte Red
		{
			get
			{ 
				return GetProperty(IColor_get_Red);
			}
		}

        #endregion

		#region Green
        public byte Green
		{
			get
			{ 
				return GetProperty(IColor_get_Green);
			}
		}
		#endregion

		#region Blue
		public byte Blue
		{
			get
			{
				return GetProperty(IColor_get_Blue);
			}
		}
		#endregion


		#region ARGB
		/// <summary>
		/// The channels come back packed into one int, in an order the native side defines.
		/// </summary>
		public int ARGB
		{
			get
			{
				return GetProperty(IColor_get_ARGB);
			}
		}
		#endregion

		#region GetARGB
		/// <summary>
		/// Returns all four channels from a single native call rather than four separate property
		/// reads.
		/// </summary>
		public void GetARGB(
			out byte                                      byAlpha,
			out byte                                      byRed,
			out byte                                      byGreen,
			out byte                                      byBlue
			)
		{
			int hr = IColor_GetARGB( m_ip, out byAlpha, out byRed, out byGreen, out byBlue );
			// A negative HRESULT marks failure, and Marshal.ThrowExceptionForHR raises the
			// matching .NET exception. Zero and other non-negative codes return normally with
			// whatever the native side wrote to the out parameters.
			if( hr < 0 ) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR( hr );
		}
		#endregion

		#endregion

	}

	/// <summary>
	/// Adds no members to _IColor. It serves as the general color type that the symbol Color and
	/// OutlineColor properties accept and return.
	/// </summary>
	[Guid("EBE5AF48-2466-4744-9EC9-B75056F8A46D")]
	public class IColor : _IColor
	{
		#region Castings
		/// <summary>
		/// The only implicit conversion in this document. C# allows it because IColor and IRgbColor
		/// share _IColor as a base but neither derives from the other. It lets an IRgbColor be
		/// assigned straight to an IColor-typed Color property, and a null source yields null
		/// without a native call.
		/// </summary>
		public static implicit operator IColor( IRgbColor i )
		{
			return ( i == null ) ? null : i.QueryInterface<IColor>();
		}

		/// <summary>
		/// Explicit because it goes through QueryInterface on the wrapped object instead of a
		/// reference conversion.
		/// </summary>
		public static explicit operator IColor( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<IColor>();
		}

		public static explicit operator IClone( IColor i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}
		#endregion

	}

	/// <summary>
	/// Write side of a color. It hides the read-only Red, Green, Blue and ARGB of _IColor with
	/// versions that add setters through IRgbColor entry points, while reads still go through the
	/// base getters.
	/// </summary>
	[Guid("381DDDA8-0874-4E80-9512-260919DFCA01")]
	public class IRgbColor : _IColor
	{
		#region IRgbColor Interface Wrapper
		
		#region Pinvoke
		/// <summary>
		/// These put functions belong to the IRgbColor export set, separate from the IColor_get
		/// functions that the getters below reach through base.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "IRgbColor_put_Red")] 
		private extern static int IRgbColor_put_Red                ( IntPtr ipI, byte byRed                     );

		[DllImport("MapGraphics", EntryPoint = "IRgbColor_put_Green")] 
		private extern static int IRgbColor_put_Green              ( IntPtr ipI, byte byGreen                   );

		[DllImport("MapGraphics", EntryPoint = "IRgbColor_put_Blue")] 
		private extern static int IRgbColor_put_Blue              ( IntPtr ipI, byte byBlue                     );

		[DllImport("MapGraphics", EntryPoint = "IRgbColor_put_ARGB")] 
		private extern static int IRgbColor_put_ARGB              ( IntPtr ipI, int nARGB                       );
		

		[DllImport("MapGraphics", EntryPoint = "IRgbColor_SetARGB")]
		private extern static int IRgbColor_SetARGB                ( IntPtr ipI, byte byAlpha, byte byRed, byte byGreen, byte byBlue );
		#endregion
		
		#region Red
		/// <summary>
		/// The setter writes through IRgbColor_put_Red, while the getter reads through base.Red,
		/// that is IColor_get_Red, on the same m_ip. Reading back after a write therefore crosses
		/// two native interfaces.
		/// </summary>
		new public byte Red
		{
			set 
			{ 
				SetProperty(IRgbColor_put_Red, value);
			}
			get
			{ 
				return base.Red;
			}
		}
		#endregion
		
		#region Green
		new public byte Green
		{
			set 
			{ 
				SetProperty(IRgbColor_put_Green, value);
			}
			get
			{ 
				return base.Green;
			}
		}
		#endregion
		
		#region Blue
		new public byte Blue
		{
			set 
			{ 
				SetProperty(IRgbColor_put_Blue, value);
			}
			get
			{ 
				return base.Blue;
			}
		}

        #endregion


		#region ARGB
		/// <summary>
		/// Writes the packed int in the layout the native side defines, the same form the ARGB
		/// getter returns.
		/// </summary>
		new public int ARGB
		{
			set 
			{ 
				SetProperty(IRgbColor_put_ARGB, value);
			}
			get
			{ 
				return base.ARGB;
			}
		}

        #endregion

		#region SetARGB
		/// <summary>
		/// Sets all four channels in one native call. A caller that assigns Red, Green and Blue one
		/// by one makes three calls instead.
		/// </summary>
		public void SetARGB(
			byte                                       byAlpha, 
			byte                                       byRed, 
			byte                                       byGreen, 
			byte                                       byBlue
			)
		{        
			int hr = IRgbColor_SetARGB( m_ip, byAlpha, byRed, byGreen, byBlue );
			// Same rule as GetARGB: only a negative HRESULT throws.
			if( hr < 0 ) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR( hr );
		}
        #endregion
		
		#endregion
		
		#region Castings
		public static explicit operator IRgbColor( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<IRgbColor>();
		}

		public static explicit operator IClone( IRgbColor i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		/// <summary>
		/// The reverse of IColor's implicit operator. It is explicit because it queries the object
		/// for IRgbColor rather than converting a reference.
		/// </summary>
		public static explicit operator IRgbColor( IColor i )
		{
			return ( i == null ) ? null : i.QueryInterface<IRgbColor>();
		}
		#endregion
	}

	/// <summary>
	/// The common symbol interface, carrying only an integer Id. Its conversion operators let any
	/// kind-specific symbol wrapper be viewed as an ISymbol.
	/// </summary>
	[Guid("B6F44B79-FD58-4E94-9969-C2A4F7B02F5C")]
	public class ISymbol : ComObject<ISymbol>
	{
		#region ISymbol Pinvoke
		
		[DllImport("MapGraphics", EntryPoint = "ISymbol_put_Id")]
		private extern static int    ISymbol_put_Id               ( IntPtr ipI, int nId                   );
		
		[DllImport("MapGraphics", EntryPoint = "ISymbol_get_Id")]
		private extern static int    ISymbol_get_Id               ( IntPtr ipI, out int nId               );
		#endregion
		
		#region ISymbol Members
		
		#region Id		
		/// <summary>
		/// Both accessors pass the int straight through; no range is checked on this side.
		/// </summary>
		public int            Id    
		{
			set 
			{ 
				SetProperty(ISymbol_put_Id, value);
			}

			get 
			{ 
				return GetProperty(ISymbol_get_Id);
			}
		}
		#endregion

		#endregion
		
		#region Castings
		
		public static explicit operator ISymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator IClone( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		/// <summary>
		/// Each symbol wrapper derives from its own ComObject instantiation, so there is no C#
		/// inheritance between them. Every one of these conversions therefore asks the native
		/// object for ISymbol through QueryInterface, and null maps to null.
		/// </summary>
		public static explicit operator ISymbol( IPointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( ILineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( IFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( ISimplePointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( IImageSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( ISimpleLineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		public static explicit operator ISymbol( ISimpleFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISymbol>();
		}

		#endregion
		
	}

	/// <summary>
	/// A cursor over symbols: Reset moves it back to the start, and each Next call returns the
	/// following symbol as a new ISymbol wrapper.
	/// </summary>
	[Guid("07335820-6C33-430A-AC97-44256BD9B0BC")]
	public class IEnumSymbol : ComObject<IEnumSymbol>
	{
		#region IEnumSymbol
		
		#region Pinvoke
		[DllImport("MapGraphics", EntryPoint = "IEnumSymbol_Reset" )] 
		private extern static int IEnumSymbol_Reset                ( IntPtr ipI                       );
		[DllImport("MapGraphics", EntryPoint = "IEnumSymbol_Next" )] 
		private extern static int IEnumSymbol_Next                 ( IntPtr ipI, out IntPtr ipSymbol  );
		#endregion
		
		#region Reset
		public void Reset(
			)
		{
			// Reset has no result besides the HRESULT, so a failure surfaces only through the
			// exception below.
			int hr = IEnumSymbol_Reset( m_ip  );        
			if( hr < 0 ) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR( hr );
		}
        #endregion


		#region Next
		/// <summary>
		/// The pointer that comes out is wrapped by GetInstance with false as its second argument.
		/// Only a negative HRESULT throws, so any non-negative code, including one other than zero,
		/// goes on to GetInstance with whatever pointer the native side returned.
		/// </summary>
		public ISymbol Next(
			)
		{
			IntPtr ipSymbol;
			int hr = IEnumSymbol_Next( m_ip, out ipSymbol );
			if( hr < 0 ) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR( hr );
            return GetInstance<ISymbol>( ipSymbol , false);
		}

        #endregion

		
		#endregion
	}

	/// <summary>
	/// Has no members of its own. It only lets a symbol be held as a point symbol and converted to
	/// or from ISymbol, ISimplePointSymbol, IImageSymbol and IClone.
	/// </summary>
	[Guid("41019295-D19A-4083-8386-9A1CED25C6A3")]
	public class IPointSymbol : ComObject<IPointSymbol>
	{
		#region Castings
		
		public static explicit operator IPointSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPointSymbol>();
		}

		public static explicit operator IClone( IPointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		public static explicit operator IPointSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPointSymbol>();
		}

		public static explicit operator IPointSymbol( ISimplePointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPointSymbol>();
		}

		public static explicit operator IPointSymbol( IImageSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPointSymbol>();
		}

		#endregion
		
	}

	/// <summary>
	/// Conversion-only like IPointSymbol, connecting ISymbol and ISimpleLineSymbol through the
	/// line-symbol interface.
	/// </summary>
	[Guid("1474508B-E8A2-498F-959C-5B11AD09950E")]
	public class ILineSymbol : ComObject<ILineSymbol>
	{
		#region Castings
		
		public static explicit operator ILineSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<ILineSymbol>();
		}

		public static explicit operator IClone( ILineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		public static explicit operator ILineSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ILineSymbol>();
		}

		public static explicit operator ILineSymbol( ISimpleLineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ILineSymbol>();
		}

		#endregion
		
	}

	/// <summary>
	/// Conversion-only like IPointSymbol, connecting ISymbol and ISimpleFillSymbol through the
	/// fill-symbol interface.
	/// </summary>
	[Guid("B29F2D31-AB7D-412D-92B6-0DDA9FF9E3C2")]
	public class IFillSymbol : ComObject<IFillSymbol>
	{
		#region Castings
		
		public static explicit operator IFillSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<IFillSymbol>();
		}

		public static explicit operator IClone( IFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		public static explicit operator IFillSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IFillSymbol>();
		}

		public static explicit operator IFillSymbol( ISimpleFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IFillSymbol>();
		}

		#endregion
		
	}

	/// <summary>
	/// Settings of a simple point symbol: size, fill color, style, outline size and outline color,
	/// each forwarded to its own native getter and setter pair.
	/// </summary>
	[Guid("E0E80064-ACF9-40EF-810F-DD4A7B9DBD70")]
	public class ISimplePointSymbol : ComObject<ISimplePointSymbol>
	{
		#region ISimplePointSymbol Pinvoke
		
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_put_Size" )] 
		private extern static int ISimplePointSymbol_put_Size      ( IntPtr ipI, double dSize         );
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_get_Size" )] 
		private extern static int ISimplePointSymbol_get_Size      ( IntPtr ipI, out double dSize     );
		
		/// <summary>
		/// The putref imports take an interface pointer rather than a value; the Color and
		/// OutlineColor setters pass a wrapper's m_ip here.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_putref_Color" )] 
		private extern static int ISimplePointSymbol_putref_Color  ( IntPtr ipI, IntPtr ipColor       );
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_get_Color" )] 
		private extern static int ISimplePointSymbol_get_Color     ( IntPtr ipI, out IntPtr ipColor   );
		
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_put_Style" )] 
		private extern static int ISimplePointSymbol_put_Style     ( IntPtr ipI, int eStyle           );
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_get_Style" )] 
		private extern static int ISimplePointSymbol_get_Style     ( IntPtr ipI, out int eStyle       );
		
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_put_OutlineSize" )] 
		private extern static int ISimplePointSymbol_put_OutlineSize(IntPtr ipI, double dSize         );
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_get_OutlineSize" )] 
		private extern static int ISimplePointSymbol_get_OutlineSize( IntPtr ipI, out double dSize      );
		
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_putref_OutlineColor" )] 
		private extern static int ISimplePointSymbol_putref_OutlineColor( IntPtr ipI, IntPtr ipColor    );
		[DllImport("MapGraphics", EntryPoint = "ISimplePointSymbol_get_OutlineColor" )] 
		private extern static int ISimplePointSymbol_get_OutlineColor( IntPtr ipI, out IntPtr ipColor   );
		#endregion
		
		#region ISimplePointSymbol Members
		
		#region Size		
		public double                  Size    
		{
			set 
			{ 
				SetProperty(ISimplePointSymbol_put_Size, value);
			}

			get 
			{ 
				return GetProperty(ISimplePointSymbol_get_Size);
			}
		}
		#endregion


		#region Color
		/// <summary>
		/// A null value is sent as IntPtr.Zero rather than failing on value.m_ip. Thanks to
		/// IColor's implicit operator, an IRgbColor can be assigned here directly.
		/// </summary>
		public IColor Color
		{
			set 
			{ 
				SetProperty<IColor>(ISimplePointSymbol_putref_Color, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimplePointSymbol_get_Color);
			}
		}
		#endregion


		#region Style
		/// <summary>
		/// The enum goes to the native side as its int value, so the native numbering must match
		/// alrinorPointSymbolStyle member by member.
		/// </summary>
		public alrinorPointSymbolStyle             Style    
		{
			set 
			{ 
				SetProperty(ISimplePointSymbol_put_Style, (int)value);
			}
			get 
			{ 
				// A C# enum cast does not validate, so a native value with no matching member
				// still comes back as that number typed as alrinorPointSymbolStyle.
				return (    alrinorPointSymbolStyle)  GetProperty(ISimplePointSymbol_get_Style);
			}
		}
		#endregion


		#region OutlineSize
		public double OutlineSize
		{
			set 
			{ 
				SetProperty(ISimplePointSymbol_put_OutlineSize, value);
			}
			get 
			{ 
				return GetProperty(ISimplePointSymbol_get_OutlineSize);
			}
		}
		#endregion


		#region OutlineColor
		/// <summary>
		/// Same null-to-zero-pointer rule as Color, sent through the OutlineColor putref entry.
		/// </summary>
		public IColor OutlineColor
		{
			set 
			{ 
				SetProperty<IColor>(ISimplePointSymbol_putref_OutlineColor, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimplePointSymbol_get_OutlineColor);
			}
		}
        #endregion


		#endregion

		#region Castings
		
		public static explicit operator ISimplePointSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimplePointSymbol>();
		}

		public static explicit operator IClone( ISimplePointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		/// <summary>
		/// IPersistStream appears only on the three simple symbol kinds in this document. It
		/// converts in both directions through QueryInterface like the other operators.
		/// </summary>
		public static explicit operator ISimplePointSymbol( IPersistStream i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimplePointSymbol>();
		}

		public static explicit operator IPersistStream( ISimplePointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPersistStream>();
		}

		public static explicit operator ISimplePointSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimplePointSymbol>();
		}

		public static explicit operator ISimplePointSymbol( IPointSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimplePointSymbol>();
		}

		#endregion


		
	}

	/// <summary>
	/// Settings of a simple line symbol. Size and Width are separate native properties, each with
	/// its own entry pair, and nothing on this side links their values.
	/// </summary>
	[Guid("0567CCF4-548B-4683-87A4-6261ED94F9C0")]
	public class ISimpleLineSymbol : ComObject<ISimpleLineSymbol>
	{
		#region ISimpleLineSymbol Pinvoke
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_put_Size" )] 
		private extern static int ISimpleLineSymbol_put_Size       ( IntPtr ipI, double dSize         );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_Size" )] 
		private extern static int ISimpleLineSymbol_get_Size       ( IntPtr ipI, out double dSize     );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_put_Width" )] 
		private extern static int ISimpleLineSymbol_put_Width      ( IntPtr ipI, double dWidth        );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_Width" )] 
		private extern static int ISimpleLineSymbol_get_Width      ( IntPtr ipI, out double dWidth    );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_putref_Color" )] 
		private extern static int ISimpleLineSymbol_putref_Color   ( IntPtr ipI, IntPtr ipColor       );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_Color" )] 
		private extern static int ISimpleLineSymbol_get_Color      ( IntPtr ipI, out IntPtr ipColor   );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_put_Style" )] 
		private extern static int ISimpleLineSymbol_put_Style      ( IntPtr ipI, int eStyle           );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_Style" )] 
		private extern static int ISimpleLineSymbol_get_Style      ( IntPtr ipI, out int eStyle       );
		
		/// <summary>
		/// Pattern travels as a plain int, with no enum or range check applied here.
		/// </summary>
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_put_Pattern" )] 
		private extern static int ISimpleLineSymbol_put_Pattern    ( IntPtr ipI, int nPattern         );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_Pattern" )] 
		private extern static int ISimpleLineSymbol_get_Pattern    ( IntPtr ipI, out int Pattern      );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_put_OutlineWidth" )] 
		private extern static int ISimpleLineSymbol_put_OutlineWidth( IntPtr ipI, double dWidth       );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_OutlineWidth" )] 
		private extern static int ISimpleLineSymbol_get_OutlineWidth( IntPtr ipI, out double dWidth   );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_putref_OutlineColor" )] 
		private extern static int ISimpleLineSymbol_putref_OutlineColor( IntPtr ipI, IntPtr ipColor   );
		[DllImport("MapGraphics", EntryPoint = "ISimpleLineSymbol_get_OutlineColor" )] 
		private extern static int ISimpleLineSymbol_get_OutlineColor( IntPtr ipI, out IntPtr ipColor  );
		#endregion
		
		#region ISimpleLineSymbol Members
		
		#region Size
		
		public double                  Size    
		{
			set 
			{ 
				SetProperty(ISimpleLineSymbol_put_Size, value);

			}
			get 
			{ 
				return GetProperty(ISimpleLineSymbol_get_Size);
			}
		}

		#endregion


		#region Width

		public double                  Width
		{
			set 
			{ 
				SetProperty(ISimpleLineSymbol_put_Width, value);
			}
			get 
			{ 
				return GetProperty(ISimpleLineSymbol_get_Width);
			}
		}

		#endregion


		#region Color
		public IColor                  Color
		{
			set 
			{ 
				SetProperty<IColor>(ISimpleLineSymbol_putref_Color, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimpleLineSymbol_get_Color);
			}
		}
		#endregion


		#region Style
		/// <summary>
		/// Same int round trip as the point style, with the same unchecked cast on read.
		/// </summary>
		public  alrinorLineSymbolStyle             Style    
		{
			set 
			{ 
				SetProperty(ISimpleLineSymbol_put_Style, (int)value);
			}
			get 
			{ 
				return (    alrinorLineSymbolStyle)  GetProperty(ISimpleLineSymbol_get_Style);
			}
		}

		#endregion


		#region Pattern
		/// <summary>
		/// Whatever int the caller assigns is handed to the native setter unchanged.
		/// </summary>
		public int                     Pattern  
		{
			set 
			{ 
				SetProperty(ISimpleLineSymbol_put_Pattern, value);
			}

			get 
			{ 
				return GetProperty(ISimpleLineSymbol_get_Pattern);
			}
		}
		#endregion


		#region OutlineWidth
		public double                  OutlineWidth
		{
			set 
			{ 
				SetProperty(ISimpleLineSymbol_put_OutlineWidth, value);
			}
			get 
			{ 
				return GetProperty(ISimpleLineSymbol_get_OutlineWidth);
			}
		}

		#endregion


		#region OutlineColor
		/// <summary>
		/// A null color clears through IntPtr.Zero, as in Color above.
		/// </summary>
		public IColor         OutlineColor
		{
			set 
			{ 
				SetProperty<IColor>(ISimpleLineSymbol_putref_OutlineColor, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimpleLineSymbol_get_OutlineColor);
			}
		}
        #endregion

		#endregion
		
		#region Castings
		
		public static explicit operator ISimpleLineSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleLineSymbol>();
		}

		public static explicit operator IClone( ISimpleLineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		public static explicit operator ISimpleLineSymbol( IPersistStream i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleLineSymbol>();
		}

		public static explicit operator IPersistStream( ISimpleLineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPersistStream>();
		}

		public static explicit operator ISimpleLineSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleLineSymbol>();
		}

		public static explicit operator ISimpleLineSymbol( ILineSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleLineSymbol>();
		}

		#endregion
		
	}

	/// <summary>
	/// Settings of a simple fill symbol: size, fill color, style, outline width and outline color,
	/// each with its own native entry pair.
	/// </summary>
	[Guid("956008B9-F78A-4ECC-91B9-FABD24EB7AE2")]
	public class ISimpleFillSymbol : ComObject<ISimpleFillSymbol>
	{
		#region Pinvoke
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_put_Size" )] 
		private extern static int ISimpleFillSymbol_put_Size       ( IntPtr ipI, double dSize         );
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_get_Size" )] 
		private extern static int ISimpleFillSymbol_get_Size       ( IntPtr ipI, out double dSize     );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_putref_Color" )] 
		private extern static int ISimpleFillSymbol_putref_Color   ( IntPtr ipI, IntPtr ipColor       );
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_get_Color" )] 
		private extern static int ISimpleFillSymbol_get_Color      ( IntPtr ipI, out IntPtr ipColor   );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_put_Style" )] 
		private extern static int ISimpleFillSymbol_put_Style      ( IntPtr ipI, int eStyle           );
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_get_Style" )] 
		private extern static int ISimpleFillSymbol_get_Style      ( IntPtr ipI, out int eStyle       );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_put_OutlineWidth" )] 
		private extern static int ISimpleFillSymbol_put_OutlineWidth( IntPtr ipI, double dWidth       );
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_get_OutlineWidth" )] 
		private extern static int ISimpleFillSymbol_get_OutlineWidth( IntPtr ipI, out double dWidth   );
		
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_putref_OutlineColor" )] 
		private extern static int ISimpleFillSymbol_putref_OutlineColor( IntPtr ipI, IntPtr ipColor   );
		[DllImport("MapGraphics", EntryPoint = "ISimpleFillSymbol_get_OutlineColor" )] 
		private extern static int ISimpleFillSymbol_get_OutlineColor( IntPtr ipI, out IntPtr ipColor  );
        #endregion
		
		#region Members
		
		#region Size
		public double                  Size    
		{
			set 
			{ 
				SetProperty(ISimpleFillSymbol_put_Size, value);
			}

			get 
			{ 
				return GetProperty(ISimpleFillSymbol_get_Size);
			}
		}

		#endregion


		#region Color
		/// <summary>
		/// Null is sent as IntPtr.Zero, and an IRgbColor is accepted through the implicit
		/// conversion to IColor.
		/// </summary>
		public IColor                  Color
		{
			set 
			{ 
				SetProperty<IColor>(ISimpleFillSymbol_putref_Color, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimpleFillSymbol_get_Color);
			}
		}
		#endregion


		#region Style
		/// <summary>
		/// The enum is sent as an int and cast back unchecked on read, so values must line up with
		/// the native numbering of alrinorFillSymbolStyle.
		/// </summary>
		public alrinorFillSymbolStyle             Style    
		{
			set 
			{ 
				SetProperty(ISimpleFillSymbol_put_Style, (int)value);
			}
			get 
			{ 
				return (    alrinorFillSymbolStyle)  GetProperty(ISimpleFillSymbol_get_Style);
			}
		}
		#endregion


		#region OutlineWidth
		/// <summary>
		/// The outline is sized by OutlineWidth here, as for lines, whereas the point symbol uses
		/// OutlineSize.
		/// </summary>
		public double                  OutlineWidth
		{
			set 
			{ 
				SetProperty(ISimpleFillSymbol_put_OutlineWidth, value);
			}
			get 
			{ 
				return GetProperty(ISimpleFillSymbol_get_OutlineWidth);
			}
		}
		#endregion


		#region OutlineColor
		public IColor         OutlineColor
		{
			set 
			{ 
				SetProperty<IColor>(ISimpleFillSymbol_putref_OutlineColor, ( value == null ) ? IntPtr.Zero : value.m_ip);
			}
			get 
			{ 
				return GetProperty<IColor>(ISimpleFillSymbol_get_OutlineColor);
			}
		}
        #endregion

		#endregion
		
		#region Castings
		public static explicit operator ISimpleFillSymbol( IClone i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleFillSymbol>();
		}

		public static explicit operator IClone( ISimpleFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IClone>();
		}

		public static explicit operator ISimpleFillSymbol( IPersistStream i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleFillSymbol>();
		}

		public static explicit operator IPersistStream( ISimpleFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<IPersistStream>();
		}

		public static explicit operator ISimpleFillSymbol( ISymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleFillSymbol>();
		}

		/// <summary>
		/// Completes the round trip with IFillSymbol's operator in the other direction. Both go
		/// through QueryInterface, and a null source gives null.
		/// </summary>
		public static explicit operator ISimpleFillSymbol( IFillSymbol i )
		{
			return ( i == null ) ? null : i.QueryInterface<ISimpleFillSymbol>();
		}

		#endregion


	}
	
}
