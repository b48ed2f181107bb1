using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;
using System;

namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// Base class for a linked layer info
    /// </summary>
	public abstract class LinkedLayerInfo
	{
		#region ILinkedLayerInfo Members

        /// <summary>
        /// Gets the synchronization error
        /// </summary>
		public string SynchronizationError
		{
			get;
			set;
		}

        /// <summary>
        /// Gets the synchronization date
        /// </summary>
        public DateTime? SynchronizationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the synchronization state
        /// </summary>
		public SyncState SynchronizationState
		{
			get;
			set;
		}

        /// <summary>
        /// true if features shall be synchronized
        /// </summary>
		public bool SynchronizeFeatures
		{
			get;
			set;
		}

        /// <summary>
        /// Gets the spatial reference.
        /// </summary>
        public ISpatialReference SpatialReference
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the datum transformation.
        /// </summary>
        public IDatumTransformation DatumTransformation
        {
            get;
            set;
        }

		public abstract override string ToString();
		#endregion

		protected LinkedLayerInfo()
		{ 
		}
    }
}
