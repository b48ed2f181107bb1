/*
 * Defines the shared code values used to describe geometry kind, hit-test scope and segment
 * extension mode.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.SpatialReferences;
using ALRINOR.Renvirio.Geometry;




namespace ALRINOR.Renvirio.Geometry
{
	/// <summary>
	/// Vertex, Boundary and Surface are single bits, so they combine with OR: 1 | 2 | 4 = 7, the
	/// All value.
	/// </summary>
	[Guid("16599FC6-CAFF-4911-A334-0EA65B35F55F")]
	public enum alrinorGeometryHitType
	{
		alrinorGeometryHitTypeNone   = 0,
		alrinorGeometryHitTypeVertex   = 1,
		alrinorGeometryHitTypeBoundary   = 2,
		alrinorGeometryHitTypeSurface   = 4,
		alrinorGeometryHitTypeAll   = 7,
	}

	/// <summary>
	/// These are plain sequential codes, not flags, so compare them by equality.
	/// </summary>
	[Guid("4DA44175-D0F7-4F5D-8605-A1067A5CFE65")]
	public enum alrinorGeometryType
	{
		alrinorGeometryUnknown   = 0,
		alrinorGeometryPoint   = 1,
		alrinorGeometryMultipoint   = 2,
		alrinorGeometryPolyline   = 3,
		alrinorGeometryPolygon   = 4,
		alrinorGeometryEnvelope   = 5,
		alrinorGeometryPath   = 6,
		alrinorGeometryRing   = 7,
		alrinorGeometryStraightLine   = 8,
		alrinorGeometryCircularArc   = 9,
		alrinorGeometryRay   = 10,
		alrinorGeometrySpline   = 11,
		NONE = alrinorGeometryUnknown,
		POINT = alrinorGeometryPoint,
		POLYLINE = alrinorGeometryPolyline,
		POLYGON = alrinorGeometryPolygon,
	}

	/// <summary>
	/// Compare these by equality: the tangent values do not line up with the plain bits, since 5
	/// &amp; 1 is nonzero although 5 means tangent at start.
	/// </summary>
	[Guid("F7B27F91-0D2B-42CD-8B1A-F3E2230DFB0D")]
	public enum alrinorSegmentExtensionType
	{
		alrinorNoExtension   = 0,
		alrinorExtendAtEnd   = 1,
		alrinorExtendAtStart   = 2,
		alrinorExtendAtBothEnds   = 3,
		alrinorExtendTangentAtEnd   = 4,
		alrinorExtendTangentAtStart   = 5,
		alrinorExtendTangentAtBothEnds   = 6,
	}
}
