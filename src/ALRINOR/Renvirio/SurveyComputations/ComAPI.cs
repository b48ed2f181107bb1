#pragma warning disable 1591

namespace ALRINOR.Renvirio.SurveyComputations
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Base class carrying the Point property shared by ITarget and ITPSTarget, which both derive
	/// from it; it defines no conversions of its own.
	/// </summary>
	[Guid("5D893B1F-BA6E-4D9E-BEE3-8D9B539F5781")]
	public class _ITarget: ComObject<ITarget>
	{
		/// <summary>
		/// Each import binds to its native export by exact name, and P/Invoke resolves the export
		/// at its first call, so a misspelt or absent export fails only then, with
		/// EntryPointNotFoundException.
		/// </summary>
		[DllImport("SurveyComputations")]
		private static extern int ITarget_putref_Point(IntPtr ipI, IntPtr ipTgtPoint);

		[DllImport("SurveyComputations")]
		private static extern int ITarget_get_Point(IntPtr ipI, out IntPtr ipTgtPoint);

		/// <summary>
		/// Object-valued property: the setter passes the point's own interface pointer, or
		/// IntPtr.Zero when value is null, so assigning null sends a null reference to native code
		/// instead of throwing here.
		/// </summary>
		public ALRINOR.Renvirio.Geometry.IPoint Point
		{
			set { SetProperty<ALRINOR.Renvirio.Geometry.IPoint>(ITarget_putref_Point, value==null? IntPtr.Zero: value.m_ip); }
			get { return GetProperty<ALRINOR.Renvirio.Geometry.IPoint>(ITarget_get_Point); }
		}
	}

	/// <summary>
	/// Adds only a conversion; Point comes from _ITarget. ITPSTarget and ITarget are sibling
	/// classes with no inheritance link, so an ITPSTarget becomes an ITarget by querying the same
	/// native object rather than by a cast.
	/// </summary>
	[Guid("79FB7F10-5BFF-457B-90C7-45A3EAD738D1")]
	public class ITarget: _ITarget
	{
		public static implicit operator ITarget (ITPSTarget i)
		{
			return (i != null)? i.QueryInterface<ITarget> (): null;
		}
	}


	/// <summary>
	/// Per-axis residuals of a target point, reached from an ITPSTarget by conversion and back. The
	/// three values can be read or written one at a time through the properties, or together
	/// through SetResiduals and GetResiduals in a single native call.
	/// </summary>
	[Guid("B9A719A9-7BDC-4DF7-A0A1-DDAA96F714D9")]
	public class ITargetPointResiduals: ComObject<ITargetPointResiduals>
	{
		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_put_ResidualX(IntPtr ipI, double dResidualX);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_get_ResidualX(IntPtr ipI, out double dResidualX);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_put_ResidualY(IntPtr ipI, double dResidualY);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_get_ResidualY(IntPtr ipI, out double dResidualY);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_put_ResidualZ(IntPtr ipI, double dResidualZ);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_get_ResidualZ(IntPtr ipI, out double dResidualZ);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_SetResiduals(IntPtr ipI, double dResidualX, double dResidualY, double dResidualZ);

		[DllImport("SurveyComputations")]
		private static extern int ITargetPointResiduals_GetResiduals(IntPtr ipI, out double dResidualX, out double dResidualY, out double dResidualZ);


		public double ResidualX
		{
			get { return GetProperty (ITargetPointResiduals_get_ResidualX); }
			set { SetProperty  (ITargetPointResiduals_put_ResidualX, value); }
		}

		public double ResidualY
		{
			get { return GetProperty (ITargetPointResiduals_get_ResidualY); }
			set { SetProperty  (ITargetPointResiduals_put_ResidualY, value); }
		}

		public double ResidualZ
		{
			get { return GetProperty (ITargetPointResiduals_get_ResidualZ); }
			set { SetProperty  (ITargetPointResiduals_put_ResidualZ, value); }
		}

		/// <summary>
		/// All three residuals go to native code in one call; a negative HRESULT becomes a
		/// COMException that carries that same code.
		/// </summary>
		public void SetResiduals(double dResidualX, double dResidualY, double dResidualZ)
		{
			int hr = ITargetPointResiduals_SetResiduals(m_ip, dResidualX, dResidualY, dResidualZ);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// The three values come back from one native call, so they are read together rather than
		/// by three separate property reads.
		/// </summary>
		public void GetResiduals(out double dResidualX, out double dResidualY, out double dResidualZ)
		{
			int hr = ITargetPointResiduals_GetResiduals(m_ip, out dResidualX, out dResidualY, out dResidualZ);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// Null stays null; otherwise the target's native object is queried for this interface.
		/// </summary>
		public static implicit operator ITargetPointResiduals (ITPSTarget i)
		{
			return (i != null)? i.QueryInterface<ITargetPointResiduals> (): null;
		}
	}

	/// <summary>
	/// Base class holding Target and Active. Both IMeasurement and ITPSMeasurement derive from it,
	/// so each exposes these two properties directly without conversion.
	/// </summary>
	[Guid("ECFB80B2-9C12-4F5E-8CA3-739B3FF980C2")]
	public class _IMeasurement: ComObject<IMeasurement>
	{
		[DllImport("SurveyComputations")]
		private static extern int IMeasurement_putref_Target(IntPtr ipI, IntPtr ipTarget);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurement_get_Target(IntPtr ipI, out IntPtr ipTarget);

		/// <summary>
		/// A C# bool is marshalled by default as a 4-byte Win32 BOOL, in this put and in the
		/// matching get.
		/// </summary>
		[DllImport("SurveyComputations")]
		private static extern int IMeasurement_put_Active(IntPtr ipI, bool bActive);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurement_get_Active(IntPtr ipI, out bool bActive);


		/// <summary>
		/// Accepts only an ITarget; an ITPSTarget is passed through ITarget's implicit operator,
		/// which queries the native object. A null value is sent as IntPtr.Zero.
		/// </summary>
		public ITarget Target
		{
			set { SetProperty<ITarget>(IMeasurement_putref_Target, value==null? IntPtr.Zero: value.m_ip); }
			get { return GetProperty<ITarget>(IMeasurement_get_Target); }
		}

		public bool Active
		{
			get { return GetProperty (IMeasurement_get_Active); }
			set { SetProperty  (IMeasurement_put_Active, value); }
		}
	}

	/// <summary>
	/// The form IMeasurementContainer accepts and returns. Example: container.Add(tpsMeasurement)
	/// compiles because the compiler applies the ITPSMeasurement conversion below, which queries
	/// that native object for IMeasurement before the pointer is passed.
	/// </summary>
	[Guid("C546E6E1-9133-4FF5-A1C9-90D72DE3693F")]
	public class IMeasurement: _IMeasurement
	{
		public static implicit operator IMeasurement (ITPSMeasurement i)
		{
			return (i != null)? i.QueryInterface<IMeasurement> (): null;
		}

		public static implicit operator IMeasurement (ITPSMeasurementOffsets i)
		{
			return (i != null)? i.QueryInterface<IMeasurement> (): null;
		}

		public static implicit operator IMeasurement (ITPSMeasurementResiduals i)
		{
			return (i != null)? i.QueryInterface<IMeasurement> (): null;
		}
	}


	/// <summary>
	/// Indexed collection of measurements held natively. lIndex is not range-checked here, so a bad
	/// index for Get or Remove reaches native code and any failure surfaces as COMException.
	/// </summary>
	[Guid("F9558CA5-011C-437A-87DE-D8680BB31FB9")]
	public class IMeasurementContainer: ComObject<IMeasurementContainer>
	{
		[DllImport("SurveyComputations")]
		private static extern int IMeasurementContainer_get_NumMeasurements(IntPtr ipI, out int lCount);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurementContainer_Add(IntPtr ipI, IntPtr ipMeasurement);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurementContainer_Get(IntPtr ipI, int lIndex, out IntPtr ipMeasurement);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurementContainer_Remove(IntPtr ipI, int lIndex);

		[DllImport("SurveyComputations")]
		private static extern int IMeasurementContainer_RemoveAll(IntPtr ipI);


		/// <summary>
		/// Read-only; no put export is imported for the count.
		/// </summary>
		public int NumMeasurements
		{
			get { return GetProperty (IMeasurementContainer_get_NumMeasurements); }
		}

		public void Add(IMeasurement Measurement)
		{
			// A null measurement is sent as IntPtr.Zero rather than rejected, leaving acceptance
			// to native code.
			int hr = IMeasurementContainer_Add(m_ip, Measurement == null ? IntPtr.Zero : Measurement.m_ip);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// Returns the wrapper through an out parameter. The HRESULT is checked before wrapping, so
		/// on failure the exception leaves before Measurement is assigned.
		/// </summary>
		public void Get(int lIndex, out IMeasurement Measurement)
		{
			IntPtr ipMeasurement;

			int hr = IMeasurementContainer_Get(m_ip, lIndex, out ipMeasurement);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}

			// The result is typed as IMeasurement, so reading Hz, V or Distance needs a conversion
			// to ITPSMeasurement first.
			Measurement = GetInstance<IMeasurement> (ipMeasurement, false);
		}

		public void Remove(int lIndex)
		{
			int hr = IMeasurementContainer_Remove(m_ip, lIndex);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public void RemoveAll()
		{
			int hr = IMeasurementContainer_RemoveAll(m_ip);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}
	}


	/// <summary>
	/// Derives from _ITarget, so it has Point directly plus PrismHeight. Conversions from ITarget
	/// and ITargetPointResiduals query the same native object for this interface.
	/// </summary>
	[Guid("4ECF451D-FC41-4D7A-834F-4116B6A30D8D")]
	public class ITPSTarget: _ITarget
	{
		[DllImport("SurveyComputations")]
		private static extern int ITPSTarget_put_PrismHeight(IntPtr ipI, double dPrismHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSTarget_get_PrismHeight(IntPtr ipI, out double dPrismHeight);


		public double PrismHeight
		{
			get { return GetProperty (ITPSTarget_get_PrismHeight); }
			set { SetProperty  (ITPSTarget_put_PrismHeight, value); }
		}

		public static implicit operator ITPSTarget (ITarget i)
		{
			return (i != null)? i.QueryInterface<ITPSTarget> (): null;
		}

		public static implicit operator ITPSTarget (ITargetPointResiduals i)
		{
			return (i != null)? i.QueryInterface<ITPSTarget> (): null;
		}
	}

	/// <summary>
	/// Groups a setup point, orientation, instrument height and a measurement container.
	/// ComputeOrientation and ComputeTargetPoints take no arguments, so they work on whatever state
	/// these properties and the container hold at the moment of the call.
	/// </summary>
	[Guid("AC4B592C-6FCE-4C9C-A97A-F603671303A8")]
	public class ITPSSetup: ComObject<ITPSSetup>
	{
		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_putref_Point(IntPtr ipI, IntPtr ipSetupPoint);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_get_Point(IntPtr ipI, out IntPtr ipSetupPoint);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_put_Orientation(IntPtr ipI, double dOrientation);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_get_Orientation(IntPtr ipI, out double dOrientation);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_put_InstrumentHeight(IntPtr ipI, double dInstrumentHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_get_InstrumentHeight(IntPtr ipI, out double dInstrumentHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_get_Measurements(IntPtr ipI, out IntPtr ipMeasurements);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_ComputeOrientation(IntPtr ipI);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_ComputeTargetPoints(IntPtr ipI);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetup_ComputeTargetPoint(IntPtr ipI, IntPtr ipMeasurement);


		/// <summary>
		/// Same null handling as the target point: null is sent as IntPtr.Zero.
		/// </summary>
		public ALRINOR.Renvirio.Geometry.IPoint Point
		{
			set { SetProperty<ALRINOR.Renvirio.Geometry.IPoint>(ITPSSetup_putref_Point, value==null? IntPtr.Zero: value.m_ip); }
			get { return GetProperty<ALRINOR.Renvirio.Geometry.IPoint>(ITPSSetup_get_Point); }
		}

		public double Orientation
		{
			get { return GetProperty (ITPSSetup_get_Orientation); }
			set { SetProperty  (ITPSSetup_put_Orientation, value); }
		}

		public double InstrumentHeight
		{
			get { return GetProperty (ITPSSetup_get_InstrumentHeight); }
			set { SetProperty  (ITPSSetup_put_InstrumentHeight, value); }
		}

		/// <summary>
		/// Get-only: the container is obtained from the setup, never assigned, so measurements are
		/// added to a setup through the returned container's Add.
		/// </summary>
		public IMeasurementContainer Measurements
		{
			get { return GetProperty<IMeasurementContainer>(ITPSSetup_get_Measurements); }
		}

		/// <summary>
		/// Nothing is validated beforehand; any missing input is reported only by a negative
		/// HRESULT, turned into COMException.
		/// </summary>
		public void ComputeOrientation()
		{
			int hr = ITPSSetup_ComputeOrientation(m_ip);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public void ComputeTargetPoints()
		{
			int hr = ITPSSetup_ComputeTargetPoints(m_ip);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// Takes an ITPSMeasurement, not an IMeasurement; an item from Measurements.Get converts
		/// implicitly via QueryInterface. A null argument is sent as IntPtr.Zero.
		/// </summary>
		public void ComputeTargetPoint(ITPSMeasurement Measurement)
		{
			int hr = ITPSSetup_ComputeTargetPoint(m_ip, Measurement==null? IntPtr.Zero: Measurement.m_ip);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// Lets an offsets wrapper be used where a setup is expected, by querying the same native
		/// object.
		/// </summary>
		public static implicit operator ITPSSetup (ITPSSetupOffsets i)
		{
			return (i != null)? i.QueryInterface<ITPSSetup> (): null;
		}
	}

	/// <summary>
	/// X, Y and Z offsets of a setup, reached by converting an ITPSSetup. It does not derive from
	/// ITPSSetup, so its properties and the setup's are never reached through one wrapper object.
	/// </summary>
	[Guid("7936E26D-F6C3-4A17-9949-B1D5BEF38D98")]
	public class ITPSSetupOffsets: ComObject<ITPSSetupOffsets>
	{
		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_put_OffsetX(IntPtr ipI, double dOffsetX);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_get_OffsetX(IntPtr ipI, out double dOffsetX);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_put_OffsetY(IntPtr ipI, double dOffsetY);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_get_OffsetY(IntPtr ipI, out double dOffsetY);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_put_OffsetZ(IntPtr ipI, double dOffsetZ);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_get_OffsetZ(IntPtr ipI, out double dOffsetZ);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_SetOffsets(IntPtr ipI, double dOffsetX, double dOffsetY, double dOffsetZ);

		[DllImport("SurveyComputations")]
		private static extern int ITPSSetupOffsets_GetOffsets(IntPtr ipI, out double dOffsetX, out double dOffsetY, out double dOffsetZ);


		public double OffsetX
		{
			get { return GetProperty (ITPSSetupOffsets_get_OffsetX); }
			set { SetProperty  (ITPSSetupOffsets_put_OffsetX, value); }
		}

		public double OffsetY
		{
			get { return GetProperty (ITPSSetupOffsets_get_OffsetY); }
			set { SetProperty  (ITPSSetupOffsets_put_OffsetY, value); }
		}

		public double OffsetZ
		{
			get { return GetProperty (ITPSSetupOffsets_get_OffsetZ); }
			set { SetProperty  (ITPSSetupOffsets_put_OffsetZ, value); }
		}

		/// <summary>
		/// Writes all three offsets in one native call instead of three property puts.
		/// </summary>
		public void SetOffsets(double dOffsetX, double dOffsetY, double dOffsetZ)
		{
			int hr = ITPSSetupOffsets_SetOffsets(m_ip, dOffsetX, dOffsetY, dOffsetZ);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public void GetOffsets(out double dOffsetX, out double dOffsetY, out double dOffsetZ)
		{
			int hr = ITPSSetupOffsets_GetOffsets(m_ip, out dOffsetX, out dOffsetY, out dOffsetZ);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public static implicit operator ITPSSetupOffsets (ITPSSetup i)
		{
			return (i != null)? i.QueryInterface<ITPSSetupOffsets> (): null;
		}
	}

	/// <summary>
	/// Derives from _IMeasurement, so Target and Active sit alongside Hz, V, Distance and Usage on
	/// the same wrapper.
	/// </summary>
	[Guid("8F8D13A6-3112-4FCD-BAAA-D709333240DF")]
	public class ITPSMeasurement: _IMeasurement
	{
		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_put_Hz(IntPtr ipI, double dHz);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_get_Hz(IntPtr ipI, out double dHz);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_put_V(IntPtr ipI, double dV);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_get_V(IntPtr ipI, out double dV);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_put_Distance(IntPtr ipI, double dDistance);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_get_Distance(IntPtr ipI, out double dDistance);

		/// <summary>
		/// The usage enum crosses the boundary as a plain int; the wrapper casts in both
		/// directions, so a native value with no named member comes back as an unnamed enum value
		/// instead of failing.
		/// </summary>
		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_put_Usage(IntPtr ipI, int eUsage);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurements_get_Usage(IntPtr ipI, out int eUsage);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_SetObservations(IntPtr ipI, double dHz, double dV, double dDistance, int eUsage);

		/// <summary>
		/// Unlike SetObservations, this export also returns the Active flag from _IMeasurement, so
		/// one call reads every observation field.
		/// </summary>
		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurement_GetObservations(IntPtr ipI, out double dHz, out double dV, out double dDistance, out int eUsage, out bool bActive);


		public double Hz
		{
			get { return GetProperty (ITPSMeasurement_get_Hz); }
			set { SetProperty  (ITPSMeasurement_put_Hz, value); }
		}

		public double V
		{
			get { return GetProperty (ITPSMeasurement_get_V); }
			set { SetProperty  (ITPSMeasurement_put_V, value); }
		}

		public double Distance
		{
			get { return GetProperty (ITPSMeasurement_get_Distance); }
			set { SetProperty  (ITPSMeasurement_put_Distance, value); }
		}

		/// <summary>
		/// Converts between the enum and the int the imports declare; no range check is applied to
		/// the value.
		/// </summary>
		public alrinorTPSObservationUsageType Usage
		{
			get { return (alrinorTPSObservationUsageType)(GetProperty (ITPSMeasurements_get_Usage)); }
			set { SetProperty  (ITPSMeasurement_put_Usage, (int)value); }
		}

		/// <summary>
		/// Hz, V, Distance and Usage are set together; Active is not part of this call and is
		/// changed through the Active property.
		/// </summary>
		public void SetObservations(double dHz, double dV, double dDistance, alrinorTPSObservationUsageType eUsage)
		{
			int hr = ITPSMeasurement_SetObservations(m_ip, dHz, dV, dDistance, (int)eUsage);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		/// <summary>
		/// Usage is received into a local int because the import declares it as int; the enum cast
		/// happens only after the HRESULT check succeeds.
		/// </summary>
		public void GetObservations(out double dHz, out double dV, out double dDistance, out alrinorTPSObservationUsageType eUsage, out bool bActive)
		{
			int hr, Usage;
			hr = ITPSMeasurement_GetObservations(m_ip, out dHz, out dV, out dDistance, out Usage, out bActive);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
			eUsage = (alrinorTPSObservationUsageType)Usage;
		}

		/// <summary>
		/// Null stays null; otherwise the native object is queried, which is how a measurement
		/// taken from IMeasurementContainer.Get reaches Hz, V and Distance.
		/// </summary>
		public static implicit operator ITPSMeasurement (IMeasurement i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurement> (): null;
		}

		public static implicit operator ITPSMeasurement (ITPSMeasurementOffsets i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurement> (): null;
		}

		public static implicit operator ITPSMeasurement (ITPSMeasurementResiduals i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurement> (): null;
		}
	}

	/// <summary>
	/// Left, along and height offsets of a measurement. It does not derive from _IMeasurement, so
	/// Target and Active are reached by converting to IMeasurement or ITPSMeasurement.
	/// </summary>
	[Guid("057F009F-798C-4FA6-946A-2445EC46A243")]
	public class ITPSMeasurementOffsets: ComObject<ITPSMeasurementOffsets>
	{
		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_put_OffsetLeft(IntPtr ipI, double dOffsetLeft);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_get_OffsetLeft(IntPtr ipI, out double dOffsetLeft);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_put_OffsetAlong(IntPtr ipI, double dOffsetAlong);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_get_OffsetAlong(IntPtr ipI, out double dOffsetAlong);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_put_OffsetHeight(IntPtr ipI, double dOffsetHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_get_OffsetHeight(IntPtr ipI, out double dOffsetHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_SetOffsets(IntPtr ipI, double dLeft, double dAlong, double dHeight);

		[DllImport("SurveyComputations")]
		private static extern int ITPSMeasurementOffsets_GetOffsets(IntPtr ipI, out double dLeft, out double dAlong, out double dHeight);


		public double OffsetLeft
		{
			get { return GetProperty (ITPSMeasurementOffsets_get_OffsetLeft); }
			set { SetProperty  (ITPSMeasurementOffsets_put_OffsetLeft, value); }
		}

		public double OffsetAlong
		{
			get { return GetProperty (ITPSMeasurementOffsets_get_OffsetAlong); }
			set { SetProperty  (ITPSMeasurementOffsets_put_OffsetAlong, value); }
		}

		public double OffsetHeight
		{
			get { return GetProperty (ITPSMeasurementOffsets_get_OffsetHeight); }
			set { SetProperty  (ITPSMeasurementOffsets_put_OffsetHeight, value); }
		}

		/// <summary>
		/// Parameter order is left, along, height, the same order GetOffsets returns them in.
		/// </summary>
		public void SetOffsets(double dLeft, double dAlong, double dHeight)
		{
			int hr = ITPSMeasurementOffsets_SetOffsets(m_ip, dLeft, dAlong, dHeight);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public void GetOffsets(out double dLeft, out double dAlong, out double dHeight)
		{
			int hr = ITPSMeasurementOffsets_GetOffsets(m_ip, out dLeft, out dAlong, out dHeight);
			if (hr < 0)
			{
				throw new COMException ("Failed to call method.", hr);
			}
		}

		public static implicit operator ITPSMeasurementOffsets (IMeasurement i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurementOffsets> (): null;
		}

		public static implicit operator ITPSMeasurementOffsets (ITPSMeasurement i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurementOffsets> (): null;
		}

		public static implicit operator ITPSMeasurementOffsets (ITPSMeasurementResiduals i)
		{
			return (i != null)? i.QueryInterface<ITPSMeasurementOffsets> (): null;
		}
	}
}
#pragma warning restore 1591
