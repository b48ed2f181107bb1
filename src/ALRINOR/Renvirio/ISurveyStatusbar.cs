/*
 * COM-visible dual status bar contract covering caption, native window handle, docking style,
 * visibility, parent window and placement.
 */
#region

using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Utilities;
using Xamarin.Forms;

#endregion

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("EC9AFDAF-37FA-451f-AEDC-3F2902A44393")]
  public interface ISurveyStatusbar
  {
    string Caption { get; set; }
    IntPtr WindowHandle { get; }

    DockingStyle DockingStyle { get; set; }

    void Show();
    void Hide();
    bool IsVisible();

    void SetParentWindow(System.IntPtr hwnd);
    void SetPosition(int x, int y, int cx, int cy);
    /// <summary>
    /// Returns through out parameters the same x, y, cx, cy quadruple that SetPosition takes.
    /// </summary>
    void GetPosition(out int x, out int y, out int cx, out int cy);
  }
}
