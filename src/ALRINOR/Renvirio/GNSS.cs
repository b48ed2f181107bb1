/*
 * Groups survey device driver identifiers by device family and gives each one twice: as a string
 * constant, usable where a compile-time value is needed, and as a Guid parsed from the same text
 * when the type is first initialised. The two lists in each group must be kept in step by hand.
 */
using System;
namespace ALRINOR.Renvirio
{
	internal class AlrinorSurveyDeviceDriverIDs
	{
		internal class GNSS
		{
			/// <summary>
			/// Each string is the exact text that the Guid field of the same name parses below.
			/// </summary>
			public const string c_strGG02 = "{BB787B29-838A-448A-A096-79EB1B45866F}";
			public const string c_strGG03 = "{852B3FBC-6877-4EAE-90C1-6A36485F8833}";
			public const string c_strGG04 = "{00CE65BD-9F0F-425D-860E-D9880B09C5C4}";
			public const string c_strGS18 = "{D87528C6-A2B5-4517-B544-E70F65A8C6C9}";
			public const string c_strGS07 = "{2F787F5A-D7CF-4355-B1E4-1D0F7B6D196F}";
			public const string c_strICG30 = "{43C3DE62-7855-4161-B192-D6C5AC1D66CD}";
			public const string c_strGS0506 = "{9CFE3188-C33A-412C-A6B7-2EA0F988A681}";
			public const string c_strCS25 = "{A895065E-0014-4412-8FAD-26C5C0A52475}";
			public const string c_strSirfStar = "{4676845E-FBD5-4A92-B3AF-11167AD39AAF}";
			public const string c_strRenvirio20 = "{312AE086-A5F0-40A2-BAD7-5F857C96780B}";
			public const string c_strFLX100 = "{FEF0CA6C-33C3-4E5D-8793-B340D9D7D7E4}";
			public const string c_strOtherAntenna = "{712BFEA8-9B5A-496E-8CC2-FC1589A796A0}";
			public const string c_strGeneralAntenna = "{376588EE-C226-4826-87BC-1599545566F0}";
			public const string c_strGeneralNMEAAntenna = "{7BDBB859-9DE9-48A4-9CAB-5C064B8943E2}";

			/// <summary>
			/// Guid parsing ignores letter case and braces, so these equal the string constants in
			/// value but not in text form.
			/// </summary>
			public static Guid GG02   = new Guid("{BB787B29-838A-448A-A096-79EB1B45866F}");
			public static Guid GG03   = new Guid("{852B3FBC-6877-4EAE-90C1-6A36485F8833}");
			public static Guid GG04   = new Guid("{00CE65BD-9F0F-425D-860E-D9880B09C5C4}");
			public static Guid GS18   = new Guid("{D87528C6-A2B5-4517-B544-E70F65A8C6C9}");
			public static Guid GS07   = new Guid("{2F787F5A-D7CF-4355-B1E4-1D0F7B6D196F}");
			public static Guid ICG30  = new Guid("{43C3DE62-7855-4161-B192-D6C5AC1D66CD}");
			public static Guid GS0506 = new Guid("{9CFE3188-C33A-412C-A6B7-2EA0F988A681}");
			public static Guid CS25   = new Guid("{A895065E-0014-4412-8FAD-26C5C0A52475}");
			public static Guid SirfStar = new Guid("{4676845E-FBD5-4A92-B3AF-11167AD39AAF}");
			public static Guid Renvirio20 = new Guid("{312AE086-A5F0-40A2-BAD7-5F857C96780B}");
			public static Guid FLX100 = new Guid("{FEF0CA6C-33C3-4E5D-8793-B340D9D7D7E4}");
			public static Guid OtherAntenna = new Guid("{712BFEA8-9B5A-496E-8CC2-FC1589A796A0}");
			public static Guid GeneralAntenna = new Guid("{376588EE-C226-4826-87BC-1599545566F0}");
			public static Guid GeneralNMEAAntenna = new Guid("{7BDBB859-9DE9-48A4-9CAB-5C064B8943E2}");
		}

		internal class Disto
		{
			/// <summary>
			/// This string uses lowercase hex in its fourth group. It still parses to the same
			/// Guid, but it would not match an uppercase form in a text comparison.
			/// </summary>
			public const string c_strS910 = "{F35055C9-968C-4d57-85D9-1D81868CB5C6}";

			public static Guid S910 = new Guid("{F35055C9-968C-4d57-85D9-1D81868CB5C6}");
		}
	}
}
