using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
	#region IGeoidModels class declaration

	/// <summary>
	/// Geoid models. Geoid models collection.
    /// 
    /// The interface returns items in the model collection as from the 1 index.
    /// </summary>
    [Guid("E23DAF9E-BA51-4159-9E3F-1C137CA6297A")]
    public class IGeoidModels : ComObject<IGeoidModels>
	{
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModels_get_Count(System.IntPtr ipI, out int lCount);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModels_get_Model(System.IntPtr ipI, int lIndex, out System.IntPtr ipModel);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModels_AddModel(System.IntPtr ipI, System.IntPtr ipModel);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModels_DeleteModel(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName);
        [DllImport("SpatialReferences")]
        private static extern int IGeoidModels_GetModelByName(System.IntPtr ipI, [MarshalAs(UnmanagedType.BStr)] string strName, out System.IntPtr ipModel);
		public static explicit operator IGeoidModels(IDataModificationEvent value)
		{
			if (value != null)
				return value.QueryInterface<IGeoidModels>();
			return null;
		}
		/// <summary>
		/// Holds the number of objects.
		/// </summary>
		public int Count
		{
			get
			{
				return this.GetProperty(IGeoidModels_get_Count);
			}
		}
        /// <summary>
        /// Adds a new geoid object pointer to the collection.
        /// </summary>
        /// <param name="GeoidModel">The <see cref="ALRINOR.Renvirio.SpatialReferences.IGeoidModel"/> pointer of the
        /// geoid object to be added.
        /// </param>
		public void AddModel(IGeoidModel GeoidModel)
		{
			int sresult = IGeoidModels_AddModel(this.m_ip, GeoidModel.m_ip);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}

        /// <summary>
        /// Deletes the geoid object from the collection.
        /// </summary>
        /// <param name="Name">The name of the geoid object to be deleted.</param>
		public void DeleteModel(string Name)
		{
			int sresult = IGeoidModels_DeleteModel(this.m_ip, Name);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
		}

		/// <summary>
		/// Holds a <see cref="ALRINOR.Renvirio.SpatialReferences.IGeoidModel"/> pointer to the indexed geoid model.
		/// </summary>
		public IGeoidModel get_Model(int Index)
		{
			System.IntPtr ipModel;
			int sresult = IGeoidModels_get_Model(this.m_ip, Index, out ipModel);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IGeoidModels>.GetInstance<IGeoidModel>(ipModel, false);
		}

        /// <summary>
        /// Holds a <see cref="ALRINOR.Renvirio.SpatialReferences.IGeoidModel"/> pointer to the geoid model
        /// of the provided name.
        /// </summary>
        /// <param name="Name">The name of the <see cref="ALRINOR.Renvirio.SpatialReferences.IGeoidModel"/>.</param>
        public IGeoidModel GetModelByName(string Name)
		{
			System.IntPtr ipModel;
			int sresult = IGeoidModels_GetModelByName(this.m_ip, Name, out ipModel);
			if (sresult < 0)
			{
				throw new COMException("Failed to call method.", unchecked(sresult));
			}
			return ComObject<IGeoidModels>.GetInstance<IGeoidModel>(ipModel, false);
		}
	}
	#endregion
}
