namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The errors a wizard collected (a wizard without errors returns none).
    /// </summary>
    public interface IErrorCollection
    {
    }
}
