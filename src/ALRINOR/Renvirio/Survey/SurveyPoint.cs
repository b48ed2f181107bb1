using ALRINOR.Renvirio.GeoDatabase;
using System;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.Survey
{
	/// <summary>
	/// implementation of the ISurveyPoint interface
	/// </summary>
	public class SurveyPoint : PointClass, ISurveyPoint
	{
		private DatabaseEngine m_gdb;									// the geodatabase
		private SDB_SurveyPoint m_dbPt;									// the database record

		private static ISpatialReference m_crdSysSurveyPoint = CoordUtil.GetGeographicCoordinateSystemForWGS84(true);

		/// <summary>
		/// constructor. SurveyPoint contains a copy of the database record
		/// </summary>
		/// <param name="gdb">geo database engine</param>
		/// <param name="spt">the database record</param>
		public SurveyPoint(DatabaseEngine gdb, SDB_SurveyPoint spt) : base()
		{
			// init
			this.m_gdb = gdb;
			this.m_dbPt = spt;

			// copy database properties
			base.Id = spt.Id;

			// set spatial reference
			this.SpatialReference = m_crdSysSurveyPoint;

			// set coordinates (a unit conversion factor is applied to make it be correctly stored in the point, which has another XY unit assigned.)
			double dUnit = m_crdSysSurveyPoint.XYUnit.ConversionFactor;
			this.SetCoordinates(SpatialReferences.alrinorPointType.ALRINOR_POINTTYPE_GEOGRAPHIC_WITH_HEIGHT, this.Longitude / dUnit, this.Latitude / dUnit, this.Height);
			IPositionQuality posQual = (IPositionQuality)this;
			posQual.StdDevZ = this.StdDevV;
			posQual.StdDev2D = this.StdDevHz;
		}

		/// <summary>
		/// prevent default constructor
		/// </summary>
		protected SurveyPoint()
		{ }

		#region ISurveyPoint Implementierung

		/// <summary>
		/// clone this
		/// </summary>
		/// <returns>new object with properties cloned from this</returns>
		public SurveyPoint Clone()
		{
			SurveyPoint sp = new SurveyPoint(this.m_gdb, this.m_dbPt);
			((IClone)(IPoint)sp).Assign((IClone)(IPoint)this);
			return sp;
		}
		/// <summary>
		/// get the ID (readonly)
		/// </summary>
		public int Id
		{
			get
			{
				return m_dbPt.Id;
			}
		}

		/// <summary>
		/// get/set the sync ID
		/// -1 : no syncId
		/// 0  : default syncId
		/// >0 : specific syncId
		/// </summary>
		public long SyncId
		{
			get
			{
				return m_dbPt.SyncId;
			}
			set
			{
				m_dbPt.SyncId = value;
			}
		}

        /// <summary>
        /// get/set the sync state
        /// </summary>
        public SyncState ObjectState
        {
            get
            {
                return m_dbPt.ObjectState;
            }
            set
            {
                m_dbPt.ObjectState = value;
            }
        }

        /// <summary>
        /// get/set the static or kinematic state
        /// </summary>
		public PositionType PositionType
		{
			get
			{
				return m_dbPt.PositionType;
			}
			set
			{
				m_dbPt.PositionType = value;
			}
		}

		/// <summary>
		/// get/set the name
		/// </summary>
		public string Name
		{
			get
			{
				return m_dbPt.Name;
			}
			set
			{
				m_dbPt.Name = value;
			}
		}

		/// <summary>
		/// get/set the latitude in degrees
		/// </summary>
		public double Latitude
		{
			get
			{
				return m_dbPt.Latitude;
			}
			set
			{
				m_dbPt.Latitude = value;
			}
		}
		/// <summary>
		/// get/set the longitude in degrees
		/// </summary>
		public double Longitude
		{
			get
			{
				return m_dbPt.Longitude;
			}
			set
			{
				m_dbPt.Longitude = value;
			}
		}

		/// <summary>
		/// get/set the ellipsoidal height in m
		/// </summary>
		public double Height
		{
			get
			{
				if (m_dbPt.Height.HasValue)
					return m_dbPt.Height.Value;
				return double.NaN;
			}
			set
			{
				if (double.IsNaN(value))
					m_dbPt.Height = null;
				else
					m_dbPt.Height = value;
			}
		}

		/// <summary>
		/// get/set the vertical standard deviation in m (95% two-sided)
		/// </summary>
		public double StdDevV
		{
			get
			{
				if (m_dbPt.StdDevV.HasValue)
					return m_dbPt.StdDevV.Value;
				return double.NaN;
			}
			set
			{
				IPositionQuality posQual = (IPositionQuality)this;
				posQual.StdDevZ = value;
				if (double.IsNaN(value))
					m_dbPt.StdDevV = null;
				else
					m_dbPt.StdDevV = Math.Round(value, 3);
			}
		}
		/// <summary>
		/// get/set the horizontal standard deviation in m (95% two-sided)
		/// </summary>
		public double StdDevHz
		{
			get
			{
				if (m_dbPt.StdDevHz.HasValue)
					return m_dbPt.StdDevHz.Value;
				return double.NaN;
			}
			set
			{
                IPositionQuality posQual = (IPositionQuality)this;
                posQual.StdDev2D = value;
				if (double.IsNaN(value))
					m_dbPt.StdDevHz = null;
				else
					m_dbPt.StdDevHz = Math.Round(value, 3);
			}
		}

        /// <summary>
        /// get/set the date
        /// </summary>
		public DateTime Date
		{
			get
			{
				return m_dbPt.Date;
			}
			set
			{
				m_dbPt.Date = value;
			}
		}

		/// <summary>
		/// get/set the remarks
		/// </summary>
		public string Remarks
		{
			get
			{
				return m_dbPt.Remarks;
			}
			set
			{
				m_dbPt.Remarks = value;
			}
		}

		/// <summary>
		/// test for new object
		/// </summary>
		/// <returns>true if object has not been saved to the database</returns>
		public bool IsNew()
		{
			return this.m_dbPt.Id == 0;
		}

		/// <summary>
		/// test for deleted object
		/// </summary>
		/// <returns>true if object is marked as deleted</returns>
		public bool IsDeleted()
		{
			return this.m_dbPt.Id == -1;
		}

		/// <summary>
		/// save new/edited record to database
		/// </summary>
		public void Save()
		{
			if (m_dbPt.Id != 0)
				m_gdb.Update(m_dbPt);
			else
			{
				m_gdb.Insert(m_dbPt);
				base.Id = this.m_dbPt.Id;
			}
		}

		/// <summary>
		/// delete the record from the database
		/// </summary>
		public void Delete()
		{
			if (this.m_dbPt.Id == 0)
				return;

			// remove relations
			m_gdb.RemoveFeatureLinks(this.m_dbPt.Id);

			// flag item as deleted
			this.m_dbPt.Id = -1;
		}

        /// <summary>
        /// assign
        /// </summary>
        /// <param name="pt">point to assign properties from</param>
		public void Assign(IPoint pt)
		{
			((IClone)(IPoint)this).Assign((IClone)pt);

			IPoint pt2 = new PointClass();
            alrinorPointType nPtType = ((int)pt.Type & 3) == 0 ? alrinorPointType.ALRINOR_POINTTYPE_GEOGRAPHIC_2D : alrinorPointType.ALRINOR_POINTTYPE_GEOGRAPHIC_WITH_HEIGHT;
            pt.Project(nPtType, m_crdSysSurveyPoint, null, pt2);

			double dUnit = m_crdSysSurveyPoint.XYUnit.ConversionFactor;
			this.Longitude = pt2.X * dUnit;
			this.Latitude = pt2.Y * dUnit;
			this.Height = pt2.Z;
		}

        /// <summary>
        /// assign
        /// </summary>
        /// <param name="surveyPt">survey point to assign from</param>
		public void Assign(ISurveyPoint surveyPt)
		{
            this.m_dbPt.Name = surveyPt.Name;
            this.m_dbPt.Date = surveyPt.Date;
            this.m_dbPt.Remarks = surveyPt.Remarks;
			base.Id = surveyPt.Id;

            this.SetAccuracy(surveyPt.StdDevHz, surveyPt.StdDevV);
			this.SetCoordinates(surveyPt.Longitude, surveyPt.Latitude, surveyPt.Height);
		}

        /// <summary>
        /// set accuracy
        /// </summary>
        /// <param name="dStdDevHz">std dev hz</param>
        /// <param name="dStdDevV">std dev v</param>
		public void SetAccuracy(double dStdDevHz, double dStdDevV)
		{
            this.StdDevV = (double.IsNaN(dStdDevV) ? dStdDevV : Math.Round(dStdDevV, 3));
			this.StdDevHz = (double.IsNaN(dStdDevHz) ? dStdDevHz : Math.Round(dStdDevHz, 3));
        }

        /// <summary>
        /// set ccoordinates
        /// </summary>
        /// <param name="dLon">longitude in degrees</param>
        /// <param name="dLat">latitude in degrees</param>
        /// <param name="dHeight">ellipsoidal height in m</param>
		public void SetCoordinates(double dLon, double dLat, double dHeight)
		{
			// set point coordinates (we use geographic WGS84!)
			this.Longitude = dLon;
			this.Latitude = dLat;
			this.Height = dHeight;

			// set spatial reference
            this.SpatialReference = m_crdSysSurveyPoint;

			// set coordinates (a unit conversion factor is applied to make it be correctly stored in the point, which has another XY unit assigned.)
			double dUnit = m_crdSysSurveyPoint.XYUnit.ConversionFactor;
			this.SetCoordinates(SpatialReferences.alrinorPointType.ALRINOR_POINTTYPE_GEOGRAPHIC_WITH_HEIGHT, this.Longitude / dUnit, this.Latitude / dUnit, this.Height);
		}
		#endregion
	}
}
