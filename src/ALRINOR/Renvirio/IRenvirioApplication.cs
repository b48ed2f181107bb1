/*
 * Application contract that extends IApplication with read-only access to the survey engine.
 */
#region

using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;

#endregion

namespace ALRINOR.Renvirio
{
  public interface IRenvirioApplication : IApplication
  {
    ISurveyEngine3 SurveyEngine { get; }
  }
}
