/*
 * Looks up an image for a bound key through the session's image data provider and returns it as a
 * bitmap, falling back to a 1x1 placeholder.
 */
using System;
using System.Globalization;
using Android.Graphics;
using ALRINOR.Renvirio.AppCore;
using log4net;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace ALRINOR.Renvirio.Framework
{
	/// <inheritdoc />
	/// <summary>
	/// This converter will be used to convert the image value from an ORM object that are generated as part of 
	/// the session.
	/// </summary>
	public class PortableImageValueConverter : MvxValueConverter<string , Bitmap>
	{
		#region  Static Members

		private static readonly ILog log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Static Members

		#region  Fields

		private static IImageDataProvider m_DataProvider;

		#endregion Fields

		#region  Properites

		/// <summary>
		/// Resolved from the MvvmCross container on first use and cached statically for all
		/// instances.
		/// </summary>
		private IImageDataProvider DataProvider => m_DataProvider ?? (m_DataProvider = Mvx.Resolve<IImageDataProvider>());

		#endregion Properites

		#region  Methods

		protected override Bitmap Convert( string value , Type targetType , object parameter , CultureInfo culture )
		{
			try
			{
				// A null provider result falls to the placeholder through ??; a null value throws
				// on ToString and is caught below.
				return (Bitmap)(object)DataProvider?.GetImageData(value.ToString()) ?? Bitmap.CreateBitmap( 1 , 1 , Bitmap.Config.Alpha8 );
			}
			catch ( Exception e )
			{
				log.Debug( e.Message , e );
			}
			return Bitmap.CreateBitmap( 1 , 1 , Bitmap.Config.Alpha8 );
		}

		#endregion Methods
	}
}
