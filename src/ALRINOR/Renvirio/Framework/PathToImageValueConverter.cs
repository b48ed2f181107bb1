/*
 * Turns a stored photo path into a small bitmap for a binding. TIFF-type paths are loaded through
 * an image source from the dependency service and a matching Xamarin.Forms handler. Other files
 * are read twice through one asset file descriptor, once for dimensions and once for pixels, with
 * the EXIF orientation applied as a rotation matrix and each side capped at 200 pixels.
 * GetExifAngle maps the orientation tag to degrees, and CalculateInSampleSize picks a power-of-two
 * decode factor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Java.IO;
using ALRINOR.Renvirio.AppCore;
using ALRINOR.Renvirio.XForms.Interfaces;
using log4net;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Orientation = Android.Media.Orientation;
using Path = System.IO.Path;
using Point = System.Drawing.Point;

namespace ALRINOR.Renvirio.Framework
{
	public class PathToImageValueConverter : MvxValueConverter<string, Bitmap>
	{
		#region  Static Members

		private static readonly ILog log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		private static IImageSourceProvider m_Provider;

		/// <summary>
		/// Resolved from the Xamarin.Forms DependencyService on first use and cached in a static
		/// field, so every converter instance shares one provider.
		/// </summary>
		private IImageSourceProvider Provider => m_Provider ?? (m_Provider = Xamarin.Forms.DependencyService.Get<IImageSourceProvider>()); 

		/// <summary>
		/// Picks the Android handler that matches the concrete ImageSource type; any other source
		/// type gives null, which Convert treats as no bitmap.
		/// </summary>
		public static Xamarin.Forms.Platform.Android.IImageSourceHandler GetHandler( Xamarin.Forms.ImageSource source )
		{
			Xamarin.Forms.Platform.Android.IImageSourceHandler returnValue = null;
			if ( source is Xamarin.Forms.UriImageSource )
				returnValue = new Xamarin.Forms.Platform.Android.ImageLoaderSourceHandler();
			else if ( source is Xamarin.Forms.FileImageSource )
				returnValue = new Xamarin.Forms.Platform.Android.FileImageSourceHandler();
			else if ( source is Xamarin.Forms.StreamImageSource )
				returnValue = new Xamarin.Forms.Platform.Android.StreamImagesourceHandler();
			return returnValue;
		}

		protected override Bitmap Convert( string value, Type targetType, object parameter, CultureInfo culture )
		{
			AssetFileDescriptor afd = null;
			try
			{
				if ( !string.IsNullOrWhiteSpace( value ) )
				{
					if ( Path.GetExtension( value ).Contains( "tif" , StringComparison.InvariantCultureIgnoreCase ) )
					{
						
						// StartNew with an async lambda yields a task of a task, hence the double
						// Result; the binding thread blocks until the handler finishes loading.
						return new TaskFactory().StartNew( async () =>
						                                   {
							                                   Bitmap bitmap = null;
							                                   var provider = Provider;
							                                   Xamarin.Forms.ImageSource source = provider.GetSource( "tif" );
							                                   Xamarin.Forms.Platform.Android.IImageSourceHandler handler = GetHandler( source );
							                                   if (handler != null)
							                                   {
								                                   bitmap = await handler.LoadImageAsync( source,
								                                                                          Application.Context ).ConfigureAwait( false );
							                                   }

							                                   return bitmap;
						                                   } ).Result.Result;
					}

					Android.Net.Uri uriPicture = Android.Net.Uri.FromFile( new Java.IO.File( value ) );
					var exifInterface = new ExifInterface( uriPicture.Path );

					float angle = GetExifAngle( exifInterface );

					var matrix = new Matrix();
					if ( angle > 0 )
					{
						matrix.PreRotate( angle );
					}

					//define the scale
					//original width and height of the bitmap
					//determines the load ratio of the image
					var bmOptions = new BitmapFactory.Options();
					// A bounds-only decode fills OutWidth and OutHeight without allocating pixels;
					// the same descriptor is decoded again below for the real image.
					bmOptions.InJustDecodeBounds = true;
					afd = Application.Context.ContentResolver.OpenAssetFileDescriptor( uriPicture , "r" );

					BitmapFactory.DecodeFileDescriptor( afd.FileDescriptor , null , bmOptions );
					Point size;
					// A Point passed as the converter parameter is the requested size; otherwise a
					// tenth of the image's own size is used.
					if (parameter is Point point)
					{
						size = (Point)parameter;
					}
					else
					{
						size = new Point( (int)(bmOptions.OutWidth * 0.1) , (int)(bmOptions.OutHeight * 0.1) );
					}

					// If the requested size and the image differ in orientation, the width and
					// height are swapped; otherwise the image's full dimensions replace the
					// request. For a 4000x3000 photo with no parameter, size starts at 400x300,
					// both are landscape, so it becomes 4000x3000 and the caps below cut it to
					// 200x200.
					if ((bmOptions.OutWidth > bmOptions.OutHeight && size.X < size.Y) || (bmOptions.OutWidth < bmOptions.OutHeight && size.X > size.Y))
					{
						int tmp = size.X;
						size.X = size.Y;
						size.Y = tmp;
					}
					else
					{
						size.X = bmOptions.OutWidth;
						size.Y = bmOptions.OutHeight;
					}

					if ( size.X > 200 )
						size.X = 200;
					if ( size.Y > 200 )
						size.Y = 200;

					//set these options to false to prepare to actually decode the bitmap.
					bmOptions.InSampleSize = CalculateInSampleSize( bmOptions , size.X , size.Y );
					bmOptions.InJustDecodeBounds = false;

					Bitmap decoded = BitmapFactory.DecodeFileDescriptor( afd.FileDescriptor , null , bmOptions );
					float scale = Math.Min( size.X / (float)decoded.Width , size.Y / (float)decoded.Height );
					matrix.PostScale( scale , scale );
					return Bitmap.CreateBitmap( decoded ,
					                            0 ,
					                            0 ,
					                            decoded.Width ,
					                            decoded.Height ,
					                            matrix ,
					                            true );
				}
			}
			catch ( Exception e )
			{
				log.Debug( e.Message , e );
			}
			finally
			{
				afd?.Close();
			}
			// A blank path, or an exception logged above, ends here, so the binding always
			// receives a bitmap.
			return Bitmap.CreateBitmap( 1 , 1 , Bitmap.Config.Alpha8 );
		}

		/// <summary>
		/// Returns the rotation in degrees for the EXIF orientation tag, or -1 for a null
		/// interface, an undefined or other tag value, or a read failure.
		/// </summary>
		public float GetExifAngle( ExifInterface exifInterface )
		{
			try
			{
				if ( exifInterface == null )
					return -1.0f;
				switch ( exifInterface.GetAttributeInt( ExifInterface.TagOrientation , 0 ) )
				{
					case (int)Orientation.Rotate90:
						return 90.0f;
					case (int)Orientation.Rotate180:
						return 180.0f;
					case (int)Orientation.Rotate270:
						return 270.0f;
					case (int)Orientation.Normal:
						return 0.0f;
					case (int)Orientation.Undefined:
						return -1.0f;
					default:
						return -1.0f;
				}
			}
			catch ( Exception e )
			{
				log.Error( e );
				return -1.0f;
			}
		}

		/// <summary>
		/// Doubles the factor while both halved dimensions divided by it stay above the request.
		/// For 4000x3000 and 200x200, the halves are 2000 and 1500; factors 1, 2 and 4 pass, and at
		/// 8 the height gives 187, so 8 is returned.
		/// </summary>
		private static int CalculateInSampleSize( BitmapFactory.Options options , int reqWidth , int reqHeight )
		{
			int height = options.OutHeight;
			int width = options.OutWidth;
			var inSampleSize = 1;
			if ( height > reqHeight || width > reqWidth )
			{
				int halfHeight = height / 2;
				int halfWidth = width / 2;
				while ((halfHeight / inSampleSize > reqHeight) && (halfWidth / inSampleSize > reqWidth))
					inSampleSize *= 2;
			}

			return inSampleSize;
		}

		#endregion Mehods
	}
}
