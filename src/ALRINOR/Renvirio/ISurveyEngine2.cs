/*
 * COM-visible dual extension adding a read-only spatial reference and datum transformation.
 */
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("72623361-D501-4a96-A237-A2100719AB52")]
  public interface ISurveyEngine2 : ISurveyEngine
  {
    ISpatialReference SpatialReference { get; }
    IDatumTransformation DatumTransformation { get; }

    /// <summary>
    /// Both properties are get-only, so this is their only setter, and it takes both together.
    /// </summary>
    void ChangeSpatialReference(ISpatialReference spatialRef, IDatumTransformation datumTrf);
  }
}
