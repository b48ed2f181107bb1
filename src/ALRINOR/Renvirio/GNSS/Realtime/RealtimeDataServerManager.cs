namespace ALRINOR.Renvirio.GNSS.Realtime
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;

    using ALRINOR.Renvirio.Utilities;
    using SysIO = System.IO;
    using ALRINOR.SystemUtilities;

    /// <summary>
    /// Represents a Manages data server
    /// </summary>
    class RealtimeDataServerManager : IRealtimeDataServerManager
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the RealtimeDataServerManager class.
        /// </summary>
        public RealtimeDataServerManager()
        {

        }

        /// <summary>
        /// Initializes a new instance of the RealtimeDataServerManager
        /// </summary>
        /// <param name="strPath">The settings path.</param>
        public RealtimeDataServerManager(string strPath)
        {
            SettingsPath = strPath;
        }

        #endregion

        #region Member variables
        /// <summary>
        /// The XML file.
        /// </summary>
        const string c_strFile = "ServerDefinitions.xml";
        /// <summary>
        /// Stores all known data servers.
        /// </summary>
        SortedList<Guid, RealtimeDataServer> m_slstServer = new SortedList<Guid, RealtimeDataServer>();
        /// <summary>
        /// Stores whether the DataServerManager was changed.
        /// </summary>
        Boolean m_bDirty = false;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the number of servers managed.
        /// </summary>
        public int Count
        {
            get { return m_slstServer.Count; }
        }

        /// <summary>
        /// Gets the server at a specific location.
        /// </summary>
        /// <param name="pos">The position value</param>
        /// <returns>The server instance.</returns>
        public IRealtimeDataServer this[int pos]
        {
            get { return m_slstServer.Values[pos]; }
        }

        /// <summary>
        /// Holds the Settings path.
        /// </summary>
        string m_strSettingsPath;

        /// <summary>
        /// Holds the directory separator
        /// </summary>
        private string m_strDirSep = System.IO.Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// The XML file where the data server definitions are stored.
        /// </summary>
        string FilePath
        {
            get { return SysUtil.PathCombine(new string[]{m_strSettingsPath, c_strFile}); }
        }

        /// <summary>
        /// Gets or sets the setting path.
        /// </summary>
        public String SettingsPath
        {
            get
            {
                return m_strSettingsPath;
            }
            set
            {
                String PathName = value;

                if (string.IsNullOrEmpty(PathName))
                {
                    throw new ArgumentNullException();
                }

                m_strSettingsPath = PathName;

            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the Data Server Manager.
        /// </summary>
        public void Clear()
        {
            m_bDirty = true;
            m_slstServer.Clear();
        }

        /// <summary>
        /// Returns whether the DataServerManager was changed.
        /// </summary>
        /// <returns>True, if DataServerManager was changed.</returns>
        public bool IsDirty()
        {
            return m_bDirty;
        }

        /// <summary>
        /// Gets a server out of the data manager.
        /// </summary>
        /// <param name="ID">Server ID.</param>
        /// <returns>If the server ID exists, returns the server, Null otherwise.</returns>
        public IRealtimeDataServer QueryServer(Guid ID)
        {
            if (!m_slstServer.ContainsKey(ID))
                return null;

            return m_slstServer[ID];
        }

        /// <summary>
        /// Adds a server to the manager.
        /// </summary>
        /// <param name="Server">The server to be added.</param>
        public void AddServer(IRealtimeDataServer Server)
        {
            if (!m_slstServer.ContainsKey(Server.ID))
            {
                m_bDirty = true;
                m_slstServer.Add(Server.ID, (RealtimeDataServer)Server);
            }
        }

        /// <summary>
        /// Removes a server from the manager.
        /// </summary>
        /// <param name="ID">The ID of the server to be removed.</param>
        public void RemoveServer(Guid ID)
        {
            if (m_slstServer.ContainsKey(ID))
            {
                m_bDirty = true;
                m_slstServer.Remove(ID);
            }
        }

        /// <summary>
        /// Updates a server in the Manager.
        /// </summary>
        /// <param name="ID">The ID of the server to be updated.</param>
        /// <param name="NewServer">The server that has to be updated.</param>
        public void UpdateServer(Guid ID, IRealtimeDataServer NewServer)
        {
            if (m_slstServer.ContainsKey(ID))
            {
                m_bDirty = true;
                m_slstServer[ID] = (RealtimeDataServer)NewServer;
            }
        }

        /// <summary>
        /// Checks whether a server name is unique.
        /// </summary>
        /// <param name="strServerName">The name of the server to check</param>
        /// <returns>True if the service name is unique</returns>
        public bool IsServerNameUnique(string strServerName)
        {
            foreach (System.Collections.Generic.KeyValuePair<Guid, RealtimeDataServer> item in m_slstServer)
            {
                if (item.Value.Name == strServerName)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the server configuration from the specified location
        /// </summary>
        public void Load()
        {
            m_slstServer.Clear();

            String path = FilePath;

            if (File.Exists(path))
            {
                using (SysIO.FileStream TmpFile = File.Open(path, SysIO.FileMode.Open,
                    SysIO.FileAccess.Read))
                {
                    using (XmlFormatter xmlDeserializer = new XmlFormatter(XmlFormatter.CreateReader(TmpFile)))
                    {
                        Type[] allTypes = { typeof(SortedList<Guid, RealtimeDataServer>), typeof(KeyValuePair<Guid, RealtimeDataServer>), 
                                          typeof(RealtimeDataServer) };

                        SortedList<Guid, RealtimeDataServer> tmpSortedList = 
                            (SortedList<Guid, RealtimeDataServer>)xmlDeserializer.Deserialize("ServerDefinitions", allTypes);

                        if (tmpSortedList != null)
                        {
                            m_slstServer = tmpSortedList;
                        }
                    }
                }

                // Takes over UserID and Password elements of stored servers and saves the file again if any were found.
                try
                {
                    bool boSave = false;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(path);
                    string strXPathSelectObjects = "//value[@Type='ALRINOR.Devices.GNSS.Realtime.RealtimeDataServer']";
                    foreach (XmlNode node in xmlDoc.SelectNodes(strXPathSelectObjects))
                    {
                        Guid ID = Guid.Parse(node.PreviousSibling.InnerText);
                        RealtimeDataServer server;
                        m_slstServer.TryGetValue(ID, out server);
                        if (server != null)
                        {
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                switch (childNode.Name)
                                {
                                    case "UserID":
                                        server.UserID = childNode.InnerText;
                                        boSave = true;
                                        break;
                                    case "Password":
                                        server.Password = childNode.InnerText;
                                        boSave = true;
                                        break;
                                }
                            }
                        }
                    }

                    if (boSave)
                    {
                        Save();
                    }
                }
                catch (Exception)
                {

                }
            }
            m_bDirty = false;
        }

        /// <summary>
        /// Saves the server configuration to the specified location
        /// </summary>
        public void Save()
        {
            using (SysIO.FileStream TmpFile = File.Open(FilePath, SysIO.FileMode.Create,
                SysIO.FileAccess.Write))
            {
                using (XmlFormatter xmlSerializer = new XmlFormatter(XmlFormatter.CreateWriter(TmpFile)))
                {
                    XmlWriter xw = xmlSerializer.Writer;
                    xw.WriteStartElement("Root");
                    xmlSerializer.Serialize("ServerDefinitions", m_slstServer);
                    xw.WriteEndElement();
                    xw.Flush();
                }
            }
             m_bDirty = false;
        }
        #endregion

    }
}
