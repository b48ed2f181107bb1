/*
 * Computes one target point from a base point and a single offset, given either as polar values
 * (direction, horizontal distance, inclination) or as grid values (X, Y, Z), optionally corrected
 * by a device offset. When given a database engine and a stored computation, the constructor
 * follows the link rows to the geometry constraint, decodes its binary data into the mode flag and
 * three values, and loads the base point, its device offset and the target point. Save writes the
 * same byte layout back inside one transaction and creates the link rows on first save. Compute
 * reads the shared flag and values that the Set methods change, then assigns the result to
 * TargetPoint or hands it to SetupTargetPoint with accuracy values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ALRINOR.Renvirio.GeoDatabase;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Survey;
using System.Reflection;
using System.IO;

namespace ALRINOR.Renvirio.GeometryComputations
{
    /// <summary>
    /// A point offset computation.
    /// </summary>
    public class PointOffsetComputation : Computation, IComputation
    {
        /// <summary>
        /// Written as the first byte of the constraint data by Save; the constructor reads it and
        /// discards it.
        /// </summary>
        private static byte m_byVersion = 1;
        private GDB_GeometryConstraint m_gc;
        private IPoint m_spBasePt;
        /// <summary>
        /// The meaning of the three slots depends on m_bPolar: grid X, Y, Z or polar direction,
        /// horizontal distance, inclination. They stay NaN until they are set or loaded.
        /// </summary>
        private double[] m_arrValues = new double[] { Double.NaN, Double.NaN, Double.NaN };
        private bool m_bPolar;
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gdb">DatabaseEngine</param>
        /// <param name="comp">GDB_Computation</param>
        public PointOffsetComputation(DatabaseEngine gdb = null, GDB_Computation comp = null)
        {
            m_gdb = gdb;
            m_comp = comp;

            // The database load runs only when both arguments are given. Otherwise the object is
            // an unsaved computation, and Save inserts its rows later.
            if ((m_gdb != null) && (m_comp != null))
            {
                // The stored type string must equal the runtime type's full name, which is the
                // value Save writes into a new GDB_Computation.
                if (m_comp.Type != GetType().ToString())
                    throw new Exception(string.Format("Type mismatch: {0}", m_comp.Type));

                if (m_comp.Id == 0)
                    throw new Exception("Computation not persisted.");

                m_gc = null;
                // Only the first linked constraint row is used, and the same holds for the point
                // links below.
                List<GDB_COMP2GCSTR> lst = m_gdb.CreateCommand(String.Format("SELECT * FROM {0} WHERE CompId={1}", typeof(GDB_COMP2GCSTR).Name, m_comp.Id)).ExecuteQuery<GDB_COMP2GCSTR>();
                if ((lst != null) && (lst.Count > 0))
                {
                    List<GDB_GeometryConstraint> gclist = m_gdb.CreateCommand(String.Format("SELECT * FROM {0} WHERE Id={1}", typeof(GDB_GeometryConstraint).Name, lst[0].GCID)).ExecuteQuery<GDB_GeometryConstraint>();
                    if ((gclist != null) && (gclist.Count > 0))
                        m_gc = gclist[0];
                }
                if (m_gc == null)
                    throw new Exception("Computation incomplete.");

                // Reads the layout Save writes: a version byte, a mode byte where 1 means polar,
                // then three doubles, 26 bytes in all.
                using (BinaryReader br = new BinaryReader(new MemoryStream(m_gc.Data)))
                {
                    br.ReadByte();
                    m_bPolar = (br.ReadByte() == 1);
                    for (int i = 0; i < m_arrValues.Length; i++)
                    {
                        m_arrValues[i] = br.ReadDouble();
                    }
                }

                // m_spBasePt is still null here, so the setter skips its database branch and only
                // stores the value.
                BasePoint = null;
                List<GDB_GCSTR2SP> lst2 = m_gdb.CreateCommand(String.Format("SELECT * FROM {0} WHERE GCID={1}", typeof(GDB_GCSTR2SP).Name, m_gc.Id)).ExecuteQuery<GDB_GCSTR2SP>();
                if ((lst2 != null) && (lst2.Count > 0))
                {
                    BasePoint = m_gdb.GetSurveyPointById(lst2[0].SPID) as IPoint;
                    // The device offset is loaded for the base survey point, which is the same
                    // point Save links the offset to.
                    DeviceOffset = LoadDeviceOffsets(lst2[0].SPID);
                }

                TargetPoint = null;
                List<GDB_COMP2SP> lst3 = m_gdb.CreateCommand(String.Format("SELECT * FROM {0} WHERE CompId={1} AND Type={2}", typeof(GDB_COMP2SP).Name,
                                                                               m_comp.Id, (int)GDB_COMP2SP.PointUsageType.Target)).ExecuteQuery<GDB_COMP2SP>();
                if ((lst3 != null) && (lst3.Count > 0))
                {
                    TargetPoint = m_gdb.GetSurveyPointById(lst3[0].SPID) as IPoint;
                }

                if ((BasePoint == null) || (TargetPoint == null))
                    throw new Exception("Computation incomplete.");
            }
        }

        #region params

        public IPoint BasePoint
        {
            get
            {
                return m_spBasePt;
            }
            set
            {
                // The link rows are rewritten only for a computation with a record and an existing
                // base point. oldp holds the incoming value. If it is not a survey point,
                // including null, the whole computation is deleted. If its Id differs, the
                // GCSTR2SP and Base COMP2SP rows are switched to it. If the Id is the same,
                // nothing is written.
                if (m_comp != null && m_spBasePt != null)
                {
                    ISurveyPoint oldp = value as ISurveyPoint;
                    ISurveyPoint sp = m_spBasePt as ISurveyPoint;
                    if (sp != null)
                    {
                        if (oldp == null)
                            this.Delete();
                        else if (sp.Id != oldp.Id)
                        {
                            // Uses m_gc, which the constructor or Save sets before this branch can
                            // run.
                            m_gdb.CreateCommand(String.Format("DELETE FROM {0} WHERE GCID={1} AND SPID={2}", typeof(GDB_GCSTR2SP).Name, m_gc.Id, sp.Id)).ExecuteNonQuery();
                            m_gdb.Insert(new GDB_GCSTR2SP() { GCID = m_gc.Id, SPID = oldp.Id, Type = GDB_GCSTR2SP.PointUsageType.Unknown });

                            m_gdb.CreateCommand(String.Format("DELETE FROM {0} WHERE CompId={1} AND SPID={2} AND Type={3}", typeof(GDB_COMP2SP).Name, m_comp.Id, sp.Id,
                                                                    (int)GDB_COMP2SP.PointUsageType.Base)).ExecuteNonQuery();
                            m_gdb.Insert(new GDB_COMP2SP() { CompId = m_comp.Id, SPID = oldp.Id, Type = GDB_COMP2SP.PointUsageType.Base });
                        }
                    }
                }
                // The field takes the new value in every case, including after Delete.
                m_spBasePt = value;
            }
        }

        public IPoint TargetPoint { get; private set; }

        /// <summary>
        /// Gets or sets the device offset.
        /// </summary>
        public SurveyDeviceOffset DeviceOffset { get; set; }

        #endregion

        public bool HasPolarMeasurements()
        {
            return this.m_bPolar;
        }

        /// <summary>
        /// Switches the mode to grid, so GetPolarMeasurements now throws until SetPolarMeasurements
        /// is called.
        /// </summary>
        public void SetGridMeasurements(double dX, double dY, double dZ)
        {
            m_bPolar = false;
            m_arrValues[0] = dX;
            m_arrValues[1] = dY;
            m_arrValues[2] = dZ;
        }

        public void GetGridMeasurements(out double dX, out double dY, out double dZ)
        {
            // Throws when the stored values are polar, because the slots would then hold
            // direction, distance and inclination.
            if (m_bPolar)
                throw new Exception();

            dX = m_arrValues[0];
            dY = m_arrValues[1];
            dZ = m_arrValues[2];
        }

        public void SetPolarMeasurements(double dDirection, double dHorizontalDistance, double dInclination = 0.0)
        {
            m_bPolar = true;
            m_arrValues[0] = dDirection;
            m_arrValues[1] = dHorizontalDistance;
            m_arrValues[2] = dInclination;
        }

        public void GetPolarMeasurements(out double dDirection, out double dHorizontalDistance, out double dInclination)
        {
            if (!m_bPolar)
                throw new Exception();

            dDirection = m_arrValues[0];
            dHorizontalDistance = m_arrValues[1];
            dInclination = m_arrValues[2];
        }

        /// <summary>
        /// Folds a sideways device offset X into a polar shot. The Math.Atan result, in radians, is
        /// added to the direction, and the distance becomes the hypotenuse. For example, X=1 and
        /// distance 1 gives direction +π/4 and distance about 1.414. Inclination is left unchanged.
        /// The early return also avoids dividing by a zero distance.
        /// </summary>
        private void TransformMeasurements(ref double dDirection, ref double dDistance, ref double dInclination)
        {
            if ((DeviceOffset == null) || (DeviceOffset.X == 0.0) || double.IsNaN(dDirection) || double.IsNaN(dDistance) || (dDistance == 0))
                return;

            dDirection = dDirection + Math.Atan(DeviceOffset.X / dDistance);
            dDistance = Math.Sqrt(DeviceOffset.X * DeviceOffset.X + dDistance * dDistance);
        }

        #region IComputation Members

        public int Id
        {
            get { return m_comp == null ? 0 : m_comp.Id; }
        }

        public ALRINOR.Renvirio.GeometryComputations.ComputationType Type
        {
            get { return ComputationType.PointOffsetComputation; }
        }

        /// <summary>
        /// Returns null rather than an empty list when there is no base point. TargetPoints behaves
        /// the same way.
        /// </summary>
        public IEnumerable<IPoint> BasePoints
        {
            get
            {
                if (BasePoint != null)
                {
                    List<IPoint> lst = new List<IPoint>();
                    lst.Add(BasePoint);
                    return lst;
                }
                return null;
            }
        }

        public IEnumerable<IPoint> TargetPoints
        {
            get
            {
                if (TargetPoint != null)
                {
                    List<IPoint> lst = new List<IPoint>();
                    lst.Add(TargetPoint);
                    return lst;
                }
                return null;
            }
        }


        /// <summary>
        /// Both points must be survey points. New points and a new offset are saved first so that
        /// their Ids exist for the link rows written later in the same transaction.
        /// </summary>
        public void Save()
        {
            if (TargetPoint == null)
                throw new Exception("Compuation incomplete. No target point.");
            ISurveyPoint sptBase = BasePoint as ISurveyPoint;
            ISurveyPoint sptTarget = TargetPoint as ISurveyPoint;
            if ((sptBase == null) || (sptTarget == null))
                throw new Exception("Computation invalid. Base or target point is not a survey point.");

            m_gdb.RunInTransaction(() =>
            {
                if (sptBase.IsNew())
                    sptBase.Save();
                if (sptTarget.IsNew())
                    sptTarget.Save();

                SurveyDeviceOffset offset = DeviceOffset;
                if (offset != null)
                {
                    if (offset.IsNew())
                        offset.Save();

                    SDB_DEVOFS2SP item = new SDB_DEVOFS2SP()
                    {
                        DevCfgId = offset.Id,
                        SPID = sptBase.Id
                    };
                    // Deletes any existing offset link for the base point before inserting,
                    // leaving one link row per point.
                    m_gdb.CreateCommand(String.Format("DELETE FROM {0} WHERE SPID={1}", typeof(SDB_DEVOFS2SP).Name, item.SPID)).ExecuteNonQuery();
                    m_gdb.Insert(item);
                }

                bool bInsert = false;
                // bInsert marks the first save. Only then are the Base and Target COMP2SP rows
                // written, while later base changes go through the BasePoint setter.
                if (m_comp == null)
                {
                    bInsert = true;
                    m_comp = new GDB_Computation() { Type = GetType().ToString() };
                    m_gdb.Insert(m_comp);
                }

                if (m_gc == null)
                {
                    m_gc = new GDB_GeometryConstraint() { Type = GDB_GeometryConstraint.ConstraintType.PointOffset };
                }

                // For example, polar values give version byte 1, mode byte 1, then three 8-byte
                // doubles from BitConverter.
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.WriteByte(m_byVersion);
                    ms.WriteByte(m_bPolar ? (byte)1 : (byte)0);
                    foreach (double d in m_arrValues)
                    {
                        byte[] arr = BitConverter.GetBytes(d);
                        ms.Write(arr, 0, arr.Length);
                    }
                    m_gc.Data = ms.ToArray();
                }

                // A nonzero Id means the constraint already has a row, so only its data is
                // updated. Otherwise it is inserted, and the Id read after Insert is used to link
                // it to the base point and to the computation.
                if (m_gc.Id != 0)
                {
                    m_gdb.Update(m_gc);
                }
                else
                {
                    m_gdb.Insert(m_gc);

                    m_gdb.Insert(new GDB_GCSTR2SP() { GCID = m_gc.Id, SPID = sptBase.Id, Type = GDB_GCSTR2SP.PointUsageType.Unknown });

                    m_gdb.Insert(new GDB_COMP2GCSTR() { CompId = m_comp.Id, GCID = m_gc.Id, Type = 0 });
                }

                if (bInsert)
                {
                    m_gdb.Insert(new GDB_COMP2SP() { CompId = m_comp.Id, SPID = sptBase.Id, Type = GDB_COMP2SP.PointUsageType.Base });
                    m_gdb.Insert(new GDB_COMP2SP() { CompId = m_comp.Id, SPID = sptTarget.Id, Type = GDB_COMP2SP.PointUsageType.Target });
                }
            });
        }

        /// <summary>
        /// Needs m_comp, so calling this on a computation that was never saved fails.
        /// </summary>
        public void Delete()
        {
            m_gdb.DeleteComputation(m_comp.Id);
        }

        public bool Compute()
        {
            try
            {
                LoadAccuracyValues(DeviceOffset);    //--- get m_dStdDevBearing

                IPoint ptTarget = new PointClass();

                double dOffX = 0.0, dOffY = 0.0, dOffZ = 0.0;
                if (m_bPolar)
                {
                    double dDirection = m_arrValues[0];
                    double dDistance = m_arrValues[1];
                    double dInclination = m_arrValues[2];

                    // In polar mode the device offset's X goes through TransformMeasurements, and
                    // its Z is added to the result height afterwards. Y is not used.
                    if (DeviceOffset != null)
                    {
                        dOffZ = DeviceOffset.Z;
                        TransformMeasurements(ref dDirection, ref dDistance, ref dInclination);
                    }

                    // The base point is projected into a projected spatial reference before the
                    // distance is applied.
                    if (SpatialReference is IProjectedCoordinateSystem)
                        BasePoint.Project(SpatialReference, DatumTransformation);

                    BasePoint.ComputePointAtDistance(dDirection, dDistance, dInclination, ptTarget);

                    // Z stays NaN when the computed point has no height, instead of becoming the
                    // offset alone.
                    if (!double.IsNaN(ptTarget.Z))
                        ptTarget.Z += dOffZ;
                }
                else
                {
                    if (DeviceOffset != null)
                    {
                        dOffX = DeviceOffset.X;
                        dOffY = DeviceOffset.Y;
                        dOffZ = DeviceOffset.Z;
                    }

                    // In grid mode each device offset component is added to its measurement. For
                    // example, values (10, 5, 0) with offset (0.2, 0, 1.5) give (10.2, 5, 1.5).
                    BasePoint.ComputePointAtOffset(m_arrValues[0] + dOffX, m_arrValues[1] + dOffY, m_arrValues[2] + dOffZ, ptTarget);
                }

                // With a database and a survey base point, the result is written into a survey
                // target, created through CreateSurveyPoint when TargetPoint is not one, together
                // with accuracy values. Otherwise the plain computed point becomes TargetPoint.
                if (m_gdb != null && BasePoint is ISurveyPoint)
                {
                    if (!(TargetPoint is ISurveyPoint))
                        TargetPoint = (IPoint)m_gdb.CreateSurveyPoint(null);

                    ISurveyPoint spt = TargetPoint as ISurveyPoint;
                    if (spt != null)
                    {
                        ISurveyPoint sBase = BasePoint as ISurveyPoint;
                        // The distance for accuracy is the polar horizontal distance or the planar
                        // grid length. For example, X=3 and Y=4 give 5. The device offset is not
                        // included.
                        double stdDevDist = ComputeDistanceAccuracy(m_bPolar ? m_arrValues[1] : Math.Sqrt(m_arrValues[0] * m_arrValues[0] + m_arrValues[1] * m_arrValues[1]));
                        SetupTargetPoint(BasePoint, sBase.StdDevHz, sBase.StdDevV, m_dStdDevBearing, stdDevDist, spt, ptTarget);
                    }
                }
                else
                    TargetPoint = ptTarget;

                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure, including a null BasePoint, is logged, and Compute returns false
                // instead of throwing.
                log.Error(ex);
            }
            return false;
        }

        #endregion
    }
}
