using System;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;


namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Value converter to join the texts of selected list items into one string,
    /// uses an optional integer parameter as the maximum length.
    /// </summary>
    public sealed class ConcatListItemsValueConverter : MvxValueConverter<IEnumerable<MultipleSelectionListItem>, string>
    {
        /// <summary>
        /// Converts a list of <see cref="MultipleSelectionListItem"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="value">The list items.</param>
        /// <param name="targetType">Type to convert to.</param>
        /// <param name="parameter">Optional maximum length.</param>
        /// <param name="culture">Culture to use for conversion.</param>
        /// <returns>The item texts separated by " | ".</returns>
        protected override string Convert(IEnumerable<MultipleSelectionListItem> value, Type targetType, object parameter, CultureInfo culture)
        {            
            if (value == null)            
                return null;
            
            string items = string.Join(" | ", value.Select(item => item.Text));
            if (parameter is int)            
                return items.Length > (int)parameter ? $"{new string(items.Take((int)parameter-3).ToArray())}..." : items;
            
            return items;                
        }
    }   
    
}
