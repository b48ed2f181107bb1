/*
 * Keeps dial-up station profiles in a list sorted by station GUID and persists them to
 * DialUpStationDefinitions.xml under a settings directory through XmlFormatter. SettingsPath
 * should be set, through the string constructor or the property, before Load or Save, because both
 * build the file path from it. Clear always marks the set dirty; AddStation, RemoveStation and
 * UpdateStation mark it dirty only when their ID check lets them act. Load and Save reset the
 * flag, so IsDirty reports edits made since the last file operation. Load replaces the whole
 * in-memory list with the file's contents, and Save overwrites the file with the current list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.Utilities;
using System.Collections;
using System.Xml;



namespace ALRINOR.Renvirio.GNSS.Realtime {
    internal class DialUpStationManager {

        #region Private Members ....................................................

        /// <summary>
        /// Keyed by each station's ID; SortedList keeps the keys ordered, so Values and the
        /// positional indexer follow GUID order, not name or insertion order.
        /// </summary>
        public SortedList<Guid, DialUpStation> m_slstDialUpStations = new SortedList<Guid, DialUpStation>();
        private bool m_bDirty = false;
        private string m_strSettingsPath = null;
        /// <summary>
        /// Combined with the settings path and separator by FilePath.
        /// </summary>
        private const string c_strFile = "DialUpStationDefinitions.xml";
        private String m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();
        #endregion.................................................................

        public DialUpStationManager() {
        }

        public DialUpStationManager(string strPath) {
            SettingsPath = strPath;
        }

        #region Public Props.......................................................

        public int Count { get { return m_slstDialUpStations.Count; } }


        /// <summary>
        /// Positions run from 0 to Count minus 1 in GUID order; any other position throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DialUpStation this[int pos] { get { return m_slstDialUpStations.Values[pos]; } }

        public string SettingsPath {
            get {
                return m_strSettingsPath;
            }
            set {
                string strValue = value; 
                // An empty string is rejected too, with ArgumentNullException, so the stored path
                // is never empty once set.
                if (string.IsNullOrEmpty(strValue))
                    throw new ArgumentNullException();
                m_strSettingsPath = strValue;
            }
        }
        #endregion ...............................................................

        #region Public Methods......................................................

        public void Clear() {
            m_bDirty = true;
            m_slstDialUpStations.Clear();
        }

        public bool IsDirty() { return m_bDirty; }

        /// <summary>
        /// Returns null for an unknown ID instead of throwing.
        /// </summary>
        public DialUpStation QueryStation(Guid ID) { 
            if (!m_slstDialUpStations.ContainsKey(ID))
                return null;

            return m_slstDialUpStations[ID];
        }

        public void AddStation(DialUpStation Station) {
            // A station whose ID is already present is silently ignored and leaves the dirty flag
            // unchanged.
            if (!m_slstDialUpStations.ContainsKey(Station.ID)) {
                m_bDirty = true;
                m_slstDialUpStations.Add(Station.ID, Station);
            }
        }

        public void RemoveStation(Guid ID) {
            if (m_slstDialUpStations.ContainsKey(ID)) {
                m_bDirty = true;
                m_slstDialUpStations.Remove(ID);
            }
        }
       
        /// <summary>
        /// The entry stays filed under ID whatever NewStation.ID holds; an unknown ID changes
        /// nothing.
        /// </summary>
        public void UpdateStation(Guid ID, DialUpStation NewStation) {
            if (m_slstDialUpStations.ContainsKey(ID)) {
                m_bDirty = true;
                m_slstDialUpStations[ID] = NewStation;
            }
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive string equality; a station's own current name
        /// also counts, so checking it against itself returns false.
        /// </summary>
        public bool IsStationNameUnique(string strStationName) {
            foreach (KeyValuePair<Guid, DialUpStation> kvp in m_slstDialUpStations)
                if (kvp.Value.Name == strStationName)
                    return false;
            return true;
        }

        #endregion....................

        #region File I/O............................................................

        /// <summary>
        /// Loads DialUpStations from xml file.
        /// </summary>
        public void Load() {
            // The list is emptied first, so a missing file or a null result from Deserialize
            // leaves no stations. If opening or deserializing throws, the list is already cleared
            // and the dirty flag is left as it was.
            m_slstDialUpStations.Clear();

            string filePath = FilePath;

            if (System.IO.File.Exists(filePath)) {
                using (System.IO.FileStream stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read)) {
                    using (XmlFormatter fmt = new XmlFormatter(XmlFormatter.CreateReader(stream))) {

                        // Type list handed to the formatter for the sorted list, its key-value
                        // pairs and the station type when reading back the "DialUpStationDefs"
                        // element.
                        Type[] knownTypes = new Type[] 
							{ typeof(SortedList<Guid, DialUpStation>), 
							  typeof (KeyValuePair <Guid, DialUpStation>),
							  typeof (DialUpStation)};

                        SortedList<Guid, DialUpStation> list =
                                (SortedList<Guid, DialUpStation>)fmt.Deserialize("DialUpStationDefs", knownTypes);

                        if (list != null)
                            m_slstDialUpStations = list;
                    }
                }
            }
            // Reached after a successful read or when the file is absent, so a freshly loaded set
            // is not dirty.
            m_bDirty = false;
        }

        /// <summary>
        /// Save DialUpStations to xml file.
        /// </summary>
        public void Save() {
            // FileMode.Create truncates any existing file, so the write replaces all previous
            // definitions.
            using (System.IO.FileStream stream = System.IO.File.Open(FilePath, FileMode.Create, FileAccess.Write)) {

                using (XmlFormatter fmt = new XmlFormatter(XmlFormatter.CreateWriter(stream))) {
                    System.Xml.XmlWriter writer = fmt.Writer;

                    // The list is written inside a "Root" wrapper element, under the same
                    // "DialUpStationDefs" name that Load reads.
                    writer.WriteStartElement("Root");
                    fmt.Serialize("DialUpStationDefs", m_slstDialUpStations);
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            m_bDirty = false;
        }
        #endregion....................

        #region Private Methods.....................................................

        private string FilePath {
            // Example: settings path "/data/cfg" with separator "/" gives
            // "/data/cfg/./DialUpStationDefinitions.xml", the same directory. A null path formats
            // as empty and gives "/./DialUpStationDefinitions.xml".
            get { return String.Format("{0}{1}.{1}{2}",m_strSettingsPath, m_strDirSep, c_strFile); }
        }   
        #endregion..................

    }
}
