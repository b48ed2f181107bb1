/*
 * Managed wrapper over a native layer's label settings: a text symbol, a rotation, an X/Y offset
 * pair and the set of object labels. Symbol, Rotation and Labels go through the inherited
 * GetProperty and SetProperty helpers with the matching native function. SetOffsets, GetOffsets
 * and LabelDefinitionsChanged call the RenderEngine exports directly and throw a COMException on a
 * negative status. Cast operators link this wrapper to the ILayer, IGeoObjectLayer, IFeatureLayer
 * and IShapefileLayer wrappers through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;

using ALRINOR.Renvirio;
using ALRINOR.Renvirio.Geometry;
using ALRINOR.Renvirio.SpatialReferences;

using ALRINOR.Renvirio.GeoDatabase;

namespace ALRINOR.Renvirio.Map
{
	[Guid("70849B68-4A36-4506-82C1-36FA2C441BAA")]
	public class ILayerLabelDefinitions : ComObject<ILayerLabelDefinitions>
	{
		#region Import

		/// <summary>
		/// The symbol is passed by raw pointer, IntPtr.Zero for a null value.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_putref_Symbol(IntPtr ipI, IntPtr ipSymbol);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_get_Symbol(IntPtr ipI, out IntPtr ipSymbol);

		/// <summary>
		/// Rotation crosses the boundary as a plain double, with no range or unit check on the
		/// managed side.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_put_Rotation(IntPtr ipI, double dRotation);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_get_Rotation(IntPtr ipI, out double dRotation);
		
		/// <summary>
		/// Both offsets are set in one native call, so X and Y always change together.
		/// </summary>
		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_SetOffsets(IntPtr ipI, double dX, double dY);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_GetOffsets(IntPtr ipI, out double dX, out double dY);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_get_Labels(IntPtr ipI, out IntPtr ipLabels);

		[DllImport(DllImportConstants.dllFileName)]
		private static extern int ILayerLabelDefinitions_LabelDefinitionsChanged(IntPtr ipI);
		#endregion

		#region Properties

		public ITextSymbol Symbol
		{
			set
			{
				// A null text symbol is sent as IntPtr.Zero; otherwise the wrapper's own native
				// pointer is passed.
				SetProperty<ITextSymbol>(ILayerLabelDefinitions_putref_Symbol, value == null ? IntPtr.Zero : value.m_ip);
			}
			get
			{
				return GetProperty<ITextSymbol>(ILayerLabelDefinitions_get_Symbol);
			}
		}
		
		public double Rotation
		{
			set
			{
				// The double is forwarded unchanged, so values such as negatives reach the native
				// setter as given.
				SetProperty(ILayerLabelDefinitions_put_Rotation, value);
			}
			get
			{
				return GetProperty(ILayerLabelDefinitions_get_Rotation);
			}
		}
		#endregion

		#region Functions

		/// <summary>
		/// Sends both offsets in one native call; a negative status throws a COMException carrying
		/// that code.
		/// </summary>
		public void SetOffsets (double dX, double dY)
		{
			int hr = ILayerLabelDefinitions_SetOffsets(m_ip, dX, dY);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
		}
		/// <summary>
		/// The marshaler writes dX and dY from the native call before the status is checked, so a
		/// failing call still throws after they are assigned.
		/// </summary>
		public void GetOffsets (out double dX, out double dY)
		{
			int hr = ILayerLabelDefinitions_GetOffsets(m_ip, out dX, out dY);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
		}
		
		/// <summary>
		/// Read-only: only a native getter is imported for the labels, so no setter exists.
		/// </summary>
		public IObjectLabels Labels
		{
			get
			{
				return GetProperty<IObjectLabels>(ILayerLabelDefinitions_get_Labels);
			}
		}

		/// <summary>
		/// Takes no arguments and returns nothing, so the only outcome visible here is the
		/// exception on a negative status.
		/// </summary>
		public void LabelDefinitionsChanged ()
		{
			int hr = ILayerLabelDefinitions_LabelDefinitionsChanged(m_ip);
			if (hr < 0) throw new COMException("Failed to call method.", hr);
		}
		#endregion

		#region CastOperators
        
		/// <summary>
		/// Null in gives null out; otherwise the ILayer wrapper is asked for the label definitions
		/// through QueryInterface.
		/// </summary>
		public static explicit operator ILayerLabelDefinitions(ILayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayerLabelDefinitions>();
		}

		public static explicit operator ILayer(ILayerLabelDefinitions i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayer>();
		}

		#endregion

		#region CastOperators

		/// <summary>
		/// Same pattern for the IGeoObjectLayer view.
		/// </summary>
		public static explicit operator ILayerLabelDefinitions(IGeoObjectLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayerLabelDefinitions>();
		}

		public static explicit operator IGeoObjectLayer(ILayerLabelDefinitions i)
		{
			if (i == null) return null;
			return i.QueryInterface<IGeoObjectLayer>();
		}
		#endregion

		#region CastOperators

		/// <summary>
		/// Same pattern for the IFeatureLayer view.
		/// </summary>
		public static explicit operator ILayerLabelDefinitions(IFeatureLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayerLabelDefinitions>();
		}

		public static explicit operator IFeatureLayer(ILayerLabelDefinitions i)
		{
			if (i == null) return null;
			return i.QueryInterface<IFeatureLayer>();
		}
		#endregion

		#region CastOperators

		/// <summary>
		/// Same pattern for the IShapefileLayer view.
		/// </summary>
		public static explicit operator ILayerLabelDefinitions(IShapefileLayer i)
		{
			if (i == null) return null;
			return i.QueryInterface<ILayerLabelDefinitions>();
		}

		public static explicit operator IShapefileLayer(ILayerLabelDefinitions i)
		{
			if (i == null) return null;
			return i.QueryInterface<IShapefileLayer>();
		}
		#endregion

	}
}
