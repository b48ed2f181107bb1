/*
 * MvvmCross converter that binds a video file path to a micro-size thumbnail bitmap. Any exception
 * is logged at debug level and null is returned, so the bound view gets no image rather than a
 * crash.
 */
using Android.Graphics;
using Android.Media;
using Android.Provider;
using log4net;
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using System.Reflection;

namespace ALRINOR.Renvirio.Framework
{
    public class VideoPathToImageValueConverter : MvxValueConverter<string, Bitmap>
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected override Bitmap Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            Bitmap thumb = null;
            try
            {
                // CreateVideoThumbnail also returns null when the video can't be read, which is
                // likewise passed through.
                thumb = ThumbnailUtils.CreateVideoThumbnail(value, ThumbnailKind.MicroKind);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message, ex);
            }

            return thumb;
        }
    }
}
