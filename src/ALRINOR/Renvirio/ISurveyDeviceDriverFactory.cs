/*
 * Looks up survey device drivers by Guid or lists them by driver type.
 */
using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio
{
  public interface ISurveyDeviceDriverFactory
  {
    ISurveyDeviceDriver GetDriverByID(Guid ID);
    IList<ISurveyDeviceDriver> GetDrivers(SurveyDeviceDriverType eType);
  }
}
