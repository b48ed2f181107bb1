/*
 * COM-visible dual UI contract holding a locale ID, the status bar, and about and settings dialogs
 * opened over a parent window handle.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("A57DDB15-F98E-4643-A134-975F22C227B7")]
  public interface ISurveyEngineUI
  {
    int LCID { get; set; }
    ISurveyStatusbar Statusbar { get; }

    void ShowAboutDialog(System.IntPtr hwnd);
    void ShowSettingsDialog(System.IntPtr hwnd);
  }
}
