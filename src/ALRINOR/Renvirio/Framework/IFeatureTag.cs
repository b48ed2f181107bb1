namespace ALRINOR.Renvirio.Framework
{
    /// <summary>A floating list of feature entries (the feature tag view).</summary>
    public interface IFeatureTag
    {
        int Count { get; }
        IFeatureTagItem this[int index] { get; }
        bool IsRemoveButtonVisible();
    }

    /// <summary>The events a feature tag view raises (see FeatureTagEvents).</summary>
    public interface IFeatureTagEvents
    {
    }

    /// <summary>A wheel that picks one feature entry (the feature selector).</summary>
    public interface IFeatureSelector
    {
    }

    /// <summary>The events a feature selector raises (see FeatureSelectorEvent).</summary>
    public interface IFeatureSelectorEvents
    {
    }
}
