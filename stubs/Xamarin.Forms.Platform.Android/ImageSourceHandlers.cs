// Stands in for the image source handlers of Xamarin.Forms.Platform.Android (IImageSourceHandler,
// FileImageSourceHandler, StreamImagesourceHandler, ImageLoaderSourceHandler): each turns one kind of
// Xamarin.Forms ImageSource into an Android bitmap.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken));
    }

    /// <summary>A FileImageSource: the file decoded, or null when there is none.</summary>
    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken))
        {
            string file = (imagesource as FileImageSource)?.File;
            return Task.FromResult(!string.IsNullOrEmpty(file) && File.Exists(file) ? BitmapFactory.DecodeFile(file) : null);
        }
    }

    /// <summary>A StreamImageSource: its stream decoded.</summary>
    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken))
        {
            var streamsource = imagesource as StreamImageSource;
            if (streamsource?.Stream == null)
                return null;
            using (Stream stream = await streamsource.Stream(cancelationToken).ConfigureAwait(false))
                return stream == null ? null : BitmapFactory.DecodeStream(stream);
        }
    }

    /// <summary>A UriImageSource: the downloaded (or cached) image decoded.</summary>
    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken))
        {
            if (!(imagesource is IStreamImageSource source))
                return null;
            using (Stream stream = await source.GetStreamAsync(cancelationToken).ConfigureAwait(false))
                return stream == null ? null : BitmapFactory.DecodeStream(stream);
        }
    }
}
