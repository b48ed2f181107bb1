namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Where a survey status bar is docked in its parent window.
    /// </summary>
    public enum DockingStyle
    {
        None = 0,
        Top = 1,
        Bottom = 2
    }
}
