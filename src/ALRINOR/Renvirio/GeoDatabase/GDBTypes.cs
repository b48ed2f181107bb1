/*
 * Defines the SQLite-net row classes for the geodatabase tables: a count result, the schema
 * version, the feature class catalog, feature sync records, attachments, stored computations,
 * geometry constraints and the links between feature or computation ids and SPID values. Table and
 * Column attributes map each class and property to its SQLite name, and the ids marked PrimaryKey
 * with AutoIncrement are assigned by SQLite on insert. Classes with a Date keep it in UTC: the
 * backing field starts at the creation time in UTC, and the setter converts any value whose Kind
 * is not Utc through DatabaseEngine.ConvertTimeToUTC. Rows refer to one another through shared
 * column names such as FCID, FOID and SPID, with no foreign-key attributes.
 */
using SQLite;
using System;
using System.Diagnostics.CodeAnalysis;
using SyncState = ALRINOR.Renvirio.Survey.SyncState;
using SyncType = ALRINOR.Renvirio.Survey.SyncType;
using ALRINOR.Renvirio.Geometry;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.GeoDatabase
{
    /// <summary>
    /// Has no key and no Column attribute, so SQLite-net maps NumItems by its property name.
    /// </summary>
    [Table("GDB_Count")]
    public class GDB_Count
    {
        public int NumItems { get; set; }
    }

    [Table("GDB_Version")]
    public class GDB_Version
    {
        /// <summary>
        /// These are mutable statics rather than constants, and the constructor reads them each
        /// time it runs, so every new instance takes their values at that moment.
        /// </summary>
        public static byte MAJOR_VERSION = 1;
        public static byte MINOR_VERSION = 2;
        public static short REVISION_VERSION = 0;

        public GDB_Version()
        {
            Major = MAJOR_VERSION;
            Minor = MINOR_VERSION;
            Revision = REVISION_VERSION;
        }

        /// <summary>
        /// Returns a fresh instance on each read, so a caller that changes its fields does not
        /// affect other callers.
        /// </summary>
        public static GDB_Version CurrentVersion
        {
            get { return new GDB_Version(); }
        }

        [Column("Major")]
        public byte Major { get; set; }
        [Column("Minor")]
        public byte Minor { get; set; }
        [Column("Revision")]
        public short Revision { get; set; }

        /// <summary>
        /// With the default statics this gives "1.2.0".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}.{1}.{2}", Major, Minor, Revision);
        }
    }

    /// <summary>
    /// Has no primary key, so a row can only be found by matching its column values.
    /// </summary>
    [Table("GDB_FVToSP")]
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Conflict with SQLite.Net that does not define namespaces explicitly")]
	public class GDB_FVToSP
	{
		[Column("FCID")]
		public short FCID { get; set; }
		[Column("FOID")]
		public Int64 FOID { get; set; }
		[Column("FVID")]
		public Int32 FVID { get; set; }
		[Column("SPID")]
		public Int32 SPID { get; set; }
	}

    [Table("GDB_FeatureClass")]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Conflict with SQLite.Net that does not define namespaces explicitly")]
    public class GDB_FeatureClass
    {
        [PrimaryKey, AutoIncrement]
        [Column("Id")]
        public short Id { get; set; }
        [Column("Name"), MaxLength(255)]
        public String Name { get; set; }
        [Column("Dataset"), MaxLength(255)]
        public string Dataset { get; set; }
        /// <summary>
        /// The sync columns are nullable, so SQLite stores NULL for any value left unset.
        /// </summary>
        [Column("ReplicaId")]
        public Guid? ReplicaId { get; set; }
        [Column("SyncId")]
        public Int64? SyncId { get; set; }
        [Column("SyncType")]
        public SyncType? SyncType { get; set; }
        [Column("SyncTarget")]
        public string SyncTarget { get; set; }

        /// <summary>
        /// Returns Name unchanged, so it is null if Name was never set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    [Table("GDB_FeatureSync")]
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Conflict with SQLite.Net that does not define namespaces explicitly")]
	public class GDB_FeatureSync
	{
        /// <summary>
        /// Starts as the creation time in UTC, so a row that never has Date assigned is stamped
        /// when it is built.
        /// </summary>
        private DateTime m_dt = DateTime.UtcNow;
		[Column("FCID")]
		public short FCID { get; set; }
		[Column("FOID")]
		public Int64 FOID { get; set; }
		[Column("SFID")]
		public Int64 SFID { get; set; }
		[Column("GFID")]
		public String GFID { get; set; }
		[Column("Date")]
		public DateTime Date
        {
            get { return m_dt; }
            // A value of Kind Utc is stored as is, while Local or Unspecified values are
            // converted. Values SQLite-net loads from the table also pass through this setter.
            set { m_dt = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC(value); }
        }
		[Column("State")]
		public SyncState State { get; set; }
    }

    [Table("GDB_FeatureAttachment")]
    public class GDB_FeatureAttachment
    {
        private DateTime m_dt = DateTime.UtcNow;
        [PrimaryKey, AutoIncrement]
        [Column("Id")]
        public int Id { get; set; }
        [Column("FCID")]
        public short FCID { get; set; }
        [Column("FOID")]
        public Int64 FOID { get; set; }
        [Column("Name")]
        public String Name { get; set; }
        [Column("Description")]
        public String Description { get; set; }
        [Column("ContentType")]
        public String ContentType { get; set; }
        [Column("File")]
        public String File { get; set; }
        /// <summary>
        /// Unlike GDB_FeatureSync, SAID and State here are nullable, so an attachment can exist
        /// with neither set.
        /// </summary>
        [Column("SAID")]
        public Int32? SAID { get; set; }
        [Column("GAID")]
        public String GAID { get; set; }
        [Column("Date")]
        public DateTime Date
        {
            get { return m_dt; }
            set { m_dt = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC(value); }
        }
        [Column("State")]
        public SyncState? State { get; set; }

    }

    [Table("GDB_Computation")]
    public class GDB_Computation
    {
        private DateTime m_dt = DateTime.UtcNow;
        [PrimaryKey, AutoIncrement]
        [Column("Id")]
        public int Id { get; set; }
        [Column("Type")]
        public string Type { get; set; }
        /// <summary>
        /// Holds an opaque byte array stored as a BLOB, whose layout is decided by Type.
        /// </summary>
        [Column("Data")]
        public byte[] Data { get; set; }
        [Column("Date")]
        public DateTime Date
        {
            get { return m_dt; }
            set { m_dt = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC(value); }
        }
    }


    [Table("GDB_GeometryConstraint")]
    public class GDB_GeometryConstraint
    {
        /// <summary>
        /// Members after Unknown number 1 to 8 in declaration order and are stored as integers, so
        /// inserting or reordering members would change what existing rows mean.
        /// </summary>
        public enum ConstraintType
        {
            Unknown = 0,
            Ray,
            Straight,
            Segment,
            Circle,
            PointOffset,
            Parallel,
            AngularBisector,
            PerpendicularBisector
        };

        private DateTime m_dt = DateTime.UtcNow;

        [PrimaryKey, AutoIncrement]
        [Column("Id")]
        public int Id { get; set; }
        [Column("Type")]
        public ConstraintType Type { get; set; }
        [Column("Data")]
        public byte[] Data { get; set; }
        [Column("Date")]
        public DateTime Date
        {
            get { return m_dt; }
            set { m_dt = value.Kind == DateTimeKind.Utc ? value : DatabaseEngine.ConvertTimeToUTC(value); }
        }
    }


	[SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]

    [Table("GDB_COMP2SP")]
    public class GDB_COMP2SP
    {
        /// <summary>
        /// The values are explicit and stored as integers, so they must not be renumbered.
        /// Solution1 and Solution2 sit directly after Target at 2001 and 2002.
        /// </summary>
        public enum PointUsageType
        {
            Unknown = 0,
            Base = 1000,
            Target = 2000,
            Solution1 = 2001,
            Solution2 = 2002,
        }

        /// <summary>
        /// Links a CompId to a SPID with the role given by Type, and has no primary key.
        /// </summary>
        [Column("CompId")]
        public int CompId {get;set;}
        [Column("SPID")]
        public int SPID {get;set;}
        [Column("Type")]
        public PointUsageType Type {get;set;}
    }
}
