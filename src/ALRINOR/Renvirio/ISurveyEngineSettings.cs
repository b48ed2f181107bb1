/*
 * COM-visible dual settings store keyed by integer ID, with untyped object values read through an
 * out parameter, plus a Path string.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("5220BA1E-B9B1-4EA9-A620-1E441D75E258")]
  public interface ISurveyEngineSettings
  {
    string Path { get; set; }
    void Set(int ID, object Data);
    void Get(int ID, out object Data);
  }
}
