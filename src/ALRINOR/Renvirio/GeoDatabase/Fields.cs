/*
 * Managed wrappers around objects created by the native DataSources library, covering fields,
 * automatic fields, attribute domains, spatial query filters and GNSS data, plus the enums and
 * event interfaces those objects use. Every wrapper class follows one pattern: a private P/Invoke
 * declaration of a factory export named after the class, and a constructor that wraps that export
 * in a ComObject delegate and passes it to the inherited CreateInstance. The native object is
 * requested during construction, before the caller receives the instance. Every enum carries a
 * Guid attribute, and three are marked Flags so their members can be combined bitwise.
 */
namespace ALRINOR.Renvirio.GeoDatabase
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid attribute fixes this type's identity as seen through COM interop, so changing it
	/// changes how the type is identified there.
	/// </summary>
	[Guid("DF16AE35-6A1D-4538-AA35-425D743C5E03")]
	public class AutoDateFieldClass : IAutoDateField
	{
		/// <summary>
		/// Bound by entry-point name in the library named by DllImportConstants.dllFileName; the
		/// export returns an int and writes the created interface pointer into ipInterface.
		/// </summary>
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int AutoDateFieldClass_CreateInstance(out IntPtr ipInterface);

		/// <summary>
		/// The constructor's only step is creating the native object, so any failure in
		/// CreateInstance surfaces from construction.
		/// </summary>
		public AutoDateFieldClass()
		{
			// The type argument is this wrapper class, while the delegate type comes from
			// ComObject<IAutoField>; the other auto-field classes below use that same delegate
			// type and differ only in the export they pass.
			base.CreateInstance<AutoDateFieldClass>(new ComObject<IAutoField>.dlgCoCreateInstance(AutoDateFieldClass_CreateInstance));
		}
	} 

	[Guid("AD04D1BF-2CF9-45F2-87F5-A1B3A359A041")]
	public class AutoNumberFieldClass : IAutoNumberField
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int AutoNumberFieldClass_CreateInstance(out IntPtr ipInterface);

		public AutoNumberFieldClass()
		{
			// Same creation path as AutoDateFieldClass, using this class's own factory export.
			base.CreateInstance<AutoNumberFieldClass>(new ComObject<IAutoField>.dlgCoCreateInstance(AutoNumberFieldClass_CreateInstance));
		}
	} 

	[Guid("181A670D-46A0-4036-98AD-BD6ED0341FE1")]
	public class AutoOffsetFieldClass : IAutoOffsetField
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int AutoOffsetFieldClass_CreateInstance(out IntPtr ipInterface);

		public AutoOffsetFieldClass()
		{
			// Same delegate type as the other auto-field wrappers; only the export differs.
			base.CreateInstance<AutoOffsetFieldClass>(new ComObject<IAutoField>.dlgCoCreateInstance(AutoOffsetFieldClass_CreateInstance));
		}
	} 
	
	[Guid("17DB3AD5-2ABE-4F64-8DA2-AE716C142322")]
	public class AutoGnssMetadataFieldClass : IAutoGnssMetadataField
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int AutoGnssMetadataFieldClass_CreateInstance(out IntPtr ipInterface);

		public AutoGnssMetadataFieldClass()
		{
			// Uses the shared ComObject<IAutoField> delegate type, not one named after
			// IAutoGnssMetadataField.
			base.CreateInstance<AutoGnssMetadataFieldClass>(new ComObject<IAutoField>.dlgCoCreateInstance(AutoGnssMetadataFieldClass_CreateInstance));
		}
	} 
	
	[Guid("8B2D3D4E-4A81-42BB-BB03-A502BD9A63EF")]
	public class AutoCoordinateFieldClass : IAutoCoordinateField
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int AutoCoordinateFieldClass_CreateInstance(out IntPtr ipInterface);

		public AutoCoordinateFieldClass()
		{
			// Like the other auto-field wrappers, passes its own export through the shared
			// IAutoField delegate type.
			base.CreateInstance<AutoCoordinateFieldClass>(new ComObject<IAutoField>.dlgCoCreateInstance(AutoCoordinateFieldClass_CreateInstance));
		}
	} 

	[Guid("1F2F48D2-1368-4718-97E3-847E13EB68DC")]
	public class FieldsClass : IFields
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int FieldsClass_CreateInstance(out IntPtr ipInterface);

		public FieldsClass()
		{
			// Unlike the auto-field classes, the delegate type here matches the class's own
			// interface, IFields.
			base.CreateInstance<FieldsClass>(new ComObject<IFields>.dlgCoCreateInstance(FieldsClass_CreateInstance));
		}
	} 

	[Guid("D1CEC09F-1747-4D46-A7C6-BA2E89FD1D6E")]
	public class ListDomainClass : IListDomain
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int ListDomainClass_CreateInstance(out IntPtr ipInterface);

		public ListDomainClass()
		{
			// The domain wrappers from here on each use the delegate type of their own domain
			// interface.
			base.CreateInstance<ListDomainClass>(new ComObject<IListDomain>.dlgCoCreateInstance(ListDomainClass_CreateInstance));
		}
	} 

	[Guid("8B2128FB-F737-46CB-93BC-5F4D203542F9")]
	public class SymbolDomainClass : ISymbolDomain
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int SymbolDomainClass_CreateInstance(out IntPtr ipInterface);

		public SymbolDomainClass()
		{
			// Creates the native symbol domain through its own export and the ISymbolDomain
			// delegate type.
			base.CreateInstance<SymbolDomainClass>(new ComObject<ISymbolDomain>.dlgCoCreateInstance(SymbolDomainClass_CreateInstance));
		}
	} 

	[Guid("10A7D92A-C0EE-443E-A62D-A0FB24A6A0C5")]
	public class NumericDomainClass : INumericDomain
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int NumericDomainClass_CreateInstance(out IntPtr ipInterface);

		public NumericDomainClass()
		{
			// Creates the native numeric domain through its own export and the INumericDomain
			// delegate type.
			base.CreateInstance<NumericDomainClass>(new ComObject<INumericDomain>.dlgCoCreateInstance(NumericDomainClass_CreateInstance));
		}
	} 

	[Guid("9D7D9472-13E6-4E90-A70F-532DC3F037C3")]
	public class DateTimeDomainClass : IDateTimeDomain
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int DateTimeDomainClass_CreateInstance(out IntPtr ipInterface);

		public DateTimeDomainClass()
		{
			// Creates the native date-time domain; which of date, time or both it covers is
			// described by alrinorDateDomainType below.
			base.CreateInstance<DateTimeDomainClass>(new ComObject<IDateTimeDomain>.dlgCoCreateInstance(DateTimeDomainClass_CreateInstance));
		}
	} 

	[Guid("668432B1-2A12-4552-ACED-9B664E59EDE4")]
	public class ContentDomainClass : IContentDomain
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int ContentDomainClass_CreateInstance(out IntPtr ipInterface);

		public ContentDomainClass()
		{
			// Creates the native content domain; the content kinds it accepts are described by the
			// flags in alrinorContentDomainType below.
			base.CreateInstance<ContentDomainClass>(new ComObject<IContentDomain>.dlgCoCreateInstance(ContentDomainClass_CreateInstance));
		}
	} 

	// -----------------------------------------------------------------------

	/// <summary>
	/// IObjectClassEvents
	/// </summary>
	public interface IObjectClassEvents
	{
		/// <summary>
		/// Each event uses a handler delegate type nested in ObjectClassEvents; created, changed
		/// and deleted each appear in a singular and a plural form.
		/// </summary>
		event ObjectClassEvents.OnObjectCreatedEventHandler OnObjectCreated;
		event ObjectClassEvents.OnObjectChangedEventHandler OnObjectChanged;
		event ObjectClassEvents.OnObjectDeletedEventHandler OnObjectDeleted;
		event ObjectClassEvents.OnObjectsCreatedEventHandler OnObjectsCreated;
		event ObjectClassEvents.OnObjectsChangedEventHandler OnObjectsChanged;
		event ObjectClassEvents.OnObjectsDeletedEventHandler OnObjectsDeleted;
	}

	/// <summary>
	/// IObjectAttachmentEvents
	/// </summary>
	public interface IObjectAttachmentEvents
	{
		/// <summary>
		/// Handler delegate types are nested in ObjectAttachmentEvents, one per event.
		/// </summary>
		event ObjectAttachmentEvents.OnAttachmentCreatedEventHandler OnAttachmentCreated;
		event ObjectAttachmentEvents.OnAttachmentChangedEventHandler OnAttachmentChanged;
		event ObjectAttachmentEvents.OnAttachmentDeletedEventHandler OnAttachmentDeleted;
	}

	/// <summary>
	/// alrinorObjectSyncState
	/// </summary>
	[Guid("789967D1-DA6C-463C-B435-17277C878E0C")]
	public enum alrinorObjectSyncState
	{
		/// <summary>
		/// Unknown is 0, so an unset value of this type reads as Unknown.
		/// </summary>
		Unknown = 0,
		New = 1,
		Deleted = 2,
		Modified = 3,
		Synchronized = 4,
		Synchronizing = 5
	}

	/// <summary>
	/// alrinorEditCursorType
	/// </summary>
	[Guid("3A46D8A7-4321-40E3-99AA-FC04DB00CCE2")]
	public enum alrinorEditCursorType
	{
		/// <summary>
		/// Unknown is 0 and is the default; the other three name the kind of edit cursor.
		/// </summary>
		alrinorCursorTypeUnknown = 0,
		alrinorCursorTypeInsert = 1,
		alrinorCursorTypeUpdate = 2,
		alrinorCursorTypeDelete = 3
	}

	/// <summary>
	/// alrinorContentDomainType
	/// </summary>
	[Guid("B7765961-CB25-46D4-ADF7-5577A7396A8F"), Flags]
	public enum alrinorContentDomainType
	{
		/// <summary>
		/// Url is 0 in a Flags enum, so it is the value when no media bit is set; HasFlag with Url
		/// returns true for every value. Image|Document, for example, is 0x0009.
		/// </summary>
		alrinorContentTypeUrl = 0,
		alrinorContentTypeImage = 0x0001,
		alrinorContentTypeVideo = 0x0002,
		alrinorContentTypeAudio = 0x0004,
		alrinorContentTypeDocument = 0x0008
	}

	/// <summary>
	/// alrinorDateDomainType
	/// </summary>
	[Guid("D21C7569-B980-4AF6-8AD8-BAD1EC85363C")]
	public enum alrinorDateDomainType
	{
		/// <summary>
		/// Zero is the date-only domain, so an unset value of this type reads as a date domain.
		/// </summary>
		alrinorDateDomain = 0,
		alrinorTimeDomain = 1,
		alrinorDateTimeDomain = 2
	}

	/// <summary>
	/// alrinorDomainType
	/// </summary>
	[Guid("52AD94DB-5494-42A2-8C1B-E7212006CFC1")]
	public enum alrinorDomainType
	{
		/// <summary>
		/// One member per domain wrapper class above; Symbol comes last at 4 even though
		/// SymbolDomainClass is declared second.
		/// </summary>
		alrinorDomainTypeList = 0,
		alrinorDomainTypeNumeric = 1,
		alrinorDomainTypeDateTime = 2,
		alrinorDomainTypeContent = 3,
		alrinorDomainTypeSymbol = 4
	}

	/// <summary>
	/// alrinorFieldType
	/// </summary>
	[Guid("2C6D4A98-E757-43EE-8FFF-C39D2C60F250")]
	public enum alrinorFieldType
	{
		/// <summary>
		/// Several later members alias these values, so a switch cannot list both names of one
		/// value: the compiler rejects the duplicate case label.
		/// </summary>
		alrinorFieldTypeShort = 0,
		alrinorFieldTypeInteger = 1,
		alrinorFieldTypeLong = 2,
		alrinorFieldTypeFloat = 3,
		alrinorFieldTypeDouble = 4,
		alrinorFieldTypeString = 5,
		alrinorFieldTypeDate = 6,
		alrinorFieldTypeBlob = 7,
		alrinorFieldTypeObject = 8,
		/// <summary>
		/// Unknown sits at 99, apart from the run; Boolean, Time and DateTime continue at 9, 10 and
		/// 11.
		/// </summary>
		alrinorFieldTypeUnknown = 99,
		alrinorFieldTypeSmallInt = alrinorFieldTypeShort,
		alrinorFieldTypeSingle = alrinorFieldTypeFloat,
		alrinorFieldTypeBoolean = 9,
		alrinorFieldTypeTime = 10,
		alrinorFieldTypeDateTime = 11,
		/// <summary>
		/// INT16 through DateTime are extra names for values above, such as INT64 = Long = 2 and
		/// DateTime = Date = 6, not the separate DateTime member at 11.
		/// </summary>
		INT16 = alrinorFieldTypeShort,
		INT32 = alrinorFieldTypeInteger,
		INT64 = alrinorFieldTypeLong,
		FLOAT = alrinorFieldTypeFloat,
		REAL64 = alrinorFieldTypeDouble,
		TEXT = alrinorFieldTypeString,
		DateTime = alrinorFieldTypeDate
	}

	/// <summary>
	/// alrinorListDomainType
	/// </summary>
	[Guid("70253E6A-2684-4763-921C-CCB996599987")]
	public enum alrinorListDomainType
	{
		alrinorListDomainSingleSelect = 0,
		alrinorListDomainMultiSelect = 1		
	}

	/// <summary>
	/// alrinorTextAlignmentType
	/// </summary>
	[Guid("998E77FA-5102-4AAD-9C56-6EA1A2578816")]
	public enum alrinorTextAlignmentType
	{
		alrinorTextAlignmentTopLeft = 0,
		alrinorTextAlignmentTopCenter = 1,
		alrinorTextAlignmentTopRight = 2,
		alrinorTextAlignmentMiddleLeft = 3,
		alrinorTextAlignmentMiddleCenter = 4,
		alrinorTextAlignmentMiddleRight = 5,
		alrinorTextAlignmentBottomLeft = 6,
		alrinorTextAlignmentBottomCenter = 7,
		alrinorTextAlignmentBottomRight = 8
	}

	/// <summary>
	/// alrinorObjectEditRestrictionType
	/// </summary>
	[Guid("3E07E1EC-6C2B-4D29-A312-E6F7720535E2"), Flags]
	public enum alrinorObjectEditRestrictionType
	{
		/// <summary>
		/// Flags without a zero member: the default 0 has no name and means no edit rights listed.
		/// Attributes|Geometry is 0x6.
		/// </summary>
		alrinorEditOwnedObjects = 0x00000001,
		alrinorEditObjectAttributes = 0x00000002,
		alrinorEditObjectGeometry = 0x00000004
	}

	/// <summary>
	/// alrinorObjectModificationEvent
	/// </summary>
	[Guid("0F731A53-FBD6-4B91-AD55-EA4916344A2C")]
	public enum alrinorObjectModificationEvent
	{
		/// <summary>
		/// No explicit values, so the members take 0, 1, 2 and 3 in declaration order; reordering
		/// them changes their numbers.
		/// </summary>
		alrinorOnObjectCreated,
		alrinorOnObjectChanged,
		alrinorOnGeometryChanged,
		alrinorOnAttributesChanged
	}

	/// <summary>
	/// alrinorObjectModificationReason
	/// </summary>
	[Guid("6A24AB93-DD91-4B2B-AD3C-07C9B823753B")]
	public enum alrinorObjectModificationReason
	{
		/// <summary>
		/// Values are powers of two but the enum lacks Flags, so a combination such as 3 is still a
		/// valid value, yet ToString prints it as a number.
		/// </summary>
		alrinorGeometryChanged = 1,
		alrinorAttributesChanged = 2,
		alrinorObjectClassChanged = 4
	}

	/// <summary>
	/// alrinorAutoFieldType
	/// </summary>
	[Guid("3E74DD60-9E0A-4F1D-9DCE-B577E435ED61")]
	public enum alrinorAutoFieldType
	{
		/// <summary>
		/// Values run 0 to 8 without gaps; Accuracy is 0 and therefore the default.
		/// </summary>
		alrinorAutoFieldAccuracy = 0,
		alrinorAutoFieldShapeLength = 1,
		alrinorAutoFieldShapeArea = 2,
		alrinorAutoFieldDate = 3,
		alrinorAutoFieldAutoNumber = 4,
		alrinorAutoFieldOffset = 5,
		alrinorAutoFieldEditor = 6,
		alrinorAutoFieldGnssMetadata = 7,
		alrinorAutoFieldCoordinate = 8
	}

	/// <summary>
	/// alrinorAutoEditorFieldType
	/// </summary>
	[Guid("E577A762-D2E6-439E-BB89-0F8AAE1D305C")]
	public enum alrinorAutoEditorFieldType
	{
		/// <summary>
		/// Starts at 1, so the default value 0 has no name.
		/// </summary>
		alrinorCreator = 1,
		alrinorEditor = 2
	}

	/// <summary>
	/// alrinorAutoOffsetFieldType
	/// </summary>
	[Guid("669DB9CF-95C8-438E-8653-699CBE31A491")]
	public enum alrinorAutoOffsetFieldType
	{
		/// <summary>
		/// Starts at 1, leaving 0 unnamed, which is the value of any unset field of this type.
		/// </summary>
		alrinorAutoOffsetX = 1,
		alrinorAutoOffsetY = 2,
		alrinorAutoOffsetZ = 3
	}
	
	/// <summary>
	/// alrinorAutoCoordinateFieldType
	/// </summary>
	[Guid("21CE74AA-57D2-4307-A87F-8AE2328B53F1")]
	public enum alrinorAutoCoordinateFieldType
	{
		/// <summary>
		/// Starts at 1 with no zero member; the last member is System, not an axis value.
		/// </summary>
		alrinorAutoCoordinateEasting = 1,
		alrinorAutoCoordinateNorthing = 2,
		alrinorAutoCoordinateOrthoHeight = 3,
		alrinorAutoCoordinateLongitude = 4,
		alrinorAutoCoordinateLatitude = 5,
		alrinorAutoCoordinateEllipsHeight = 6,
		alrinorAutoCoordinateSystem = 7
	}

	/// <summary>
	/// alrinorAutoGnssMetadataFieldType
	/// </summary>
	[Guid("561ADAE6-8EAD-43F6-AC7F-87DD572F032E")]
	public enum alrinorAutoGnssMetadataFieldType
	{
		/// <summary>
		/// Values 1 to 18 without gaps; 0 is unnamed and is the default.
		/// </summary>
		alrinorAutoGnssMetadataPDOP = 1,
		alrinorAutoGnssMetadataGDOP = 2,
		alrinorAutoGnssMetadataHDOP = 3,
		alrinorAutoGnssMetadataTDOP = 4,
		alrinorAutoGnssMetadataVDOP = 5,
		alrinorAutoGnssMetadataAntennaHeight = 6,
		alrinorAutoGnssMetadataNumSatellites = 7,
		alrinorAutoGnssMetadataRefStation = 8,
		alrinorAutoGnssMetadataDiffAge = 9,
		alrinorAutoGnssMetadataAntennaName = 10,
		alrinorAutoGnssMetadataNumPtsAveraged = 11,
		alrinorAutoGnssMetadataLatitude = 12,
		alrinorAutoGnssMetadataLongitude = 13,
		alrinorAutoGnssMetadataEllipsoidalHeight = 14,
		alrinorAutoGnssMetadataOrthoHeight = 15,
		alrinorAutoGnssMetadataFixType = 16,
		alrinorAutoGnssMetadataSolutionType = 17,
		alrinorAutoGnssMetadataSolutionTime = 18
	}

	/// <summary>
	/// alrinorSearchOrder
	/// </summary>
	[Guid("DF2AC7DF-9B8C-4A7A-9371-3727144B5DBD")]
	public enum alrinorSearchOrder
	{
		/// <summary>
		/// Spatial is 0 and therefore the default order.
		/// </summary>
		alrinorSearchOrderSpatial = 0,
		alrinorSearchOrderAttribute = 1
	}

	/// <summary>
	/// alrinorSpatialRelation
	/// </summary>
	[Guid("B33C3F3D-86C1-4655-9D61-DB00118041EE")]
	public enum alrinorSpatialRelation
	{
		/// <summary>
		/// Undefined is 0, so a filter that never sets a relation holds Undefined.
		/// </summary>
		alrinorSpatialRelUndefined = 0,
		alrinorSpatialRelIntersects = 1,
		alrinorSpatialRelEnvelopeIntersects = 2,
		alrinorSpatialRelIndexIntersects = 3,
		alrinorSpatialRelTouches = 4,
		alrinorSpatialRelOverlaps = 5,
		alrinorSpatialRelCrosses = 6,
		alrinorSpatialRelWithin = 7,
		alrinorSpatialRelContains = 8
	}

	/// <summary>
	/// SpatialQueryFilterClass
	/// </summary>
	[Guid("0F084923-07C6-4AD4-9C24-55399F1D3441")]
	public class SpatialQueryFilterClass : ISpatialQueryFilter
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int SpatialQueryFilterClass_CreateInstance(out IntPtr ipInterface);

		public SpatialQueryFilterClass()
		{
			// The delegate type comes from ComObject<IQueryFilter>, not from the class's own
			// ISpatialQueryFilter.
			base.CreateInstance<SpatialQueryFilterClass>(new ComObject<IQueryFilter>.dlgCoCreateInstance(SpatialQueryFilterClass_CreateInstance));
		}
	} 

	/// <summary>
	/// alrinorAutoAccuracyFieldType
	/// </summary>
	[Guid("F41901BD-61CA-44EA-A473-E6E51B399B15")]
	public enum alrinorAutoAccuracyFieldType
	{
		/// <summary>
		/// Each value equals the dimension count in its name: 1D is 1, 3D is 3; 0 is unnamed.
		/// </summary>
		alrinorAccuracyFieldType1D = 1,
		alrinorAccuracyFieldType2D = 2,
		alrinorAccuracyFieldType3D = 3
	}

	/// <summary>
	/// alrinorSatelliteSystems
	/// </summary>
	[Guid("03E303D8-A976-41A1-B633-2F9156C7480E"), Flags]
	public enum alrinorSatelliteSystems
	{
		/// <summary>
		/// Flags with Unknown as 0; GPS|Galileo is 0x0005, and HasFlag with Unknown returns true
		/// for any value.
		/// </summary>
		alrinorSatSysUnknown = 0,
		alrinorSatSysGPS = 0x0001,
		alrinorSatSysGlonass = 0x0002,
		alrinorSatSysGalileo = 0x0004, 
		alrinorSatSysBeiDou = 0x0008,
		alrinorSatSysQZSS = 0x0010
	}

	[Guid("6B6FC64F-6AFB-43A1-B225-66B5D5180A38")]
	public class GnssAntennaClass : IGnssAntenna
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int GnssAntennaClass_CreateInstance(out IntPtr ipInterface);

		public GnssAntennaClass()
		{
			// Creates the native antenna object through its own export and the IGnssAntenna
			// delegate type.
			base.CreateInstance<GnssAntennaClass>(new ComObject<IGnssAntenna>.dlgCoCreateInstance(GnssAntennaClass_CreateInstance));
		}
	} 
	
	[Guid("299EF78F-9F04-4417-988B-D6FAD78581A9")]
	public class GnssMetadataClass : IGnssMetadata
	{
		[DllImport(DataSources.DllImportConstants.dllFileName)]
		private static extern int GnssMetadataClass_CreateInstance(out IntPtr ipInterface);

		public GnssMetadataClass()
		{
			// Creates the native GNSS metadata object through its own export and the IGnssMetadata
			// delegate type.
			base.CreateInstance<GnssMetadataClass>(new ComObject<IGnssMetadata>.dlgCoCreateInstance(GnssMetadataClass_CreateInstance));
		}
	} 

	/// <summary>
	/// alrinorCadObjectType
	/// </summary>
	[Guid("433AB28B-37EC-45A4-B10F-D7AD478DAF7E")]
	public enum alrinorCadObjectType
	{
		/// <summary>
		/// Geometry is 0 and the default; the trailing comma after XRef adds no member.
		/// </summary>
		alrinorCadObjectTypeGeometry = 0,
		alrinorCadObjectTypeText = 1,
		alrinorCadObjectTypeDimension = 2,
		alrinorCadObjectTypeXRef = 3,
	}

	/// <summary>
	/// alrinorCadLineweight
	/// </summary>
	[Guid("770A8E13-20C7-4281-8226-D9603AD87003")]
	public enum alrinorCadLineweight
	{
		/// <summary>
		/// The three negative values are named settings rather than widths; every non-negative
		/// member equals the three digits in its name, such as Wt053 = 53, and values in between
		/// have no name.
		/// </summary>
		alrinorLnWtByLayer = -1,
		alrinorLnWtByBlock = -2,
		alrinorLnWtByLwDefault = -3,
		alrinorLnWt000 = 0,
		alrinorLnWt005 = 5,
		alrinorLnWt009 = 9,
		alrinorLnWt013 = 13,
		alrinorLnWt015 = 15,
		alrinorLnWt018 = 18,
		alrinorLnWt020 = 20,
		alrinorLnWt025 = 25,
		alrinorLnWt030 = 30,
		alrinorLnWt035 = 35,
		alrinorLnWt040 = 40,
		alrinorLnWt050 = 50,
		alrinorLnWt053 = 53,
		alrinorLnWt060 = 60,
		alrinorLnWt070 = 70,
		alrinorLnWt080 = 80,
		alrinorLnWt090 = 90,
		alrinorLnWt100 = 100,
		alrinorLnWt106 = 106,
		alrinorLnWt120 = 120,
		alrinorLnWt140 = 140,
		alrinorLnWt158 = 158,
		alrinorLnWt200 = 200,
		alrinorLnWt211 = 211,
	}
}
