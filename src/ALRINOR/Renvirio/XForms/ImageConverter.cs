/*
 * Converter that turns the bound value's string form into an image source from the shared
 * IImageSourceProvider. Null or empty names return null without a lookup.
 */
namespace ALRINOR.Renvirio.XForms
{
    using System;
    using System.Globalization;
    using Interfaces;
    using Xamarin.Forms;

    public class ImageConverter : IValueConverter
    {
      /// <summary>
      /// Resolved once from DependencyService and shared across instances; ConvertBack throws, so
      /// this converter suits one-way bindings only.
      /// </summary>
      private static IImageSourceProvider m_Provider;
      private IImageSourceProvider Provider => m_Provider ?? (m_Provider = DependencyService.Get<IImageSourceProvider>());

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        var imageName = value != null ? value.ToString() : null;
        if (string.IsNullOrEmpty(imageName)) return null;
        return Provider.GetSource(imageName);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        throw new NotImplementedException();
      }
    }
}
