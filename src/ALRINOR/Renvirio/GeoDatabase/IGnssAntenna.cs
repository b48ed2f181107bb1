using System;
using System.Runtime.InteropServices;
namespace ALRINOR.Renvirio.GeoDatabase
{
	[Guid("E8C01A04-1807-4817-85F7-EE8E9E43A899")]
	public class IGnssAntenna : ComObject<IGnssAntenna>
	{
		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Id")]
		private static extern int IGnssAntenna_put_Id(IntPtr ipI, int nId);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Id")]
		private static extern int IGnssAntenna_get_Id(IntPtr ipI, out int nId);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Name")]
		private static extern int IGnssAntenna_put_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Name")]
		private static extern int IGnssAntenna_get_Name(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strName);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Model")]
		private static extern int IGnssAntenna_put_Model(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strModel);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Model")]
		private static extern int IGnssAntenna_get_Model(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strModel);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Type")]
		private static extern int IGnssAntenna_put_Type(IntPtr ipI, int nType);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Type")]
		private static extern int IGnssAntenna_get_Type(IntPtr ipI, out int nType);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Description")]
		private static extern int IGnssAntenna_put_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strDescription);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Description")]
		private static extern int IGnssAntenna_get_Description(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strDescription);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_Manufacturer")]
		private static extern int IGnssAntenna_put_Manufacturer(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strManufacturer);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_Manufacturer")]
		private static extern int IGnssAntenna_get_Manufacturer(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strManufacturer);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_SerialNo")]
		private static extern int IGnssAntenna_put_SerialNo(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strSerialNo);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_SerialNo")]
		private static extern int IGnssAntenna_get_SerialNo(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strSerialNo);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_SerialNoBoard")]
		private static extern int IGnssAntenna_put_SerialNoBoard(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strSerialNo);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_SerialNoBoard")]
		private static extern int IGnssAntenna_get_SerialNoBoard(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strSerialNo);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_EngineVersion")]
		private static extern int IGnssAntenna_put_EngineVersion(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strEngineVersion);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_EngineVersion")]
		private static extern int IGnssAntenna_get_EngineVersion(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strEngineVersion);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_put_FirmwareVersion")]
		private static extern int IGnssAntenna_put_FirmwareVersion(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strFirmwareVersion);

		[DllImport("DataSources", EntryPoint = "IGnssAntenna_get_FirmwareVersion")]
		private static extern int IGnssAntenna_get_FirmwareVersion(IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] out string strFirmwareVersion);

		/// <summary>
		/// Get or sets Id.
		/// </summary>
		/// <remarks>
		///<para>Antenna Id (this is NOT GUID). Attention: this doesn't match the (hex) id in the antenna files.</para>
		///</remarks>
		/// <returns>found antenna ID</returns>
		/// <param name="value">integer</param>
		public int Id
		{
			set
			{
				SetProperty(IGnssAntenna_put_Id, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Id);
			}
		}

		/// <summary>
		/// Get or sets Name.
		/// </summary>
		/// <remarks>
		///<para>Antenna Name.</para>
		///</remarks>
		/// <returns>found antenna name</returns>
		/// <param name="value">string</param>
		public string Name
		{
			set
			{
				SetProperty(IGnssAntenna_put_Name, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Name);
			}
		}

		/// <summary>
		/// Get or sets Model.
		/// </summary>
		/// <remarks>
		///<para>Antenna Model.</para>
		///</remarks>
		/// <returns>found model</returns>
		/// <param name="value">string</param>
		public string Model
		{
			set
			{
				SetProperty(IGnssAntenna_put_Model, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Model);
			}
		}

		/// <summary>
		/// Get or sets Type.
		/// </summary>
		/// <remarks>
		///<para>Antenna Type (integer, see geonet.def).</para>
		///</remarks>
		/// <returns>found type</returns>
		/// <param name="value">integer</param>
		public int Type
		{
			set
			{
				SetProperty(IGnssAntenna_put_Type, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Type);
			}
		}

		/// <summary>
		/// Get or sets Description.
		/// </summary>
		/// <remarks>
		///<para>Antenna Description.</para>
		///</remarks>
		/// <returns>found description</returns>
		/// <param name="value">string</param>
		public string Description
		{
			set
			{
				SetProperty(IGnssAntenna_put_Description, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Description);
			}
		}

		/// <summary>
		/// Get or sets Manufacturer.
		/// </summary>
		/// <remarks>
		///<para>Antenna Manufacturer.</para>
		///</remarks>
		/// <returns>found manufacturer</returns>
		/// <param name="value">string</param>
		public string Manufacturer
		{
			set
			{
				SetProperty(IGnssAntenna_put_Manufacturer, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_Manufacturer);
			}
		}

		/// <summary>
		/// Get or sets SerialNo.
		/// </summary>
		/// <remarks>
		///<para>Antenna Serial No. Hex format.</para>
		///</remarks>
		/// <returns>found antenna serial no</returns>
		/// <param name="value">string</param>
		public string SerialNo
		{
			set
			{
				SetProperty(IGnssAntenna_put_SerialNo, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_SerialNo);
			}
		}

		/// <summary>
		/// Get or sets SerialNoBoard.
		/// </summary>
		/// <remarks>
		///<para>Serial no board (hex)</para>
		///</remarks>
		/// <returns>serial no</returns>
		/// <param name="value">string</param>
		public string SerialNoBoard
		{
			set
			{
				SetProperty(IGnssAntenna_put_SerialNoBoard, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_SerialNoBoard);
			}
		}

		/// <summary>
		/// Get or sets EngineVersion.
		/// </summary>
		/// <remarks>
		///<para>DO NOT USE! Engine version (hex)</para>
		///</remarks>
		/// <returns>found engine version</returns>
		/// <param name="value">string</param>
		public string EngineVersion
		{
			set
			{
				SetProperty(IGnssAntenna_put_EngineVersion, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_EngineVersion);
			}
		}

		/// <summary>
		/// Get or sets FirmwareVersion.
		/// </summary>
		/// <remarks>
		///<para>DO NOT USE! Antenna firmware version (hex)</para>
		///</remarks>
		/// <returns>found firmware version</returns>
		/// <param name="value">string</param>
		public string FirmwareVersion
		{
			set
			{
				SetProperty(IGnssAntenna_put_FirmwareVersion, value);
			}
			get
			{
				return GetProperty(IGnssAntenna_get_FirmwareVersion);
			}
		}
	}
}
