/*
 * Keeps the list of positioning servers in one observable collection, backed by a JSON file under
 * the user's personal folder. The constructor seeds that file from an embedded resource the first
 * time and then loads it. Each later change (adding, removing or refreshing online) edits the
 * collection in place, rewrites the whole file and raises ServersChanged with that same
 * collection. A refresh replaces the downloaded entries and keeps the user-added ones, carrying
 * credentials over by address.
 */
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SurveyDevices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class SmartPositionsServersManager : ISmartPositionsServerManager
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SmartPositionsServersManager));
        public ObservableCollection<SmartPositionServerModel> SmartPositionServers
        {
            get
            {
                return m_items;
            }
        }
        /// <summary>
        /// Holds one RegionInfo per distinct English region name. It is built once and turns
        /// three-letter country codes from downloaded entries into labels.
        /// </summary>
        private List<RegionInfo> countries;
        private string strServersFilePath;
        private ObservableCollection<SmartPositionServerModel> m_items;
        /// <summary>
        /// Shared by every instance, so repeated refreshes reuse one client.
        /// </summary>
        private static readonly HttpClient s_httpClient = new HttpClient();
        /// <summary>
        /// Listeners receive the live collection itself after each saved change.
        /// </summary>
        public event EventHandler<ObservableCollection<SmartPositionServerModel>> ServersChanged;

        public SmartPositionsServersManager()
        {
            try
            {
                CultureInfo[] cinfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                countries = new List<RegionInfo>();
                foreach (CultureInfo culture in cinfo)
                {
                    RegionInfo region = new RegionInfo(culture.Name);
                    // Several specific cultures map to one region, for example en-US and es-US
                    // both give United States. A region is therefore added only if its English
                    // name is not already present.
                    if (countries.Count(x => x.EnglishName == region.EnglishName) <= 0)
                        countries.Add(region);
                }

                string strGNSSSettingsFolderPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Alrinor Valleren", "Renvirio", "GNSS");
                strServersFilePath = Path.Combine(strGNSSSettingsFolderPath, "smartposservers.json");
                // On first run only, the bundled default list is copied to disk so that later
                // edits persist in a writable file.
                if (!File.Exists(strServersFilePath))
                {
                    Stream sourceStream = GetServersFromResourceFile();
                    Directory.CreateDirectory(strGNSSSettingsFolderPath);
                    FileStream destinationStream = File.Open(strServersFilePath, FileMode.OpenOrCreate);
                    sourceStream.CopyTo(destinationStream);
                    sourceStream.Close();
                    destinationStream.Close();
                }
                string json = File.ReadAllText(strServersFilePath);
                m_items = JsonConvert.DeserializeObject<ObservableCollection<SmartPositionServerModel>>(json);
            }
            catch (Exception e)
            {
                log.Error(e);
                // A failure at any step is logged, and an empty list is used instead of null.
                if (m_items == null)
                    m_items = new ObservableCollection<SmartPositionServerModel>();
            }
        }

        public Stream GetServersFromResourceFile()
        {
            try
            {
                // The resource is looked up in the assembly that defines GNSSAntennaFile. An
                // unknown resource name yields null.
                return typeof(ALRINOR.Renvirio.GNSS.GNSSAntennaFile).Assembly.GetManifestResourceStream("ALRINOR.Renvirio.SurveyDevices.Resources.smartposservers.json");
            } catch (Exception e)
            {
                log.Error(e);
                return null;
            }
        }

        public void RemoveCustomServer(SmartPositionServerModel server)
        {
            try
            {
                // Servers are matched by label and only the first match is removed. If none
                // matches, Remove gets null and leaves the list unchanged.
                SmartPositionServers.Remove(SmartPositionServers.Where(x => x.Label.Equals(server.Label)).FirstOrDefault());
                string json = JsonConvert.SerializeObject(SmartPositionServers, Newtonsoft.Json.Formatting.None,
                 new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                File.WriteAllText(strServersFilePath, json);
                this.ServersChanged?.Invoke(this, SmartPositionServers);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Network, parsing and file errors are only logged. Callers cannot await this method, so
        /// ServersChanged is the signal that a refresh was applied.
        /// </summary>
        public async void UpdateServerList()
        {
            try
            {
                var response = await s_httpClient.GetAsync("https://positioning-servers.example/data/servers.json");
                var content = await response.Content.ReadAsStringAsync();
                // An empty body or an empty downloaded array leaves the stored list untouched.
                if (content != null && content != "")
                {
                    List<SmartPositionServerModel> servers = JsonConvert.DeserializeObject<List<SmartPositionServerModel>>(content);
                    if (servers != null && servers.Count > 0)
                    {
                        // Entries holding a username are snapshotted before removal so that their
                        // credentials can be copied onto the matching downloaded servers.
                        List<SmartPositionServerModel> serverWithEntries = SmartPositionServers.Where(x => x.Username != null && x.Username != "").ToList();
                        // User-added entries stay where they are, and the downloaded ones are
                        // appended after them.
                        RemoveServers(SmartPositionServers.Where(x => x.UserAdded == false).ToList());
                        AddServers(servers, serverWithEntries);
                        string json = JsonConvert.SerializeObject(SmartPositionServers, Newtonsoft.Json.Formatting.None,
                             new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
                        File.WriteAllText(strServersFilePath, json);

                        this.ServersChanged?.Invoke(this, SmartPositionServers);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public void AddCustomServer(SmartPositionServerModel server)
        {
            try
            {
                // Custom servers go to the top of the list.
                SmartPositionServers.Insert(0, server);
                SaveServerList();
            }
            catch (Exception e)
            {
                log.Error(e);
                throw e;
            }
        }

        private void RemoveServers(List<SmartPositionServerModel> servers)
        {
            foreach (var item in servers)
            {
                m_items.Remove(item);
            }
        }

        private void AddServers(List<SmartPositionServerModel> servers, List<SmartPositionServerModel> serversWithEntries)
        {
            foreach (var item in servers)
            {
                if (!item.Address.StartsWith("http"))
                {
                    item.Address = "https://" + item.Address;
                }
                // When the three-letter code matches a known region, the label becomes a fixed
                // prefix plus the region's English name; for example, "DEU" gives the prefix
                // followed by "Germany". Unknown codes keep the downloaded label.
                var region = countries.Where(x => x.ThreeLetterISORegionName.Equals(item.Country)).FirstOrDefault();
                if (region != null)
                {
                    item.Label = "SmartNet " + region.EnglishName;
                }
                // Only an exact, case-sensitive address match carries a username and password
                // over.
                var existingServer = serversWithEntries.Where(x => x.Address.Equals(item.Address)).FirstOrDefault();
                if (existingServer != null)
                {
                    item.Username = existingServer.Username;
                    item.Password = existingServer.Password;
                }
                m_items.Add(item);
            }
        }

        /// <summary>
        /// Any exception from serializing or writing propagates to the caller, and in that case no
        /// event is raised.
        /// </summary>
        public void SaveServerList()
        {
            string json = JsonConvert.SerializeObject(SmartPositionServers, Newtonsoft.Json.Formatting.None,
                new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            File.WriteAllText(strServersFilePath, json);
            this.ServersChanged?.Invoke(this, SmartPositionServers);
        }
    }
}
