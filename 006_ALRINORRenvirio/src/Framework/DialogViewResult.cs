namespace ALRINOR.Renvirio.Framework
{
    public enum DialogViewResult
    {
        OK = 0,
        Cancel = 1
    }
}
