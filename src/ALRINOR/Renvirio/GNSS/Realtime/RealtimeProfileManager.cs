using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.GNSS.Realtime
{
    /// <summary>
    /// Manager class for REALTIME profiles collection storage.
    /// </summary>
    internal class RealtimeProfileManager: IRealtimeProfileManager
    {
        private string m_strStoragePath;
        private List<IRealtimeProfile> m_lstProfiles = new List<IRealtimeProfile>();
        private IRealtimeProfile m_RealtimeProfile;
        private string c_strSbasProfileName = "SBAS";
        
        /// <summary>
        /// Notifies when a profile is being scanned.
        /// </summary>
        public event RealtimeProfileManagerEvents.OnProfileScanProgressEventHandler OnProfileScanProgress;

        /// <summary>
        /// Notifies when the current profile has changed.
        /// </summary>
        public event RealtimeProfileManagerEvents.OnCurrentProfileChangedEventHandler OnCurrentProfileChanged;

        #region Constructor



        /// <summary>
        /// Constructor.
        /// </summary>
        public RealtimeProfileManager()
        {

        }//Constructor()



        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strPath">Path to storage folder.</param>
        public RealtimeProfileManager(string strPath): this()
        {
            StoragePath = strPath;

        }//Constructor()


        #endregion //Constructor
        
        
        #region Public properties
        
        
        /// <summary>
        /// Obtains the profiles count.
        /// </summary>
        public int Count
        {
            get { return m_lstProfiles.Count; }
        }//Count
            
        
        /// <summary>
        /// Profiles storage folder.
        /// </summary>
        public string StoragePath
        {
            set { m_strStoragePath = value; }
            get { return m_strStoragePath; }
        }//StoragePath
            
        
        /// <summary>
        /// Obtains the profiles on the specified index.
        /// </summary>
        public IRealtimeProfile this[int pos]
        {
            get { return m_lstProfiles[pos]; }
             
        }//this[]
        
        
        /// <summary>
        /// Obtains/Sets the current active and connected profile.
        /// </summary>
        public IRealtimeProfile CurrentProfile
        {

            set
                {
                IRealtimeProfile Profile = null;

                if (value != null && !value.Equals(m_RealtimeProfile) ||
                    value == null && m_RealtimeProfile != null)
                    {
                    Profile = m_RealtimeProfile;
                    }
                
                m_RealtimeProfile = value;
                
                if (Profile != null)
                    {
                    Profile.Active = false;
                    Profile.Save();
                    Profile.Deactivate();
                    }
                
                if (value != null)
                    {
                    value.Active = true;
                    value.Save();                    
                    value.Activate();
                    }


                if (OnCurrentProfileChanged != null && value != null)
                    OnCurrentProfileChanged(value);
           
                }//set

                        
            get
                {
                return m_RealtimeProfile;
                }
        }//CurrentProfile


        #endregion //Public properties

        
        
        #region Public methods


        /// <summary>
        /// Clear a profiles collection.
        /// </summary>
        public void Clear()
        {
            m_lstProfiles.Clear();

        }//Clear()
        
        
        public void ScanProfiles()
        {

        }//ScanProfiles()


        /// <summary>
        /// Loads the profiles collection for the default location.
        /// </summary>
        public void LoadProfiles()
        {
            LoadProfiles(null);

        }//LoadProfiles()

        
        /// <summary>
        /// Loads the profiles collection from the specified folder.
        /// </summary>
        public void LoadProfiles(string strFolder)
        {
            string[] files = Directory.GetFiles(string.IsNullOrEmpty(strFolder) ? m_strStoragePath : strFolder, "*.xml");

            if (files == null) return;

            bool bSBASFound = false;
            

            foreach (string strFile in files)
            {
                
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strFile);

                    if (xmlDoc.SelectSingleNode("Root/ProfileDefinition") == null)
                        continue;
                    


                    
                }
                catch (Exception)
                {

                    continue;
                }




                
                IRealtimeProfile RtProfile = new RealtimeProfile();
                RtProfile.FileName = strFile;

                
                try
                {
                    RtProfile.Load();


                    
                    
                }
                catch (Exception)
                {
                    continue;
                }

                if (RtProfile.Type == RealtimeProfileType.RTPROFILE_TYPE_GENERIC)
                {
                    continue; //filter out other profiles than REALTIME type
                }
                
                if (!bSBASFound)
                {
                    if (RtProfile.Name == c_strSbasProfileName)
                        bSBASFound = true;
                }
                else
                {
                    if (RtProfile.Name == c_strSbasProfileName)
                    {
                        try
                        {
                            File.Delete(RtProfile.FileName);
                        }
                        catch{}

                        continue;
                    }
                }
                
                    
                if (QueryProfile(RtProfile.ID) != null)
                    continue;

                InsertProfile(m_lstProfiles.Count, RtProfile);
                    
                if (m_RealtimeProfile == null && RtProfile.Active)
                {
                        
                    CurrentProfile = RtProfile;
                        
                }
                else if (m_RealtimeProfile != null && RtProfile.Active)
                {
                        
                    RtProfile.Active = false;
                }
            }
        }//LoadProfiles()


        /// <summary>
        /// Rearranges a profiles collection by giving an ordered list
        /// of Guid identifiers.
        /// </summary>
        public void RearrangeProfileList(Guid[] arrProfileIds)
        {
            try
            {
                if (m_lstProfiles.Count <= 1 || arrProfileIds.Length <= 1)
                    return;

                int nCrtIx = -1, iInsIndex = 0;
                
                foreach (Guid id in arrProfileIds)
                {
                    IRealtimeProfile Profile = SearchProfile(id, out nCrtIx);
                    
                    if (nCrtIx >= 0 && Profile != null)
                    {
                        m_lstProfiles.RemoveAt(nCrtIx);
                        m_lstProfiles.Insert(iInsIndex, Profile);
                        
                        iInsIndex++;
                    }
                    
                }//foreach


                //reset current profile
                foreach (IRealtimeProfile Profile in m_lstProfiles)
                {
                    if (Profile.Active)
                    {
                        CurrentProfile = Profile;
                        break;
                    }
                }

                
            }
            catch
            {
            }
        }//RearrangeProfileList()
        
        
        
        /// <summary>
        /// Creates a default profile object.
        /// </summary>
        public IRealtimeProfile CreateProfile()
        {
            if (string.IsNullOrEmpty(m_strStoragePath))
                throw new Exception("Folder not set.");


            IRealtimeProfile Profile = new RealtimeProfile();
            Profile.AutoConnect = true;
            Profile.FileName = SysUtil.PathCombine(new string[]{m_strStoragePath, "Profile" + Profile.ID.ToString("B") + ".xml"});
            
            return Profile;
        }//CreateProfile()
        
        
        /// <summary>
        /// Queries the collection for a current profile
        /// </summary>
        /// <param name="ID">Profile Identifier.</param>
        /// <returns>A IRealtimeProfile object if found or null otherwise.</returns>
        public IRealtimeProfile QueryProfile(Guid ID)
        {
            foreach (IRealtimeProfile Profile in m_lstProfiles)
            {
                if (Profile.ID.CompareTo(ID) == 0)
                    return Profile;
            }
            
            return null;
        }//QueryProfile()
        
        
        /// <summary>
        /// Queries profile existence by identifier and profile name.
        /// </summary>
        /// <returns>True if exists, false otherwise.</returns>
        public bool ProfileExists(Guid ID, string strProfileName)
        {
            foreach (IRealtimeProfile Profile in m_lstProfiles)
            {
                if (Profile.ID.CompareTo(ID) == 0 ||
                    Profile.Name == strProfileName)
                    return true;
            }
            
            return false;
        }//ProfileExists()
        
        
        
        /// <summary>
        /// Adds a new profile at the end of profiles collection if it's not found.
        /// </summary>
        /// <param name="Profile">A generic IRealtimeProfile object.</param>
        public void AddProfile(IRealtimeProfile Profile)
        {
            if (QueryProfile(Profile.ID) != null)
                throw new Exception("Profile already exists");
                
            m_lstProfiles.Add(Profile);
        }//AddProfile()
                
        
        /// <summary>
        /// Inserts a new profile at a specified index.
        /// </summary>
        /// <param name="Index">Insertion Index.</param>
        /// <param name="Profile">A generic IRealtimeProfile object.</param>
        public void InsertProfile(int Index, IRealtimeProfile Profile)
        {
            if (QueryProfile(Profile.ID) != null)
                throw new Exception("Profile already exists");
                
            m_lstProfiles.Insert(Index, Profile);
                
        }//InsertProfile()
        
        
        /// <summary>
        /// Moves a profile to a specified position.
        /// </summary>
        /// <param name="ID">Profile identifier.</param>
        /// <param name="ToIndex">Insertion position.</param>
        public void MoveProfile(Guid ID, int ToIndex)
        {
            int iIndex;
            IRealtimeProfile Profile = SearchProfile(ID, out iIndex);
            
            if (Profile == null)
                throw new Exception("Profile not found");
                
                
            m_lstProfiles.RemoveAt(iIndex);
            m_lstProfiles.Insert(ToIndex, Profile);
        }//MoveProfile()
                
        
        /// <summary>
        /// Removes a profile from the collection of profiles.
        /// </summary>
        public void RemoveProfile(Guid ID)
        {
            try
            {
                int iIndex;
                IRealtimeProfile Profile = SearchProfile(ID, out iIndex);
                
                if (Profile != null)
                {
                    m_lstProfiles.RemoveAt(iIndex);
                }
            
                try
                {
                    //Workaround: Until implementing JOB functionality we are storing profiles in data folder
                    //and when a profile is being deleted we remove it's content from the storage location
                    File.Delete(Profile.FileName);
                }
                catch (Exception) { ; }

                //reset current profile
                if (CurrentProfile != null)
                {
                    if (CurrentProfile.ID.CompareTo(Profile.ID) == 0)
                    {
                        CurrentProfile = null;
                        ScanProfiles();
                    }
                }

            }
            catch (Exception)
            {
            }
            
        }//RemoveProfile()
        
        
        #endregion //Public methods
        
        
        #region Private methods
        
        
        /// <summary>
        /// looks for a device profile marked as 'Active'
        /// </summary>
        private void ScanForActiveProfiles()
        {
            try
            {
                //disconnects last active profile
                if (CurrentProfile != null)
                {
                    IRealtimeDevice device = CurrentProfile.Device;
                    
                    if (device != null)
                    {
                        device.Disconnect();
                    }
                }
            
            
            
                if (m_lstProfiles.Count <= 0)
                    return;


                IRealtimeProfile Profile;

                for (int i = 0; i < m_lstProfiles.Count; i++)
                {
                    Profile = m_lstProfiles[i];

                    if (Profile.Active)
                    {
                        IRealtimeDevice device = Profile.Device;

                        if (device != null)
                        {
                            // Notify active profile being scanned.
                            if (OnProfileScanProgress != null)
                                OnProfileScanProgress(Profile, Profile.Name);

                            CurrentProfile = Profile;
                            
                            try
                            {
                                //attempts to connect
                                device.Connect();

                                //exits after active profile was found
                                return;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }//for
                
            }
            catch (Exception)
            {
            }

        }//ScanForActiveProfiles()
        
        
        /// <summary>
        /// Seraches a profile by Id and also gives out the index
        /// of profile in collection.
        /// </summary>
        /// <returns>A profile object being found or null otherwise.</returns>
        private IRealtimeProfile SearchProfile(Guid ID, out int iIndex)
        {
            iIndex = -1;
            
            for (int i = 0; i < m_lstProfiles.Count; i++)
            {
                if (m_lstProfiles[i].ID.CompareTo(ID) == 0)
                {
                    iIndex = i;
                    
                    return m_lstProfiles[i];
                }

            }
            
            return null;
            
        }//SearchProfile()
        
        
        #endregion //Private methods


    }//End of class RealtimeProfileManager
    
}//End of namespace
