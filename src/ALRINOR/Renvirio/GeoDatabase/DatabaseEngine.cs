/*
 * Stores and maintains links from feature vertices, keyed by class row, object id and vertex
 * index, to survey point ids, together with computations, geometry constraints, attachments and
 * sync rows, using tables named after their mapped types. Link edits run in RunInTransaction and,
 * after dropping a link, delete a survey point that nothing refers to any more through
 * DeleteSurveyPoints, which cascades through dependent rows and raises OnSurveyPointsDeleted.
 * SearchFeatureClass resolves the class row that nearly every feature method needs first.
 * RegisterFeatureClass hands private callbacks to native code as function pointers, and a second
 * raw handle carries the acc3d SQL function.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.GeometryComputations;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Survey;
using ALRINOR.Renvirio.Utilities;
using log4net.Config;

using SQLite;
using SQLitePCL;

namespace ALRINOR.Renvirio.GeoDatabase
{
    public class DatabaseEngine : SQLiteConnection
    {
        /// <summary>
        /// Second handle on the same database file, opened by UglyDBInstance on first request and
        /// null until then; Close shuts it before the base connection.
        /// </summary>
        private sqlite3 m_uglyInstance;
        /// <summary>
        /// Logger resolved once through reflection on the declaring type; the methods below write
        /// every caught exception here instead of rethrowing it.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Function pointers passed to the native registration calls. IntPtr.Zero means not yet
        /// fetched, so RegisterFeatureClass fetches each one from its delegate and
        /// UnregisterFeatureClass sets them back to zero.
        /// </summary>
        private IntPtr m_fpGetAttachments = IntPtr.Zero;
        private IntPtr m_fpSaveAttachment = IntPtr.Zero;
        private IntPtr m_fpDeleteAttachment = IntPtr.Zero;
        private IntPtr m_fpGetGnssMetadata = IntPtr.Zero;
        private IntPtr m_fpIsSynchronizable = IntPtr.Zero;
        private IntPtr m_fpSetObjectSynchronizationData = IntPtr.Zero;
        /// <summary>
        /// Delegates kept in fields so the garbage collector does not reclaim them while native
        /// code still holds the pointers that Marshal.GetFunctionPointerForDelegate made from them.
        /// Each is created once per engine and never replaced, so a pointer fetched again is the same.
        /// </summary>
        private dlgGetAttachments m_dlgGetAttachments = null;
        private dlgSaveObjectAttachment m_dlgSaveAttachment = null;
        private dlgDeleteObjectAttachment m_dlgDeleteAttachment = null;
        private dlgGetGnssMetadata m_dlgGetGnssMetadata = null;
        private dlgIsSynchronizable m_dlgIsSynchronizable = null;
        private dlgSetObjectSynchronizationData m_dlgSetObjectSynchronizationData = null;

        #region Public event handlers
        /// <summary>
        /// Raised after the delete block in DeleteProcessedPoint returns. It carries no arguments,
        /// so listeners have to query again to learn what is left.
        /// </summary>
        public delegate void OnProcessedPointsDeletedHandler();
        public event OnProcessedPointsDeletedHandler OnProcessedPointsDeleted;
        /// <summary>
        /// Raised at the end of DeleteSurveyPoints for any non-empty id list, including its nested
        /// calls from the removal methods, whether or not a row matched.
        /// </summary>
        public delegate void OnSurveyPointsDeletedHandler();
        public event OnSurveyPointsDeletedHandler OnSurveyPointsDeleted;
        #endregion

        private delegate void SQLiteCallback(sqlite3_context ctx, object user_data, sqlite3_value[] args);
        /// <summary>
        /// Native callback signatures. Their parameter and return shapes are what the function
        /// pointers built from them expose to the registration entry points; the out IntPtr
        /// variants hand back a BSTR or a COM pointer.
        /// </summary>
        private delegate bool dlgDeleteObjectAttachment(IntPtr ipAttachment);
        private delegate bool dlgGetAttachments(IntPtr ipFeature, out IntPtr ipAttachmentDef);
        private delegate bool dlgGetGnssMetadata(int nSurveyPointId, out IntPtr ipGnssMetadata);
        private delegate bool dlgIsSynchronizable(IntPtr ipFeatureClass);
        private delegate bool dlgSaveObjectAttachment(IntPtr ipAttachment);
        private delegate bool dlgSetObjectSynchronizationData(IntPtr ipFeature);

        /// <summary>
        /// Entry points in the native DataSources library. Each attaches one callback pointer to
        /// the object class whose pointer is passed first.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_GetAttachments")]
        static extern void RegisterMethod_ObjectClass_GetAttachments(global::System.IntPtr ip, global::System.IntPtr dlg);

        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_SaveAttachment")]
        static extern void RegisterMethod_ObjectClass_SaveAttachment(global::System.IntPtr ip, global::System.IntPtr dlg);

        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_DeleteAttachment")]
        static extern void RegisterMethod_ObjectClass_DeleteAttachment(global::System.IntPtr ip, global::System.IntPtr dlg);

        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_GetGnssMetadata")]
        static extern void RegisterMethod_ObjectClass_GetGnssMetadata(global::System.IntPtr ip, global::System.IntPtr dlg);

        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_IsSynchronizable")]
        static extern void RegisterMethod_ObjectClass_IsSynchronizable(global::System.IntPtr ip, global::System.IntPtr dlg);

        [DllImport("DataSources", EntryPoint = "RegisterMethod_ObjectClass_SetObjectSynchronizationData")]
        static extern void RegisterMethod_ObjectClass_SetObjectSynchronizationData(global::System.IntPtr ip, global::System.IntPtr dlg);

        /// <summary>
        /// Counterparts that detach the callbacks from a class; UnregisterFeatureClass calls all
        /// six for the class it is given.
        /// </summary>
        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_GetAttachments")]
        static extern void UnregisterMethod_ObjectClass_GetAttachments(global::System.IntPtr ip);

        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_SaveAttachment")]
        static extern void UnregisterMethod_ObjectClass_SaveAttachment(global::System.IntPtr ip);

        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_DeleteAttachment")]
        static extern void UnregisterMethod_ObjectClass_DeleteAttachment(global::System.IntPtr ip);

        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_GetGnssMetadata")]
        static extern void UnregisterMethod_ObjectClass_GetGnssMetadata(global::System.IntPtr ip);

        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_IsSynchronizable")]
        static extern void UnregisterMethod_ObjectClass_IsSynchronizable(global::System.IntPtr ip);

        [DllImport("DataSources", EntryPoint = "UnregisterMethod_ObjectClass_SetObjectSynchronizationData")]
        static extern void UnregisterMethod_ObjectClass_SetObjectSynchronizationData(global::System.IntPtr ip);

        /// <summary>
        /// Passes the path and flags straight to the SQLite-net base. No tables are created or
        /// checked here; CheckVersion is how the stored schema version is compared with the code.
        /// </summary>
        public DatabaseEngine(string databasePath, SQLiteOpenFlags openFlags)
            : base(databasePath, openFlags, true)
        {
        }

        /// <summary>
        /// Closes the separate handle first, if UglyDBInstance ever opened it, and then the base
        /// connection.
        /// </summary>
        public void Close()
        {
            if (m_uglyInstance != null)
            {
                SQLitePCL.raw.sqlite3_close(m_uglyInstance);
            }
            base.Close();
        }

        /// <summary>
        /// Packs major and minor into one number, major*1000+minor, so both compare in one step.
        /// For example, a stored 2.5 gives 2005 and code constants 2.7 give 2007, so 2005 &lt;=
        /// 2007 is true, while a database newer than the code returns false. First() throws on an
        /// empty version table rather than returning null.
        /// </summary>
        public bool CheckVersion()
        {
            GDB_Version version = this.Table<GDB_Version>().First();
            return version != null && ((version.Major * 1000) + version.Minor) <= ((GDB_Version.MAJOR_VERSION * 1000) + GDB_Version.MINOR_VERSION);
        }

        /// <summary>
        /// Opens the second handle lazily on the base connection's DatabasePath after initializing
        /// the SQLitePCL provider. It registers acc3d on that handle only, so SQL that calls acc3d
        /// has to run through this handle and not through the base connection.
        /// </summary>
        public sqlite3 UglyDBInstance()
        {
            if (m_uglyInstance == null)
            {
                SQLitePCL.Batteries_V2.Init();
                SQLitePCL.raw.sqlite3_open(base.DatabasePath, out m_uglyInstance);
                // acc3d is registered with exactly two arguments, so SQL that calls it with any
                // other count fails on this handle.
                SQLitePCL.raw.sqlite3_create_function(m_uglyInstance, "acc3d", 2, null, new SQLitePCL.delegate_function_scalar(Compute3DAccuracy));
            }
            return m_uglyInstance;
        }

        public ISurveyDataset SurveyDataset { get; }

        /// <summary>
        /// Returns every vertex link of one feature, found by feature class row id and object id.
        /// When strQuery is given it is appended verbatim after AND as an extra SQL condition, e.g.
        /// "FVID&gt;3". Returns null when the class has no row or the query throws, and an empty
        /// list when the feature has no links.
        /// </summary>
        public List<GDB_FVToSP> GetFeatureLinkInfo(IObject ftObj, string strQuery = null)
        {
            try
            {
                var objClass = ftObj.ObjectClass;
                var ftClass = SearchFeatureClass(objClass);
                if (ftClass == null)
                {
                    return null;
                }

                long lngOID = ftObj.ObjId;
                int nFCID = ftClass.Id;
                string strTable = typeof(GDB_FVToSP).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE FCID={nFCID} AND FOID={lngOID}{(string.IsNullOrEmpty(strQuery) ? "" : " AND " + strQuery)}");
                return command.ExecuteQuery<GDB_FVToSP>();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }
        /// <summary>
        /// Lists every vertex link that points at one survey point, across all feature classes.
        /// Returns null if the query throws and an empty list when nothing refers to the point.
        /// </summary>
        public List<GDB_FVToSP> GetFeatureLinkInfoBySurveyPoint(int nSPID)
        {
            try
            {
                string strTable = typeof(GDB_FVToSP).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE SPID={nSPID}");
                return command.ExecuteQuery<GDB_FVToSP>();
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Returns the SPID linked to one vertex, or 0 when the class or the link does not exist or
        /// the lookup throws; UpdateSurveyPointLink treats 0 as "no link". One link per vertex is
        /// expected: if several rows match, the first one is used and the duplicate is logged.
        /// </summary>
        public int GetLinkedSurveyPointId(IObject ftObj, int nVertexIndex)
        {
            int index = 0;
            try
            {
                var objClass = ftObj.ObjectClass;
                var ftClass = SearchFeatureClass(objClass);
                if (ftClass == null)
                {
                    return 0;
                }
                long lngOID = ftObj.ObjId;
                int nFCID = ftClass.Id;
                string strTable = typeof(GDB_FVToSP).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE FCID={nFCID} AND FOID={lngOID} AND FVID={nVertexIndex}");
                List<GDB_FVToSP> lst = command.ExecuteQuery<GDB_FVToSP>();
                if (lst != null && 0 < lst.Count)
                {
                    index = lst[0].SPID;
                    if (1 < lst.Count)
                    {
                        log.Error($"Multiple entries in FVToSP found. FCID:{nFCID} FOID:{lngOID} FVID:{nVertexIndex}");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return index;
        }

        /// <summary>
        /// Feature class rows are keyed by name plus dataset. The dataset is the file name of the
        /// workspace path for CAD object classes and null otherwise, so one class name in two CAD
        /// files gives two rows. With bAdd set, a missing row is inserted and returned; without it,
        /// a missing class yields null.
        /// </summary>
        public GDB_FeatureClass SearchFeatureClass(IObjectClass objClass, bool bAdd = false)
        {
            IDataset ds = (IDataset)objClass;
            string strClassName = ds.Name;
            string strDatasetName = null;
            if (trycast<ICadObjectClass>.obj(objClass))
            {
                strDatasetName = global::System.IO.Path.GetFileName(ds.Workspace.Name);
            }
            GDB_FeatureClass featureClass = this.Table<GDB_FeatureClass>().Where(x => x.Name == strClassName && x.Dataset == strDatasetName).FirstOrDefault();
            if (featureClass == null && bAdd)
            {
                featureClass = new GDB_FeatureClass() { Name = strClassName, Dataset = strDatasetName };
                this.Insert(featureClass);
            }
            return featureClass;
        }

        /// <summary>
        /// Removes survey point nSPID and every row that depends on it, its vertex links included,
        /// by passing the single id as the list DeleteSurveyPoints expects.
        /// </summary>
        public void RemoveFeatureLinks(int nSPID)
        {
            this.RunInTransaction(() =>
            {
                this.DeleteSurveyPoints(nSPID.ToString());
            });
        }

        /// <summary>
        /// Finds the class row through SearchFeatureClass, by name and dataset, so a class of the
        /// same name in another CAD file keeps its row and the rows keyed by it.
        /// </summary>
        public void RemoveFeatureClass(IObjectClass objectClass)
        {
            GDB_FeatureClass featureClass = null;
            featureClass = this.SearchFeatureClass(objectClass);
            if (featureClass == null)
            {
                return;
            }
            this.RunInTransaction(() =>
            {
                string strSelectTable = typeof(GDB_FVToSP).Name;
                // The inner query groups links by SPID and keeps groups of exactly one row,
                // meaning survey points referenced by a single vertex. The outer filter keeps
                // those whose single link belongs to this class. For example, SPID 7 linked once
                // from class 3 qualifies, while SPID 8 linked from classes 3 and 4 survives.
                var command = CreateCommand($"SELECT * FROM (SELECT * FROM {strSelectTable} GROUP BY SPID HAVING COUNT(*) = 1) WHERE FCID={featureClass.Id}");
                List<GDB_FVToSP> lst = command.ExecuteQuery<GDB_FVToSP>();
                if (0 < lst.Count)
                {
                    // Deleting these points also removes their links, so the DELETE below only has
                    // to clear the links of shared points.
                    this.DeleteSurveyPoints(string.Join(',', lst.Select(x => x.SPID.ToString())));
                }
                // The featureClass object still holds its Id after Delete, so the cleanup
                // statements below can keep using featureClass.Id.
                this.Delete(featureClass);

                string strLinkTable = typeof(GDB_FVToSP).Name;
                // Drops the remaining links, attachment rows and sync rows of the class;
                // attachment files on disk are not touched by these statements.
                command = CreateCommand($"DELETE FROM {strLinkTable} WHERE FCID={featureClass.Id}");
                command.ExecuteNonQuery();
                string strAttachmentTable = typeof(GDB_FeatureAttachment).Name;
                command = CreateCommand($"DELETE FROM {strAttachmentTable} WHERE FCID={featureClass.Id}");
                command.ExecuteNonQuery();
                string strSyncTable = typeof(GDB_FeatureSync).Name;
                command = CreateCommand($"DELETE FROM {strSyncTable} WHERE FCID={featureClass.Id}");
                command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Applies the same orphan rule as RemoveFeatureClass, narrowed to one feature. Survey
        /// points with exactly one link overall, belonging to this feature, are deleted outright.
        /// Every remaining link of the feature is then removed, so shared points lose only this
        /// feature's reference.
        /// </summary>
        public void RemoveSurveyPointLinks(IObject ftObj)
        {
            this.RunInTransaction(() =>
            {
                var featureClass = SearchFeatureClass(ftObj.ObjectClass);
                if (featureClass == null)
                {
                    return;
                }
                string strSelectTable = typeof(GDB_FVToSP).Name;
                var command = CreateCommand($"SELECT * FROM (SELECT * FROM {strSelectTable} GROUP BY SPID HAVING COUNT(*) = 1) WHERE FCID={featureClass.Id} AND FOID={ftObj.ObjId}");
                List<GDB_FVToSP> lst = command.ExecuteQuery<GDB_FVToSP>();
                if (0 < lst.Count)
                {
                    this.DeleteSurveyPoints(string.Join(',', lst.Select(x => x.SPID.ToString())));
                }
                string strLinkTable = typeof(GDB_FVToSP).Name;
                command = CreateCommand($"DELETE FROM {strLinkTable} WHERE FCID={featureClass.Id} AND FOID={ftObj.ObjId}");
                command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Removes the link of one vertex and, when bVertexDeleted is set, closes the gap in vertex
        /// numbering. It resets the vertex point's id and standard deviations, then, unless
        /// bKeepSurveyPoint is set, deletes the old survey point once no link refers to it.
        /// </summary>
        public void RemoveSurveyPointLink(IObject obj, int nVertexIndex, bool bVertexDeleted, bool bKeepSurveyPoint = false)
        {
            this.RunInTransaction(() =>
            {
                GDB_FeatureClass featureClass = this.SearchFeatureClass(obj.ObjectClass);
                if (featureClass == null)
                {
                    return;
                }

                // select old entry to detect no longer used survey points
                string strSelectTable = typeof(GDB_FVToSP).Name;
                // Only holds FCID and FOID for the statements below; it is never inserted.
                GDB_FVToSP entry = new GDB_FVToSP() { FCID = featureClass.Id, FOID = obj.ObjId };
                var command = CreateCommand($"SELECT * FROM {strSelectTable} WHERE FCID={entry.FCID} AND FOID={entry.FOID} AND FVID={nVertexIndex}");
                // Read before the delete so that the old SPID is still known for the orphan check
                // at the end.
                List<GDB_FVToSP> lst = command.ExecuteQuery<GDB_FVToSP>();

                // remove old entry
                string strDeleteTable = typeof(GDB_FVToSP).Name;
                command = CreateCommand($"DELETE FROM {strDeleteTable} WHERE FCID={entry.FCID} AND FOID={entry.FOID} AND FVID={nVertexIndex}");
                command.ExecuteNonQuery();

                var shape = ((IGeoObject)obj).Shape;
                var ptColl = cast<IPointCollection>.obj(shape);
                // Links above a removed vertex are shifted down by one, so deleting vertex 2
                // renumbers links 3 and 4 to 2 and 3. No shift is made when nVertexIndex is not
                // below the shape's current NumPoints - 1.
                if (bVertexDeleted && ptColl != null && nVertexIndex < ptColl.NumPoints - 1)
                {
                    string strUpdateTable = typeof(GDB_FVToSP).Name;
                    command = CreateCommand($"UPDATE {strUpdateTable} SET FVID=FVID-1 WHERE FCID={entry.FCID} AND FOID={entry.FOID} AND FVID>{nVertexIndex}");
                    command.ExecuteNonQuery();
                }

                // For a point collection the vertex at nVertexIndex is read; for a single-point
                // shape the point itself is used. Its Id is set to 0, the same value
                // GetLinkedSurveyPointId returns for an unlinked vertex, and its deviations are
                // set to NaN.
                var pt = ptColl != null ? ptColl.get_Point(nVertexIndex) : cast<IPoint>.obj(shape);
                if (pt != null)
                {
                    pt.Id = 0;
                    pt.SetStandardDeviations(double.NaN, double.NaN, double.NaN);
                }

                // remove survey point if not referenced anymore
                if (!bKeepSurveyPoint && lst != null && 0 < lst.Count)
                {
                    // Only the first old row is considered. After the earlier DELETE, any link
                    // still pointing at that SPID keeps the survey point alive.
                    int nOldSPID = lst[0].SPID;
                    string strCheckTable = typeof(GDB_FVToSP).Name;
                    command = CreateCommand($"SELECT * FROM {strCheckTable} WHERE SPID={nOldSPID}");
                    lst = command.ExecuteQuery<GDB_FVToSP>();
                    if (lst == null || 0 == lst.Count)
                    {
                        this.DeleteSurveyPoints(nOldSPID.ToString());
                    }
                }
            });
        }

        /// <summary>
        /// Adds a link for one vertex and creates the feature class row if needed. With bNewVertex
        /// set, links at or above nVertexIndex first move up by one, so inserting at 1 turns links
        /// 1,2 into 2,3 and the new link takes index 1 alone. With bNewVertex false nothing is
        /// shifted or removed, which is why UpdateSurveyPointLinks removes the old links before
        /// inserting.
        /// </summary>
        public void InsertSurveyPointLink(IObject obj, int nVertexIndex, int nSurveyPtId, bool bNewVertex = true)
        {
            this.RunInTransaction(() =>
            {
                GDB_FeatureClass featureClass = this.SearchFeatureClass(obj.ObjectClass, true);
                var ptColl = cast<IPointCollection>.obj(((IGeoObject)obj).Shape);
                GDB_FVToSP fvsp = new GDB_FVToSP()
                {
                    FCID = featureClass.Id,
                    FOID = obj.ObjId,
                    FVID = nVertexIndex,
                    SPID = nSurveyPtId
                };

                // The shift is skipped when nVertexIndex is not below the shape's NumPoints - 1,
                // e.g. for an index at the end of the collection.
                if (bNewVertex && ptColl != null && nVertexIndex < ptColl.NumPoints - 1)
                {
                    string strTable = typeof(GDB_FVToSP).Name;
                    var command = CreateCommand($"UPDATE {strTable} SET FVID=FVID+1 WHERE FCID={fvsp.FCID} AND FOID={fvsp.FOID} AND FVID>={nVertexIndex}");
                    command.ExecuteNonQuery();
                }
                this.Insert(fvsp);
            });
        }

        /// <summary>
        /// Sets the survey point of one vertex. An id of 0 means unlink and hands over to
        /// RemoveSurveyPointLink without renumbering. No existing link means a plain insert, which
        /// runs outside RunInTransaction. Otherwise the row is rewritten in place and the previous
        /// point is deleted if nothing refers to it.
        /// </summary>
        public void UpdateSurveyPointLink(IObject ftObj, int nVertexIndex, int nSurveyPtId)
        {
            if (nSurveyPtId == 0)
            {
                this.RemoveSurveyPointLink(ftObj, nVertexIndex, false);
                return;
            }
            var featureClass = this.SearchFeatureClass(ftObj.ObjectClass, bAdd: true);
            // Get old survey point
            int nOldSPID = this.GetLinkedSurveyPointId(ftObj, nVertexIndex);
            if (nOldSPID == 0)
            {
                // insert new entry
                var fvsp = new GDB_FVToSP()
                {
                    FCID = featureClass.Id,
                    FOID = ftObj.ObjId,
                    FVID = nVertexIndex,
                    SPID = nSurveyPtId
                };
                this.Insert(fvsp);
                return;
            }

            this.RunInTransaction(() =>
            {
                // update existing entry
                string strUpdateTable = typeof(GDB_FVToSP).Name;
                // The SET repeats the key columns with the values of the WHERE clause, so in
                // effect only SPID changes.
                var command = CreateCommand($"UPDATE {strUpdateTable} SET FCID={featureClass.Id},FOID={ftObj.ObjId},FVID={nVertexIndex},SPID={nSurveyPtId} WHERE FCID={featureClass.Id} AND FOID={ftObj.ObjId} AND FVID={nVertexIndex}");
                command.ExecuteNonQuery();

                // check old survey point
                string strCheckTable = typeof(GDB_FVToSP).Name;
                command = CreateCommand($"SELECT * FROM {strCheckTable} WHERE SPID={nOldSPID}");
                var lst = command.ExecuteQuery<GDB_FVToSP>();
                // If the old and new SPID are equal, the row just updated still refers to the
                // point and it stays. Otherwise the point is deleted with its dependent rows
                // through DeleteSurveyPoints, as RemoveSurveyPointLink does.
                if (lst == null || 0 == lst.Count)
                {
                    this.DeleteSurveyPoints(nOldSPID.ToString());
                }
            });
        }

        /// <summary>
        /// Carries vertex links over after a reshape. As the loop reads it, the result of
        /// SearchCommonPoints maps each new vertex index i to the matching old index, or to -1
        /// where no old vertex matches. An old link found at position i is kept when i equals its
        /// FVID and otherwise removed, keeping its survey point, and re-added at i; an unmatched old
        /// link is removed. For example, {0,-1,1,2} keeps link 0 and moves links 1 and 2 to 2 and 3.
        /// </summary>
        public void UpdateSurveyPointLinks(IObject ftObj, IGeometry oldShape, IGeometry newShape)
        {
            this.RunInTransaction(() =>
            {
                List<GDB_FVToSP> lstOld = GetFeatureLinkInfo(ftObj);
                if (lstOld != null)
                {
                    var nIndices = CoordUtil.SearchCommonPoints(cast<IPointCollection>.obj(newShape), cast<IPointCollection>.obj(oldShape));
                    if (nIndices != null)
                    {
                        List<int> lstVertInd = new List<int>();
                        List<GDB_FVToSP> lstInsert = new List<GDB_FVToSP>();
                        foreach (var old in lstOld)
                        {
                            bool bFound = false;
                            // The loop stops at the first position that holds this old index, so
                            // if a value repeats in nIndices the link moves only to its earliest
                            // position.
                            for (int i = 0; i < nIndices.Count() && !bFound; i++)
                            {
                                if (nIndices[i] != -1 && old.FVID == nIndices[i])
                                {
                                    bFound = true;
                                    // Vertex index changed -> recalculate
                                    if (i != old.FVID)
                                    {
                                        lstVertInd.Add(old.FVID);
                                        lstInsert.Add(new GDB_FVToSP() { FCID = old.FCID, FOID = old.FOID, FVID = i, SPID = old.SPID });
                                    }
                                }
                            }
                            // point removed -> remove link to survey point
                            if (!bFound)
                            {
                                lstVertInd.Add(old.FVID);
                            }
                        }
                        // remove unused links; a survey point that a link inserted below refers
                        // to stays
                        foreach (var i in lstVertInd)
                        {
                            RemoveSurveyPointLink(ftObj, i, false, lstInsert.Exists(l => l.SPID == lstOld.Find(o => o.FVID == i).SPID));
                        }
                        // insert new links
                        foreach (var l in lstInsert)
                        {
                            InsertSurveyPointLink(ftObj, l.FVID, l.SPID, false);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Shifts object ids in the link, sync and attachment tables. Each pair is read as Key =
        /// amount to subtract and Value = first FOID it applies to. Pair k covers FOIDs from its
        /// Value up to the next pair's Value, and the last pair covers everything above, so the
        /// ranges are non-empty only when the Values ascend. For example, pairs (1,10),(3,20) turn
        /// FOID 12 into 11 and FOID 25 into 22.
        /// </summary>
        public void UpdateObjectIds(IObjectClass objectClass, List<KeyValuePair<long, long>> lst)
        {
            var featureClass = SearchFeatureClass(objectClass);
            if (featureClass != null)
            {
                this.RunInTransaction(() =>
                {
                    int nFCID = featureClass.Id;
                    for (int k = 0; k < lst.Count; k++)
                    {
                        string strCmd = $"SET FOID=FOID-{lst[k].Key} WHERE FCID={nFCID} AND FOID>={lst[k].Value}";
                        if (k < lst.Count - 1)
                        {
                            strCmd += $" AND FOID<{lst[k + 1].Value}";
                        }
                        string strLinkTable = typeof(GDB_FVToSP).Name;
                        var command = CreateCommand($"UPDATE {strLinkTable} {strCmd}");
                        command.ExecuteNonQuery();
                        string strSyncTable = typeof(GDB_FeatureSync).Name;
                        command = CreateCommand($"UPDATE {strSyncTable} {strCmd}");
                        command.ExecuteNonQuery();
                        string strAttachmentTable = typeof(GDB_FeatureAttachment).Name;
                        command = CreateCommand($"UPDATE {strAttachmentTable} {strCmd}");
                        command.ExecuteNonQuery();
                    }
                });
            }
        }

        /// <summary>
        /// Rebuilds a computation from its stored row. The row's Type string is tried against each
        /// loaded assembly through Assembly.GetType, which expects a full type name, and the first
        /// match is created with a constructor taking this engine and the row. Returns null when no
        /// row exists, no assembly knows the type, or anything throws, including a missing matching
        /// constructor.
        /// </summary>
        public IComputation LoadComputation(int nCompId, ISpatialReference crdSys, IDatumTransformation datTrf)
        {
            try
            {
                string strTable = typeof(GDB_Computation).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE Id={nCompId}");
                List<GDB_Computation> lst = command.ExecuteQuery<GDB_Computation>();
                if (lst == null || 0 == lst.Count)
                {
                    return null;
                }
                global::System.Type t = null;
                var dots = global::System.AppDomain.CurrentDomain.GetAssemblies();
                // The loop has an empty body. The assignment inside the condition stops it at the
                // first assembly that resolves the name, and t stays null if none does.
                for (int i = 0; i < dots.Count() && null == (t = dots[i].GetType(lst[0].Type)); i++);


                if (t != null)
                {
                    var comp = (IComputation)global::System.Activator.CreateInstance(t, new object[] { this, lst[0] });
                    comp.SpatialReference = crdSys;
                    comp.DatumTransformation = datTrf;
                    return comp;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Wraps the first row with this Id in a SurveyPoint bound to this engine; returns null
        /// when no row exists or the query throws.
        /// </summary>
        public ISurveyPoint GetSurveyPointById(int nSPID)
        {
            try
            {
                string strTable = typeof(SDB_SurveyPoint).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE Id={nSPID}");
                List<SDB_SurveyPoint> lst = command.ExecuteQuery<SDB_SurveyPoint>();
                if (lst == null || 0 == lst.Count)
                {
                    return null;
                }
                return new SurveyPoint(this, lst[0]);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Builds a survey point object without issuing an insert in this method. With no name
        /// given, it is named after the current UTC time in milliseconds, taken from DateTime ticks
        /// divided by 10000.
        /// </summary>
        public ISurveyPoint CreateSurveyPoint(string strName = null)
        {
            SDB_SurveyPoint surveyPt = new SDB_SurveyPoint()
            {
                Name = string.IsNullOrEmpty(strName) ? $"{ (long)(DateTime.UtcNow.Ticks / 10000d) }" : strName
            };
            return new SurveyPoint(this, surveyPt);
        }

        /// <summary>
        /// Removes the processed-point rows of one survey point and keeps the survey point itself.
        /// A null argument returns without raising the event.
        /// </summary>
        public void DeleteProcessedPoint(ISurveyPoint surveyPt)
        {
            if (surveyPt == null)
            {
                return;
            }
            this.RunInTransaction(() =>
            {
                string strTable = typeof(SDB_ProcessedPoint).Name;
                var command = CreateCommand($"DELETE FROM {strTable} WHERE SurveyPointId={surveyPt.Id}");
                command.ExecuteNonQuery();
            });
            OnProcessedPointsDeleted?.Invoke();
        }

        /// <summary>
        /// A class counts as synchronizable when its row exists and has a non-empty SyncTarget. A
        /// missing row is not created here, and errors give false.
        /// </summary>
        public bool IsSynchronizable(IFeatureClass ftClass)
        {
            try
            {
                GDB_FeatureClass featureClass = SearchFeatureClass((IObjectClass)ftClass, false);
                if (featureClass != null && !string.IsNullOrEmpty(featureClass.SyncTarget))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return false;
        }

        /// <summary>
        /// Looks the class up by name and dataset through SearchFeatureClass. SyncState.None is
        /// returned for an unknown class, a class without SyncTarget, a feature without a sync
        /// row, and on errors.
        /// </summary>
        public SyncState GetSynchronizationState(IFeatureObject ftObject)
        {
            try
            {
                GDB_FeatureClass featureClass = null;
                featureClass = this.SearchFeatureClass(ftObject.ObjectClass);
                if (featureClass == null || string.IsNullOrEmpty(featureClass.SyncTarget))
                {
                    return SyncState.None;
                }
                string strTable = typeof(GDB_FeatureSync).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE FCID={featureClass.Id} AND FOID='{ftObject.ObjId}'");
                GDB_FeatureSync sync = command.ExecuteQuery<GDB_FeatureSync>().FirstOrDefault<GDB_FeatureSync>();
                if (sync != null)
                {
                    return sync.State;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return SyncState.None;
        }

        /// <summary>
        /// Deletes a computation and what only it used; an id of 0 returns at once. A constraint is
        /// orphaned when this computation is its only COMP2GCSTR row. Candidate survey points are
        /// those of the computation plus those of orphaned constraints. A candidate survives if
        /// another computation, or a constraint outside the orphaned set, still lists it.
        /// </summary>
        public void DeleteComputation(int nCompId)
        {
            if (nCompId == 0)
            {
                return;
            }
            this.RunInTransaction(() =>
            {
                // delete geometry constraint if no other computation uses it
                string strSubQueryTable = typeof(GDB_COMP2GCSTR).Name;
                string strQuery = $"SELECT GCID FROM { strSubQueryTable } WHERE CompId={nCompId}";
                string strComp2GcTable = typeof(GDB_COMP2GCSTR).Name;
                // The subquery yields this computation's constraints; grouping all their
                // COMP2GCSTR rows and keeping COUNT=1 leaves the ones no other computation shares.
                // For example, if constraints 4 and 5 belong here and 5 also belongs to
                // computation 9, only 4 is collected.
                var cmd = CreateCommand($"SELECT * FROM {strComp2GcTable} WHERE GCID IN ({strQuery}) GROUP BY GCID HAVING COUNT(*)=1");
                List<GDB_COMP2GCSTR> lst = cmd.ExecuteQuery<GDB_COMP2GCSTR>();
                string strGCIDs = string.Join(',', lst.Select(x => x.GCID.ToString()));
                string strComp2SpTable = typeof(GDB_COMP2SP).Name;
                strQuery = $"SELECT SPID FROM {strComp2SpTable} WHERE CompId={nCompId}";
                if (!string.IsNullOrEmpty(strGCIDs))
                {
                    string strGc2SpTable = typeof(GDB_GCSTR2SP).Name;
                    // UNION merges duplicates, so a point in both the computation and an orphaned
                    // constraint appears once. The rows are read back as GDB_COMP2SP only to reach
                    // SPID.
                    strQuery += $" UNION SELECT SPID FROM {strGc2SpTable} WHERE GCID IN ({strGCIDs})";
                }
                string strSPIds = string.Empty;
                cmd = CreateCommand(strQuery);
                var lstComp2SP = cmd.ExecuteQuery<GDB_COMP2SP>();
                strSPIds = string.Join(',', lstComp2SP.Select(x => x.SPID));
                if (!string.IsNullOrEmpty(strSPIds))
                {
                    string strOtherComp2SpTable = typeof(GDB_COMP2SP).Name;
                    // Finds candidates still used elsewhere, by other computations or by
                    // constraints not being deleted. The Where below keeps only candidates missing
                    // from that list, so candidates 11,12 with 12 used by computation 9 leave 11.
                    strQuery = $"SELECT SPID FROM {strOtherComp2SpTable} WHERE CompId!={nCompId} AND SPID IN ({strSPIds})";
                    if (!string.IsNullOrEmpty(strGCIDs))
                    {
                        string strOtherGc2SpTable = typeof(GDB_GCSTR2SP).Name;
                        strQuery += $" UNION SELECT SPID FROM {strOtherGc2SpTable} WHERE GCID NOT IN ({strGCIDs}) AND SPID IN ({strSPIds})";
                    }
                    cmd = CreateCommand(strQuery);
                    var lst3 = cmd.ExecuteQuery<GDB_COMP2SP>();
                    strSPIds = string.Join(',', lstComp2SP.Where(x => (lst3.Find(y => y.SPID == x.SPID) == null)).Select(x => x.SPID.ToString()));
                }
                // Constraint links and rows are removed before the computation's own link rows.
                // Everything here runs in one transaction, so an exception rolls it all back.
                if (!string.IsNullOrEmpty(strGCIDs))
                {
                    string strDeleteGc2SpTable = typeof(GDB_GCSTR2SP).Name;
                    cmd = CreateCommand($"DELETE FROM {strDeleteGc2SpTable} WHERE GCID IN ({strGCIDs})");
                    cmd.ExecuteNonQuery();
                    string strConstraintTable = typeof(GDB_GeometryConstraint).Name;
                    cmd = CreateCommand($"DELETE FROM {strConstraintTable} WHERE Id IN ({strGCIDs})");
                    cmd.ExecuteNonQuery();
                }
                string strDeleteComp2SpTable = typeof(GDB_COMP2SP).Name;
                cmd = CreateCommand($"DELETE FROM {strDeleteComp2SpTable} WHERE CompId={nCompId}");
                cmd.ExecuteNonQuery();
                string strDeleteComp2GcTable = typeof(GDB_COMP2GCSTR).Name;
                cmd = CreateCommand($"DELETE FROM {strDeleteComp2GcTable} WHERE CompId={nCompId}");
                cmd.ExecuteNonQuery();
                string strComputationTable = typeof(GDB_Computation).Name;
                cmd = CreateCommand($"DELETE FROM {strComputationTable} WHERE Id={nCompId}");
                cmd.ExecuteNonQuery();
                // Called last, with the filtered list; an empty string makes DeleteSurveyPoints
                // return at once. Because DeleteSurveyPoints also drops computations and
                // constraints tied to its points, the survivor check above keeps shared points out
                // of this call.
                DeleteSurveyPoints(strSPIds);
            });
        }

        /// <summary>
        /// Takes a comma-separated id list such as "3,7,12" that is pasted into IN (...) clauses,
        /// so it is expected to hold numeric ids. It deletes the points with their offsets,
        /// processed points, GNSS metadata, device offset links and vertex links, then any
        /// constraint and computation that referred to them. Called inside another
        /// RunInTransaction, it nests into the caller's transaction.
        /// </summary>
        public void DeleteSurveyPoints(string strPtIds)
        {
            if (string.IsNullOrEmpty(strPtIds))
            {
                return;
            }
            this.RunInTransaction(() =>
            {
                string strSurveyPointTable = typeof(SDB_SurveyPoint).Name;
                var cmd = CreateCommand($"DELETE FROM {strSurveyPointTable} WHERE Id IN ({strPtIds})");
                cmd.ExecuteNonQuery();
                string strOffsetTable = typeof(SDB_SurveyPointOffset).Name;
                cmd = CreateCommand($"DELETE FROM {strOffsetTable} WHERE SurveyPointId IN ({strPtIds})");
                cmd.ExecuteNonQuery();
                string strProcessedTable = typeof(SDB_ProcessedPoint).Name;
                cmd = CreateCommand($"DELETE FROM {strProcessedTable} WHERE SurveyPointId IN ({strPtIds})");
                cmd.ExecuteNonQuery();
                string strGnssTable = typeof(SDB_GnssMetadata).Name;
                cmd = CreateCommand($"DELETE FROM {strGnssTable} WHERE SurveyPointId IN ({strPtIds})");
                cmd.ExecuteNonQuery();
                string strDeviceOffsetTable = typeof(SDB_DEVOFS2SP).Name;
                cmd = CreateCommand($"DELETE FROM {strDeviceOffsetTable} WHERE SPID IN ({strPtIds})");
                cmd.ExecuteNonQuery();
                string strLinkTable = typeof(GDB_FVToSP).Name;
                cmd = CreateCommand($"DELETE FROM {strLinkTable} WHERE SPID IN ({strPtIds})");
                cmd.ExecuteNonQuery();

                // delete geometry constraint if used
                string strGc2SpTable = typeof(GDB_GCSTR2SP).Name;
                // The GCIDs are read before their link rows are deleted, because the constraint
                // ids are still needed after that.
                cmd = CreateCommand($"SELECT * FROM {strGc2SpTable} WHERE SPID IN ({strPtIds})");
                var lstGCSTR2SP = cmd.ExecuteQuery<GDB_GCSTR2SP>();
                if (lstGCSTR2SP != null && 0 <  lstGCSTR2SP.Count)
                {
                    // Any constraint touching one of these points is deleted as a whole.
                    string strGCIDs = string.Join(',', lstGCSTR2SP.Select(x => x.GCID.ToString()));
                    string strDeleteGc2SpTable = typeof(GDB_GCSTR2SP).Name;
                    cmd = CreateCommand($"DELETE FROM {strDeleteGc2SpTable} WHERE SPID IN ({strPtIds})");
                    cmd.ExecuteNonQuery();
                    string strConstraintTable = typeof(GDB_GeometryConstraint).Name;
                    cmd = CreateCommand($"DELETE FROM {strConstraintTable} WHERE Id IN ({strGCIDs})");
                    cmd.ExecuteNonQuery();

                    // delete computation if used
                    string strComp2GcTable = typeof(GDB_COMP2GCSTR).Name;
                    // Computations tied to a deleted constraint are deleted as well, together with
                    // their COMP2GCSTR rows for those constraints.
                    cmd = CreateCommand($"SELECT * FROM {strComp2GcTable} WHERE GCID IN ({strGCIDs})"); 
                    var lstCOMP2GCSTR = cmd.ExecuteQuery<GDB_COMP2GCSTR>();
                    if (lstCOMP2GCSTR != null && 0 < lstCOMP2GCSTR.Count)
                    {
                        string strComps = string.Join(',', lstCOMP2GCSTR.Select(x => x.CompId.ToString()));
                        string strDeleteComp2GcTable = typeof(GDB_COMP2GCSTR).Name;
                        cmd = CreateCommand($"DELETE FROM {strDeleteComp2GcTable} WHERE GCID IN ({strGCIDs})");
                        cmd.ExecuteNonQuery();
                        string strGcComputationTable = typeof(GDB_Computation).Name;
                        cmd = CreateCommand($"DELETE FROM {strGcComputationTable} WHERE Id IN ({strComps})");
                        cmd.ExecuteNonQuery();
                    }
                }

                // delete computation if used
                string strComp2SpTable = typeof(GDB_COMP2SP).Name;
                // Same cleanup for computations linked directly to one of the points; strComps may
                // repeat an id, which IN accepts.
                cmd = CreateCommand($"SELECT * FROM { strComp2SpTable } WHERE SPID IN ({ strPtIds})");
                var lstComp2SP = cmd.ExecuteQuery<GDB_COMP2SP>();
                if (lstComp2SP != null && 0 < lstComp2SP.Count)
                {
                    string strComps = string.Join(',', lstComp2SP.Select(x => x.CompId.ToString()));
                    string strDeleteComp2SpTable = typeof(GDB_COMP2SP).Name;
                    cmd = CreateCommand($"DELETE FROM {strDeleteComp2SpTable} WHERE SPID IN ({strPtIds})");
                    cmd.ExecuteNonQuery();
                    string strComputationTable = typeof(GDB_Computation).Name;
                    cmd = CreateCommand($"DELETE FROM {strComputationTable} WHERE Id IN ({strComps})");
                    cmd.ExecuteNonQuery();
                }
            });
            OnSurveyPointsDeleted?.Invoke();
        }

        /// <summary>
        /// Unlike the other queries this one binds values as parameters, and Type is compared as
        /// its integer value. A null name, or a null or empty serial, is matched against '' and so
        /// finds rows holding an empty string, not rows holding NULL.
        /// </summary>
        public SurveyDevice SearchSurveyDevice(string strName, SurveyDeviceType eType, string strSerialNo)
        {
            try
            {
                string strTable = typeof(SDB_SurveyDevice).Name;
                var command = CreateCommand($"SELECT * FROM {strTable} WHERE Name=? AND Type=? AND SerialNo=?", strName ?? "", (int)eType, string.IsNullOrEmpty(strSerialNo) ? "" : strSerialNo);
                List<SDB_SurveyDevice> lst = command.ExecuteQuery<SDB_SurveyDevice>();
                var dev = lst?.FirstOrDefault();
                return dev == null ? null : new SurveyDevice(this, lst[0]);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Unspecified times are relabelled as UTC without shifting the clock value, so 10:00
        /// Unspecified stays 10:00 UTC. Local times are converted with the local time zone's
        /// offset, so 10:00 at UTC+2 becomes 08:00 UTC. UTC values pass through unchanged.
        /// </summary>
        internal static DateTime ConvertTimeToUTC(DateTime dt)
        {
            // Sets DateTimeKind to UTC
            if (dt.Kind == DateTimeKind.Unspecified)
            {
                dt = new DateTime(dt.Ticks, DateTimeKind.Utc);
            }
            else if (dt.Kind == DateTimeKind.Local)
            {
                dt = dt.ToUniversalTime();
            }
            return dt;
        }

        #region Geometry constraint
        /// <summary>
        /// Scalar body of acc3d. It combines horizontal and vertical accuracy as sqrt(xy² + z²),
        /// rounded to three decimals, so acc3d(0.03, 0.04) gives 0.05. Both arguments are read as
        /// doubles, so a NULL argument counts as 0.0.
        /// </summary>
        internal static void Compute3DAccuracy(sqlite3_context ctx, object user_data, sqlite3_value[] args)
        {
            Double dbXYAcc = raw.sqlite3_value_double(args[0]);
            Double dbZAcc = raw.sqlite3_value_double(args[1]);
            var acc3d = Math.Round(Math.Sqrt(Math.Pow(dbXYAcc, 2) + Math.Pow(dbZAcc, 2)), 3);
            raw.sqlite3_result_double(ctx, acc3d);
        }
        #endregion

        #region Attachments
        /// <summary>
        /// Attaches six native callbacks to the given class. Each delegate and its function pointer
        /// is created once per engine and reused for every registered class, and all six pointers
        /// are then passed with the class's m_ip. The pointers target this instance, so the engine
        /// has to stay alive while any registered class can call back.
        /// </summary>
        public void RegisterFeatureClass(IFeatureClass ftClass)
        {
            // attachments
            if (m_fpGetAttachments == IntPtr.Zero)
            {
                this.m_dlgGetAttachments ??= new dlgGetAttachments(this.GetAttachments);
                this.m_fpGetAttachments = Marshal.GetFunctionPointerForDelegate(this.m_dlgGetAttachments);
            }

            if (m_fpSaveAttachment == IntPtr.Zero)
            {
                this.m_dlgSaveAttachment ??= new dlgSaveObjectAttachment(this.SaveAttachment);
                this.m_fpSaveAttachment = Marshal.GetFunctionPointerForDelegate(this.m_dlgSaveAttachment);
            }

            if (m_fpDeleteAttachment == IntPtr.Zero)
            {
                this.m_dlgDeleteAttachment ??= new dlgDeleteObjectAttachment(this.DeleteAttachment);
                this.m_fpDeleteAttachment = Marshal.GetFunctionPointerForDelegate(m_dlgDeleteAttachment);
            }

            // gnss metadata
            if (m_fpGetGnssMetadata == IntPtr.Zero)
            {
                this.m_dlgGetGnssMetadata ??= new dlgGetGnssMetadata(this.GetGnssMetadata);
                this.m_fpGetGnssMetadata = Marshal.GetFunctionPointerForDelegate(this.m_dlgGetGnssMetadata);
            }

            // sync
            if (m_fpIsSynchronizable == IntPtr.Zero)
            {
                this.m_dlgIsSynchronizable ??= new dlgIsSynchronizable(this.IsSynchronizable);
                this.m_fpIsSynchronizable = Marshal.GetFunctionPointerForDelegate(this.m_dlgIsSynchronizable);
            }

            if (m_fpSetObjectSynchronizationData == IntPtr.Zero)
            {
                this.m_dlgSetObjectSynchronizationData ??= new dlgSetObjectSynchronizationData(this.SetObjectSynchronizationData);
                this.m_fpSetObjectSynchronizationData = Marshal.GetFunctionPointerForDelegate(this.m_dlgSetObjectSynchronizationData);
            }

            // finally register delegates
            DatabaseEngine.RegisterMethod_ObjectClass_GetAttachments(ftClass.m_ip, this.m_fpGetAttachments);
            DatabaseEngine.RegisterMethod_ObjectClass_SaveAttachment(ftClass.m_ip, this.m_fpSaveAttachment);
            DatabaseEngine.RegisterMethod_ObjectClass_DeleteAttachment(ftClass.m_ip, this.m_fpDeleteAttachment);
            DatabaseEngine.RegisterMethod_ObjectClass_GetGnssMetadata(ftClass.m_ip, this.m_fpGetGnssMetadata);
            DatabaseEngine.RegisterMethod_ObjectClass_IsSynchronizable(ftClass.m_ip, this.m_fpIsSynchronizable);
            DatabaseEngine.RegisterMethod_ObjectClass_SetObjectSynchronizationData(ftClass.m_ip, this.m_fpSetObjectSynchronizationData);
        }

        /// <summary>
        /// Detaches the six callbacks from one class and zeroes the stored pointers for the whole
        /// engine, so the next RegisterFeatureClass fetches them again from the same delegates,
        /// which the classes still registered keep calling.
        /// </summary>
        public void UnregisterFeatureClass(IFeatureClass ftClass)
        {
            // Reset function pointers
            m_fpGetAttachments = IntPtr.Zero;
            m_fpSaveAttachment = IntPtr.Zero;
            m_fpDeleteAttachment = IntPtr.Zero;
            m_fpGetGnssMetadata = IntPtr.Zero;
            m_fpIsSynchronizable = IntPtr.Zero;
            m_fpSetObjectSynchronizationData = IntPtr.Zero;

            // Unregister methods
            DatabaseEngine.UnregisterMethod_ObjectClass_GetAttachments(ftClass.m_ip);
            DatabaseEngine.UnregisterMethod_ObjectClass_SaveAttachment(ftClass.m_ip);
            DatabaseEngine.UnregisterMethod_ObjectClass_DeleteAttachment(ftClass.m_ip);
            DatabaseEngine.UnregisterMethod_ObjectClass_GetGnssMetadata(ftClass.m_ip);
            DatabaseEngine.UnregisterMethod_ObjectClass_IsSynchronizable(ftClass.m_ip);
            DatabaseEngine.UnregisterMethod_ObjectClass_SetObjectSynchronizationData(ftClass.m_ip);
        }

        /// <summary>
        /// Renames the class row matched by old name and dataset. Its Id stays the same, so every
        /// link, attachment and sync row keyed by FCID stays valid. No match does nothing, and
        /// errors are logged.
        /// </summary>
        public void RenameFeatureClass(string strOldName, string strNewName, string strDataset = null)
        {
            try
            {
                GDB_FeatureClass featureClass = this.Table<GDB_FeatureClass>().Where(x => x.Name == strOldName && x.Dataset == strDataset).FirstOrDefault();
                if (featureClass != null)
                {
                    featureClass.Name = strNewName;
                    this.Update(featureClass);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Picks a subfolder of the workspace path from the MIME type prefix: "image/jpeg" gives
        /// &lt;workspace&gt;/Images and "application/pdf" gives &lt;workspace&gt;/Documents. Any
        /// other type, or a failure while reading the object, is logged and yields null: there is
        /// no folder, and the callers then touch no file.
        /// </summary>
        private string GetAttachmentPath(IObjectAttachment objA)
        {
            string strAttPath = null;
            try
            {
                string strSubFolder = "";
                string strContentType = objA.ContentType;
                if (strContentType.StartsWith("image"))
                {
                    strSubFolder = "Images";
                }
                else if (strContentType.StartsWith("video"))
                {
                    strSubFolder = "Video";
                }
                else if (strContentType.StartsWith("audio"))
                {
                    strSubFolder = "Audio";
                }
                else if (strContentType.StartsWith("application"))
                {
                    strSubFolder = "Documents";
                }
                else
                {
                    throw new Exception("content type not supported");
                }
                strAttPath = global::System.IO.Path.Combine(((IDataset)objA.Object.ObjectClass).Workspace.Name , strSubFolder);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return strAttPath;
        }

        /// <summary>
        /// Native callback that inserts or updates the attachment row for a COM attachment object.
        /// New rows start as SyncStateNew and get a GUID GAID only when the class row has a
        /// ReplicaId. Updates keep New and otherwise move to Updated, so an attachment never
        /// synchronized still reports as new. Returns false on a missing object or any exception.
        /// </summary>
        private bool SaveAttachment(IntPtr ipObj)
        {
            try
            {
                var objA = ComObject<IObjectAttachment>.GetInstance<IObjectAttachment>(ipObj, true);
                if (objA == null || objA.Object == null)
                {
                    return false;
                }

                string strOldAttPath = "";
                GDB_FeatureClass fc = SearchFeatureClass(objA.Object.ObjectClass, true);
                GDB_FeatureAttachment ftA = null;
                if (objA.IsNew())
                {
                    ftA = new GDB_FeatureAttachment()
                    {
                        GAID = fc.ReplicaId == null ? null : Guid.NewGuid().ToString(),
                        State = SyncState.SyncStateNew
                    };
                }
                else
                {
                    ftA = Table<GDB_FeatureAttachment>().Where(x => x.Id == objA.Id).FirstOrDefault();
                    ftA.State = ftA.State == SyncState.SyncStateNew ? SyncState.SyncStateNew : SyncState.SyncStateUpdated;
                    // The old file path is captured before the row fields are overwritten below.
                    // Without a folder it stays empty, so no file is deleted below.
                    string strAttFolder = GetAttachmentPath(objA);
                    strOldAttPath = strAttFolder == null ? "" : global::System.IO.Path.Combine(strAttFolder, ftA.File);
                }

                ftA.Name = string.IsNullOrEmpty(objA.Name) ? global::System.IO.Path.GetFileNameWithoutExtension(objA.Filename) : objA.Name;
                ftA.FCID = fc.Id;
                ftA.FOID = objA.Object.ObjId;
                ftA.Description = objA.Description;
                ftA.ContentType = objA.ContentType;
                // Date is refreshed on every save, in UTC.
                ftA.Date = DateTime.UtcNow;
                ftA.File = objA.Filename;
                if (objA.IsNew())
                {
                    this.Insert(ftA);
                    // ftA.Id after Insert is copied to the COM object; later saves and deletes
                    // look the row up by that Id.
                    objA.Id = ftA.Id;
                }
                else
                {
                    this.Update(ftA);
                    // File names are compared case-insensitively. When the name changed, the
                    // previous file is removed from disk, so photo1.JPG replaced by photo2.jpg
                    // deletes photo1.JPG, while a change of case alone keeps the file.
                    if (!string.Equals(global::System.IO.Path.GetFileName(strOldAttPath).ToLower(), global::System.IO.Path.GetFileName(ftA.File).ToLower()))
                    {
                        if (global::System.IO.File.Exists(strOldAttPath))
                        {
                            global::System.IO.File.Delete(strOldAttPath);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Without a sync target the row is deleted at once. With one, a row still in SyncStateNew
        /// is deleted too, while others are marked SyncStateDeleted and hidden from GetAttachments.
        /// The file is then removed, except when the untracked delete returns early or the content
        /// type has no folder. The result is false when the row change did not affect exactly one
        /// row, or when anything throws.
        /// </summary>
        private bool DeleteAttachment(IntPtr ipObj)
        {
            bool ok = true;
            try
            {
                var objA = ComObject<IObjectAttachment>.GetInstance<IObjectAttachment>(ipObj, true);
                if (objA == null || objA.Object == null)
                {
                    return false;
                }

                var objectClass = (IDataset)objA.Object.ObjectClass;
                // bAdd: true gives a class seen for the first time a row here. That new row has no
                // SyncTarget, so it takes the immediate-delete branch.
                var fc = SearchFeatureClass(objA.Object.ObjectClass, bAdd: true);
                if (fc == null || string.IsNullOrEmpty(fc.SyncTarget))
                {
                    // no replica -> no tracking -> delete immediately
                    if (1 != this.Delete(new GDB_FeatureAttachment() { Id = objA.Id }))
                    {
                        return false;
                    }
                }
                else
                {
                    // replica available -> just mark attachment as deleted
                    var ftA = this.CreateCommand($"SELECT * FROM {typeof(GDB_FeatureAttachment).Name} WHERE Id={objA.Id}")
                        .ExecuteQuery<GDB_FeatureAttachment>().FirstOrDefault<GDB_FeatureAttachment>();

                    // attachment sent. mark attachment as deleted
                    if (ftA.State == SyncState.SyncStateNew)
                    {
                        ok = (1 == this.Delete(new GDB_FeatureAttachment() { Id = objA.Id }));
                    }
                    else
                    {
                        ftA.State = SyncState.SyncStateDeleted;
                        ok = (1 == this.Update(ftA));
                    }
                }
                var strAttFolder = GetAttachmentPath(objA);
                if (strAttFolder != null)
                {
                    var strAttPath = global::System.IO.Path.Combine(strAttFolder, objA.Filename);
                    // File.Delete does not throw when the file is already missing, so a missing file
                    // still reports success.
                    global::System.IO.File.Delete(strAttPath);
                }
            }
            catch (Exception e)
            {
                ok = false;
                log.Error(e);
            }
            return ok;
        }

        /// <summary>
        /// Returns the feature's attachment rows that are not marked deleted, as a JSON array in a
        /// BSTR allocated with Marshal.StringToBSTR; freeing that string is left to the receiver. A
        /// class without a row returns true with IntPtr.Zero, so only the return value marks an
        /// error.
        /// </summary>
        private bool GetAttachments(IntPtr ipFeature, out global::System.IntPtr ipAttachmentDef)
        {
            ipAttachmentDef = IntPtr.Zero;
            try
            {
                // get all attachments
                var feature = ComObject<IFeatureObject>.GetInstance<IFeatureObject>(ipFeature, true);
                var fc = SearchFeatureClass(feature.ObjectClass);
                if (fc == null)
                {
                    return true;
                }
                string strAttachments = JsonConvert.SerializeObject(
                                            this.CreateCommand($"SELECT * FROM {typeof(GDB_FeatureAttachment).Name} " +
                                                $"WHERE FCID={fc.Id} AND FOID={feature.ObjId} AND State!={(int)SyncState.SyncStateDeleted}")
                                            .ExecuteQuery<GDB_FeatureAttachment>().ToArray()
                                        );
                // An empty result is still returned as the JSON text [].
                ipAttachmentDef = Marshal.StringToBSTR(strAttachments);
                return true;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return false;
        }
        #endregion Attachments
        
        #region GNSS metadata
        /// <summary>
        /// Builds a GnssMetadataClass from the survey point, its first metadata row and the antenna
        /// that row names. Missing nullable numbers become NaN, except NumPtsAveraged, which
        /// becomes 0. A missing antenna row leaves Antenna null, but a missing point or metadata
        /// row returns false.
        /// </summary>
        private bool GetGnssMetadata(int nSurveyPtId, out global::System.IntPtr ipGnssMetadata)
        {
            ipGnssMetadata = IntPtr.Zero;
            try
            {
                SDB_SurveyPoint surveyPt;
                surveyPt = this.CreateCommand($"SELECT * FROM {typeof(SDB_SurveyPoint).Name} WHERE Id={nSurveyPtId}")
                    .ExecuteQuery<SDB_SurveyPoint>().FirstOrDefault<SDB_SurveyPoint>();
                if (surveyPt == null)
                {
                    return false;
                }
                SDB_GnssMetadata gnssMetadata;
                gnssMetadata = this.CreateCommand($"SELECT * FROM {typeof(SDB_GnssMetadata).Name} WHERE SurveyPointId={nSurveyPtId}")
                    .ExecuteQuery<SDB_GnssMetadata>().FirstOrDefault<SDB_GnssMetadata>();
                if (gnssMetadata == null)
                {
                    return false;
                }
                IGnssAntenna antenna = null;
                SDB_GnssAntenna ant;
                ant = this.CreateCommand($"SELECT * FROM {typeof(SDB_GnssAntenna).Name} WHERE Id={gnssMetadata.AntennaId}")
                    .ExecuteQuery<SDB_GnssAntenna>().FirstOrDefault<SDB_GnssAntenna>();
                if (ant != null)
                {
                    // Antenna fields are copied one by one into a new object that the metadata
                    // then references.
                    antenna = new GnssAntennaClass();
                    antenna.Id = ant.Id;
                    antenna.Name = ant.Name;
                    antenna.Model = ant.Model;
                    antenna.Type = ant.Type;
                    antenna.Description = ant.Description;
                    antenna.Manufacturer = ant.Manufacturer;
                    antenna.SerialNo = ant.SerialNo;
                    antenna.SerialNoBoard = ant.SerialNoBoard;
                    antenna.EngineVersion = ant.EngineVersion;
                    antenna.FirmwareVersion = ant.FirmwareVersion;
                }
                var metadata = new GnssMetadataClass();
                metadata.Id = gnssMetadata.Id;
                metadata.Antenna = antenna;
                metadata.PDOP = (!gnssMetadata.PDOP.HasValue) ? Double.NaN : gnssMetadata.PDOP.Value;
                metadata.GDOP = (!gnssMetadata.GDOP.HasValue) ? Double.NaN : gnssMetadata.GDOP.Value;
                metadata.HDOP = (!gnssMetadata.HDOP.HasValue) ? Double.NaN : gnssMetadata.HDOP.Value;
                metadata.TDOP = (!gnssMetadata.TDOP.HasValue) ? Double.NaN : gnssMetadata.TDOP.Value;
                metadata.VDOP = (!gnssMetadata.VDOP.HasValue) ? Double.NaN : gnssMetadata.VDOP.Value;
                // The solution type comes from the survey point's PositionType, not from the
                // metadata row.
                metadata.SolutionType = (int)surveyPt.PositionType;
                metadata.AntennaHeight = gnssMetadata.AntennaHeight;
                metadata.NumPtsAveraged = gnssMetadata.NumPtsAveraged.HasValue ? gnssMetadata.NumPtsAveraged.Value : 0;
                metadata.UsedDSatSystems = gnssMetadata.UsedSatSystems;
                metadata.NumSatsPerSystem = gnssMetadata.NumSatsPerSystem;
                metadata.RefStation = gnssMetadata.RefStation;
                metadata.DifferentialAge = gnssMetadata.DifferentialAge.HasValue ? (Double)gnssMetadata.DifferentialAge.Value : Double.NaN;
                metadata.StartObservationTime = gnssMetadata.StartObservationTime;
                metadata.EndObservationTime = gnssMetadata.EndObservationTime;
                metadata.Remarks = gnssMetadata.Remarks;
                // AddRef gives one reference to the receiver of the raw pointer, so releasing it
                // falls to that side.
                metadata.AddRef();
                ipGnssMetadata = metadata.m_ip;
                return true;
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return false;
        }
        #endregion GNSS metadata

        #region Synchro
        /// <summary>
        /// Native entry for the sync check. It wraps the raw pointer and defers to the public
        /// overload, which never creates a missing class row.
        /// </summary>
        private bool IsSynchronizable(IntPtr ipFeatureClass)
        {
            try
            {
                var objClass = ComObject<IFeatureClass>.GetInstance<IFeatureClass>(ipFeatureClass, true);
                return IsSynchronizable(objClass);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return false;
        }
        
        /// <summary>
        /// Copies the feature's stored GFID, SFID, Date and State into it through
        /// IObjectSynchronizationData. Returns false when the class has no row or the feature does
        /// not implement that interface; any exception is logged and also gives false.
        /// </summary>
        private bool SetObjectSynchronizationData(IntPtr ipFeature)
        {
            try
            {
                var feature = ComObject<IFeatureObject>.GetInstance<IFeatureObject>(ipFeature, true);
                var ftClass = SearchFeatureClass(feature.ObjectClass);
                var syncData = cast<IObjectSynchronizationData>.obj(feature);
                if (ftClass != null && syncData != null)
                {
                    string strTable = typeof(GDB_FeatureSync).Name;
                    var sync = this.CreateCommand($"SELECT * FROM {strTable} WHERE FCID={ftClass.Id} AND FOID={feature.ObjId}")
                        .ExecuteQuery<GDB_FeatureSync>().FirstOrDefault<GDB_FeatureSync>();
                    syncData.SetValues(sync.GFID, sync.SFID, sync.Date, (alrinorObjectSyncState)sync.State);
                    return true;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return false;
        }
        #endregion
    }
}
