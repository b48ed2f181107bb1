/*
 * XAML markup extension that resolves the Source name to an image source through the
 * IImageSourceProvider, giving null when Source is null or empty.
 */
namespace ALRINOR.Renvirio.XForms
{
    using System;
    using Interfaces;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

  // Taken from: 
  // https://blog.xamarin.com/creating-a-reusable-image-source-for-cross-platform-xamarin-forms-applications/
  // and
  // https://msdn.microsoft.com/en-us/library/mt804666.aspx

  [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
      /// <summary>
      /// Static, so DependencyService is asked once for every instance; if it returns null, the
      /// lookup repeats on the next use.
      /// </summary>
      private static IImageSourceProvider m_Provider;
      private IImageSourceProvider Provider => m_Provider ?? (m_Provider = DependencyService.Get<IImageSourceProvider>());

      public string Source { get; set; }

      public object ProvideValue(IServiceProvider serviceProvider)
      {
        if (string.IsNullOrEmpty(Source)) return null;
        return Provider.GetSource(Source);
      }
    }
}
