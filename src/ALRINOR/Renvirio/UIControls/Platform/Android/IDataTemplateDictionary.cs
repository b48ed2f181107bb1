namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Item template layout id by item type, registered in the Mvx IoC container for DataTemplateSelector.
    /// </summary>
    public interface IDataTemplateDictionary : IDictionary<Type, int>
    {
    }
}
