/*
 * Persists a set of settings groups to one binary file and restores it, making sure after every
 * load that each known settings group exists. Setting File also creates the file's directory, so
 * File must be assigned before Load or Save. Load reads the file through a formatter with a custom
 * binder, keeps only the property list of the deserialized copy, then adds a fresh default object
 * for each group that is absent or null. Save writes a temporary sibling file first and then
 * copies it over the target. Both methods hold the inherited lock, so a load and a save never
 * interleave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using log4net;
using IO = System.IO;

namespace ALRINOR.Renvirio.Framework
{
	[Serializable()]
	public class SystemSettingsManager : PropertySet, ISerializable, ISystemSettings
    {
		#region Attributes

		/// <summary>
		/// Excluded from serialization by attribute, because the path belongs to this instance;
		/// Load replaces only the property list and keeps this value.
		/// </summary>
		[NonSerialized()] private string m_strSettingsFile;

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion Attributes

		#region Constructors

		public SystemSettingsManager() : base()
		{			
		}

		/// <summary>
		/// Deserialization constructor called by the formatter in Load; it passes the stored data
		/// to the base constructor, and Load then takes the property list from the resulting copy.
		/// </summary>
		protected SystemSettingsManager(SerializationInfo info, StreamingContext context) : base(info, context)
		{			
		}

		#endregion Constructors
		
		#region Properties

		/// <summary>
        /// Gets or sets the settings file path.
        /// </summary>
        /// <value>The file.</value>
        public string File
		{
			get
			{
				return m_strSettingsFile;
			}
			set
			{
                m_strSettingsFile = value;
                // A path such as "/data/app/settings.bin" gives "/data/app", which is created
                // along with any missing parents, so the value should include a directory part.
                string strDir = IO.Path.GetDirectoryName(m_strSettingsFile);
                if (!IO.Directory.Exists(strDir))
                {
                    IO.Directory.CreateDirectory(strDir);
                }
			}
		}				

		/// <summary>
		/// The per-user settings manager, if the program sets one; it is not part of the settings file.
		/// </summary>
		public ISettingsManager UserSettings { get; set; }

		#endregion Properties
		
		#region ISystemSettings Members
		
		public void Load()
		{
			lock(m_objLock)
			{
				try
				{
					// A missing file is not an error: the list stays as it is, and the default
					// checks below fill it.
					if(IO.File.Exists(File))
					{
						try
						{
							// Load system settings
							BinaryFormatter formatter = new BinaryFormatter();
							formatter.Binder = new CustomSerializationBinder();
							using (FileStream stream = new FileStream(File, FileMode.Open, FileAccess.Read))
							{
								// Only the copy's property list is kept, so this instance, its lock
								// and its File path stay the ones callers already hold.
								SystemSettingsManager settings = (SystemSettingsManager)formatter.Deserialize(stream);
								m_lstProperties = settings.m_lstProperties;
								stream.Close();
							}
						}
						catch (Exception ex)
						{
							// An unreadable file is logged, and the default checks below still run.
							log.Error(ex);
						}
					}

					// Covers a first run with no file, and a deserialized copy whose list was
					// null.
					if (null == m_lstProperties)
					{
						m_lstProperties = new List<IProperty>();
					}
					// Each known group is looked up by its Name. A group missing from an older
					// file, or stored with a null value, gets a new default object through Set,
					// while groups already present keep their saved values. A new settings group
					// needs another check of this form here.
					IProperty property = m_lstProperties.Find(x => x.Name == UnitSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(UnitSettings.Name, new UnitSettings());
					}
					property = m_lstProperties.Find(x => x.Name == MapSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(MapSettings.Name, new MapSettings());
					}
					property = m_lstProperties.Find(x => x.Name == PositionSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(PositionSettings.Name, new PositionSettings());
					}
					property = m_lstProperties.Find(x => x.Name == EditorSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(EditorSettings.Name, new EditorSettings());
					}
					property = m_lstProperties.Find(x => x.Name == SurveySettings.Name);
					if (property == null || property.Value == null)
					{
						Set(SurveySettings.Name, new SurveySettings());
					}
					property = m_lstProperties.Find(x => x.Name == AccountSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(AccountSettings.Name, new AccountSettings());
					}
					property = m_lstProperties.Find(x => x.Name == DistoSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(DistoSettings.Name, new DistoSettings());
					}
					property = m_lstProperties.Find(x => x.Name == WebMapServerSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(WebMapServerSettings.Name, new WebMapServerSettings());
					}
					property = m_lstProperties.Find(x => x.Name == WebFeatureServerSettings.Name);
					if (property == null || property.Value == null)
					{
						Set(WebFeatureServerSettings.Name, new WebFeatureServerSettings());
					}
				}
				catch (Exception e)
				{
					// Any other failure is only logged, and the default checks after the failing
					// step are skipped.
					log.Error(e);
				}
			}
		}

		public void Save()
		{
			lock(m_objLock)
			{
				try
				{
					BinaryFormatter formatter = new BinaryFormatter();
					// The temporary path swaps the extension, so settings.dat becomes
					// settings.tmp; an interrupted write then leaves the old settings file
					// untouched.
					string strTmpFile = IO.Path.ChangeExtension(File, ".tmp");
					using (FileStream stream = IO.File.Create(strTmpFile))
					{
						formatter.Serialize(stream, this);
						stream.Close();
					}
					// The target is overwritten only after the temporary file is completely
					// written, and the temporary file is then removed.
					IO.File.Copy(strTmpFile, File, true);
					IO.File.Delete(strTmpFile);
				}
				catch (Exception e)
				{
					log.Error(e);
				}
			}
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// All serialized state comes from the base class; this class adds nothing of its own to
		/// the stream.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		#endregion
	}
}
