namespace ALRINOR.Renvirio.Map
{
    /// <summary>Follows a graphic object that a long press on the map picked up.</summary>
    public interface IGraphicObjectTracker
    {
    }
}
