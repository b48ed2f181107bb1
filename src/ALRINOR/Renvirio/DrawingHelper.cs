/*
 * Renders swatches and previews onto a SkiaSharp canvas: bit-mask line patterns, circles, bordered
 * rectangles, images from a stream, and tiled fills built from 2D path effects. Most methods clear
 * the canvas before drawing, so they replace what was there rather than add to it. The bordered
 * overloads pass an unbordered fill to DrawBorderOnCanvas, which runs the fill first and then
 * strokes the view rectangle on top. Several methods share one alpha rule: a color with alpha
 * below 200 gets white painted underneath, and at alpha 20 or less only the white is drawn. The
 * image methods can replace near-white pixels through ExchangeBitmapColorPixelsWithColor before
 * drawing.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using SkiaSharp;

namespace ALRINOR.Renvirio
{
	public class DrawingHelper
	{
		/// <summary>
		/// Treats the 32 bits of pattern, most significant first, as 32 equal cells across the
		/// width and draws a horizontal segment at mid-height for each set bit. For example, a
		/// width of 132 gives unit (132 - 4) / 32 = 4, so the most significant bit, if set, covers
		/// x 2 to 6.
		/// </summary>
		public static void DrawLinePattern(SKCanvas canvas, int pattern, SKSizeI viewSize, float strokeWidth, float borderStrokeWidth, SKColor color, SKColor strokeColor)
		{
			float borderStroke = 2;

			canvas.Clear(SKColors.Transparent);
			// A fixed 2 px margin is kept on each side, and the remaining width is split into one
			// cell per bit.
			float unit = (viewSize.Width - (borderStroke * 2)) / 32;
			var viewRect = SKRect.Create(viewSize);
			// The border only shows when it is wider than the stroke, and it is widened by one
			// when the difference is odd so it sticks out equally on both sides. For example,
			// stroke 3 and border 6 give a difference of 3, so the border becomes 7. Stroke 3 and
			// border 2 give 0, so no border is drawn.
			borderStrokeWidth = borderStrokeWidth - strokeWidth > 0 ? (borderStrokeWidth - strokeWidth) % 2 != 0 ? borderStrokeWidth + 1 : borderStrokeWidth : 0;

			var basePaint = new SKPaint { Color = strokeColor, Style = SKPaintStyle.Fill, StrokeWidth = borderStrokeWidth };
			var usePaint = new SKPaint { Style = SKPaintStyle.Fill, StrokeWidth = strokeWidth, Color = color };
			var whitePaint = new SKPaint { Style = SKPaintStyle.Fill, StrokeWidth = strokeWidth, Color = SKColors.White };
			// BitArray lists an int's bits from least significant first, and the reverse puts bit
			// 31 at index 0 so the pattern reads left to right.
			var bits = new BitArray(new[] { pattern }).Cast<bool>().Select(bit => bit ? 1 : 0).ToArray();
			Array.Reverse(bits);

			for (var i = 0; i < bits.Length; i++)
			{
				if (bits[i] == 1)
				{
					// The border line is drawn first so the narrower colored line drawn over it
					// leaves the border visible on both sides.
					canvas.DrawLine(borderStroke + (i * unit), viewRect.MidY, borderStroke + (i * unit) + unit, viewRect.MidY, basePaint);
					// A translucent color is laid over white rather than over the border color. A
					// nearly invisible color, alpha 20 or less, leaves only the white.
					if (usePaint.Color.Alpha < 200)
					{
						canvas.DrawLine(borderStroke + (i * unit), viewRect.MidY, borderStroke + (i * unit) + unit, viewRect.MidY, whitePaint);
						if (usePaint.Color.Alpha > 20)
						{
							canvas.DrawLine(borderStroke + (i * unit), viewRect.MidY, borderStroke + (i * unit) + unit, viewRect.MidY, usePaint);
						}
					}
					else
					{
						canvas.DrawLine(borderStroke + (i * unit), viewRect.MidY, borderStroke + (i * unit) + unit, viewRect.MidY, usePaint);
					}
				}
			}
		}


		/// <summary>
		/// Draws an optional outer disc in strokeColor and an inner disc in color, both centered in
		/// the view. The inner radius is half the stroke width, capped at a quarter of the width.
		/// The outer radius adds half the border excess and is capped at half the width minus 2.
		/// For example, with width 40, stroke 10 and border 14, the inner radius is 5 and the outer
		/// radius is 2 + 5 = 7, which leaves a 2 px ring.
		/// </summary>
		public static void DrawCircle(SKCanvas canvas, SKSizeI viewSize, float strokeWidth, float borderStrokeWidth, SKColor color, SKColor strokeColor)
		{
			var viewRect = SKRect.Create(viewSize);

			canvas.Clear(SKColors.Transparent);

			float centerX = viewSize.Width / 2f - 2;
			float maxOuterStrokeWidth = viewSize.Width / 4f;
			float radius = strokeWidth / 2;
			if (radius > maxOuterStrokeWidth)
			{
				radius = maxOuterStrokeWidth;
			}

			float outerStrokeWidth = (borderStrokeWidth - strokeWidth) / 2;
			outerStrokeWidth += radius;
			if (outerStrokeWidth > centerX)
			{
				outerStrokeWidth = centerX;
			}

			var outerPaint = new SKPaint
			{
				Color = strokeColor,
				IsAntialias = true,
				Style = SKPaintStyle.Fill,
				StrokeWidth = outerStrokeWidth
			};

			using (SKPaint paint = new SKPaint())
			{
				paint.IsAntialias = true;
				paint.Style = SKPaintStyle.Fill;
				paint.StrokeWidth = radius;
				paint.Color = color;

				// The outer disc is only drawn when it would stick out past the inner one, that
				// is, when the border is wider than the stroke.
				if (outerStrokeWidth > radius)
				{
					canvas.DrawCircle(viewRect.MidX, viewRect.MidY, outerStrokeWidth, outerPaint);
				}

				if (paint.Color.Alpha < 200)
				{
					using (SKPaint paintWhite = new SKPaint())
					{
						paintWhite.Style = SKPaintStyle.Fill;
						paintWhite.StrokeWidth = radius;
						paintWhite.Color = SKColors.White;
						canvas.DrawCircle(viewRect.MidX, viewRect.MidY, radius, paintWhite);
					}

					if (paint.Color.Alpha > 20)
					{
						canvas.DrawCircle(viewRect.MidX, viewRect.MidY, radius, paint);
					}
				}
				else
				{
					canvas.DrawCircle(viewRect.MidX, viewRect.MidY, radius, paint);
				}
			}
		}



		/// <summary>
		/// Fills the whole view with color, then strokes its outline with strokeColor. The stroke
		/// is centered on the view edge, so only its inner half is visible. Here the alpha rule
		/// applies to the outline color, not the fill.
		/// </summary>
		public static void DrawPolygon(SKCanvas canvas, SKSizeI viewSize, float borderStrokeWidth, SKColor color, SKColor strokeColor)
		{
			canvas.Clear();
			var viewRect = SKRect.Create(viewSize);
			var basePaint = new SKPaint { Color = strokeColor, IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = borderStrokeWidth };
			var usePaint = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = color };
			canvas.DrawRect(viewRect, usePaint);
			if (basePaint.Color.Alpha < 200)
			{
				var whitePaint = new SKPaint { Color = SKColors.White, Style = SKPaintStyle.Stroke, StrokeWidth = borderStrokeWidth };
				canvas.DrawRect(viewRect, whitePaint);
				if (basePaint.Color.Alpha > 20)
				{
					canvas.DrawRect(viewRect, basePaint);
				}
			}
			else
			{
				canvas.DrawRect(viewRect, basePaint);
			}
		}

		/// <summary>
		/// Draws the image with no recoloring and no inset.
		/// </summary>
		public static void DrawImage(SKCanvas canvas, SKSizeI viewSize, Stream imageStream)
		{
			DrawImage(canvas, viewSize, imageStream, null);
		}

		/// <summary>
		/// Decodes the stream and draws the bitmap fitted inside the view with its aspect ratio
		/// kept. If a color is given, near-white pixels are replaced by that color first. A
		/// positive borderSize shrinks the target by borderSize / 2 on every side, using integer
		/// division, so 3 shrinks by 1. For example, a 200x100 image in a 100x100 view fits to
		/// (0,25)-(100,75), and a border of 4 turns that into (2,27)-(98,73).
		/// </summary>
		public static void DrawImage(SKCanvas canvas, SKSizeI viewSize, Stream imageStream, SKColor? color, int borderSize = 0)
		{
			// DrawColor with the Src blend mode overwrites every pixel with transparent instead of
			// blending over the old content.
			canvas.DrawColor(SKColors.Transparent, SKBlendMode.Src);

			using (var s = new SKManagedStream(imageStream))
			{
				using (SKBitmap bitmap = SKBitmap.Decode(s))
				{
					using (var paint = new SKPaint())
					{
						paint.IsAntialias = true;
						var viewRect = SKRectI.Create(viewSize.Width, viewSize.Height);
						var bitmapRect = viewRect.AspectFit(bitmap.Info.Size);
						if (color != null)
						{
							bitmap.Pixels = ExchangeBitmapColorPixelsWithColor(bitmap, color.Value);
						}

						if (borderSize > 0)
						{
							bitmapRect.Top = bitmapRect.Top + (borderSize / 2);
							bitmapRect.Bottom = bitmapRect.Bottom - (borderSize / 2);
							bitmapRect.Left = bitmapRect.Left + (borderSize / 2);
							bitmapRect.Right = bitmapRect.Right - (borderSize / 2);
						}

						canvas.DrawBitmap(bitmap, bitmapRect, paint);
					}
				}
			}
		}

		/// <summary>
		/// The image is first inset by half the border, then the full view rectangle is stroked.
		/// Because the stroke is centered on the edge, its inner half covers exactly that inset.
		/// </summary>
		public static void DrawImage(SKCanvas canvas, SKSizeI viewSize, Stream imageStream, SKColor? color, int borderSize, SKColor borderColor)
		{
			var viewRect = SKRect.Create(viewSize);
			DrawImage(canvas, viewSize, imageStream, color, borderSize);

			using (var paintBorder = new SKPaint())
			{
				paintBorder.Color = borderColor;
				paintBorder.IsAntialias = true;
				paintBorder.Style = SKPaintStyle.Stroke;
				paintBorder.StrokeWidth = borderSize;

				canvas.DrawRect(viewRect, paintBorder);
			}
		}

		/// <summary>
		/// Tiles the bitmap, scaled to 70%, across the whole canvas over a white background, so
		/// transparent parts of the image show white.
		/// </summary>
		public static void DrawImageAsShader(SKCanvas canvas, SKSizeI viewSize, Stream imageStream, SKColor? color = null)
		{
			using (var s = new SKManagedStream(imageStream))
			{
				using (SKBitmap bitmap = SKBitmap.Decode(s))
				{
					if (color != null)
					{
						bitmap.Pixels = ExchangeBitmapColorPixelsWithColor(bitmap, color.Value);
					}

					var matrix = SKMatrix.MakeScale(0.7f, 0.7f);

					using (var shader = SKShader.CreateBitmap(bitmap, SKShaderTileMode.Repeat, SKShaderTileMode.Repeat, matrix))
					{
						using (var paint = new SKPaint())
						{
							paint.IsAntialias = true;
							paint.Shader = shader;
							// The clear to white must come before DrawPaint, because the shader
							// paint covers the entire canvas.
							canvas.Clear(SKColors.White);
							canvas.DrawPaint(paint);
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses white as the source color, which is what the image methods rely on when they
		/// recolor.
		/// </summary>
		public static SKColor[] ExchangeBitmapColorPixelsWithColor(SKBitmap bitmap, SKColor toColor)
		{
			return ExchangeBitmapColorPixelsWithColor(bitmap, SKColors.White, toColor);
		}

		/// <summary>
		/// Replaces every pixel whose RGB value lies within a Euclidean distance below 12 of
		/// fromColor, alpha ignored, with toColor, including toColor's alpha. For example, from
		/// white, (250,250,250) is sqrt(75), about 8.7, away and is replaced, while (245,245,245)
		/// is about 17.3 away and is kept. Callers assign the returned array back to bitmap.Pixels.
		/// </summary>
		public static SKColor[] ExchangeBitmapColorPixelsWithColor(SKBitmap bitmap, SKColor fromColor, SKColor toColor)
		{
			var r = fromColor.Red;
			var g = fromColor.Green;
			var b = fromColor.Blue;

			var pixels = bitmap.Pixels;
			SKColor pixeColor;

			for (var i = 0; i < pixels.Length; i++)
			{
				pixeColor = pixels[i];
				var dr = r - pixeColor.Red;
				var dg = g - pixeColor.Green;
				var db = b - pixeColor.Blue;
				var l = Math.Sqrt((dr * dr) + (dg * dg) + (db * db));
				if (l < 12)
				{
					pixels[i] = toColor;
				}
			}

			return pixels;
		}
		/// <summary>
		/// Draws a white background with 15 px blocks on a lattice that is 30 px wide and 15 px
		/// tall. The 0.5 x skew is applied before the scale, so lattice point (i, j) lands at (30(i
		/// + 0.5j), 15j). Each row is therefore shifted by 15 px, half a period, which gives a
		/// checkerboard.
		/// </summary>
		public static void DrawPathEffectChess(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, bgColor: SKColors.White, xskew: 0.5f, yskew: 0, xScale: 2, yScale: 1, blockWidthScale: 1, blockHeightScale: 1, blockSize: 15);
		}

		/// <summary>
		/// Bordered variant: the pattern is drawn first, then the border is stroked over it.
		/// </summary>
		public static void DrawPathEffectChess(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectChess(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Drawn in two passes. The first clears to white and stamps 10 px blocks every 20 px
		/// across and every 10 px down, which gives vertical bars. The second has no background, so
		/// it adds blocks every 10 px across and every 20 px down over the first. Together they
		/// make a grid.
		/// </summary>
		public static void DrawPathEffectGrid(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, bgColor: SKColors.White, xskew: 0, yskew: 0, xScale: 2, yScale: 1, blockWidthScale: 1, blockHeightScale: 1, blockSize: 10);
			DrawPathEffectRect(canvas, size, color, null, xskew: 0, yskew: 0, xScale: 1, yScale: 2, blockWidthScale: 1, blockHeightScale: 1, blockSize: 10);
		}

		public static void DrawPathEffectGrid(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectGrid(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Uses the same two-pass layout as the grid but swaps the colors, drawing white blocks
		/// over a color background. No block size is passed, so the default of 15 is used.
		/// </summary>
		public static void DrawPathEffectGridInverted(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, SKColors.White, color, xskew: 0, yskew: 0, xScale: 2, yScale: 1, blockWidthScale: 1, blockHeightScale: 1);
			DrawPathEffectRect(canvas, size, SKColors.White, null, xskew: 0, yskew: 0, xScale: 1, yScale: 2, blockWidthScale: 1, blockHeightScale: 1);
		}

		public static void DrawPathEffectGridInverted(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectGridInverted(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Stamps a blockSize rectangle, times the width and height scales, at every point of a
		/// lattice with a spacing of xScale·blockSize by yScale·blockSize. The skew is applied in
		/// lattice units before the scale. A null bgColor keeps the existing content so passes can
		/// be layered.
		/// </summary>
		public static void DrawPathEffectRect(SKCanvas canvas, SKSizeI size, SKColor color, SKColor? bgColor, float xskew = 0, float yskew = 0, float xScale = 0, float yScale = 0, int blockWidthScale = 1, int blockHeightScale = 1, int blockSize = 15)
		{
			if (bgColor.HasValue)
			{
				canvas.Clear(bgColor.Value);
			}

			SKPath path = new SKPath();
			// Integer division puts the block's corner at -7 for blockSize 15, so the block sits
			// roughly centered on each lattice point.
			var rect = SKRect.Create(blockSize / -2, blockSize / -2, blockSize * blockWidthScale, blockSize * blockHeightScale);
			path.AddRect(rect);
			var matrix = SKMatrix.MakeScale(xScale * blockSize, yScale * blockSize);
			SKMatrix.PreConcat(ref matrix, SKMatrix.MakeSkew(xskew, yskew));
			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;
			// The drawn area is enlarged by one block on the right and bottom so tiles along those
			// edges are still stamped.
			var viewRect = SKRect.Create(size.Width + blockSize, size.Height + blockSize);
			canvas.DrawRect(viewRect, paint);
		}

		/// <summary>
		/// Columns of 15 px blocks stacked every 15 px down, with 30 px between column starts. This
		/// gives 15 px stripes with 15 px gaps.
		/// </summary>
		public static void DrawPathEffectVerticalLines(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, SKColors.White, xskew: 0, yskew: 0, xScale: 2, yScale: 1, blockWidthScale: 1, blockHeightScale: 1);
		}

		public static void DrawPathEffectVerticalLines(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectVerticalLines(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Each block is 15 px wide and 30 px tall on a lattice 22.5 px across and 45 px down. The
		/// 0.5 y skew moves each column down by 22.5 px relative to its neighbor, so the 30 px
		/// dashes with their 15 px gaps are staggered.
		/// </summary>
		public static void DrawPathEffectVerticalLinesDashed(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, SKColors.White, xskew: 0, yskew: 0.5f, xScale: 1.5f, yScale: 3, blockWidthScale: 1, blockHeightScale: 2);
		}

		public static void DrawPathEffectVerticalLinesDashed(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectVerticalLinesDashed(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Rows of 15 px blocks placed every 15 px across, with 30 px between row starts. This
		/// gives horizontal stripes.
		/// </summary>
		public static void DrawPathEffectHorizontalLines(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, SKColors.White, xskew: 0, yskew: 0, xScale: 1, yScale: 2, blockWidthScale: 1, blockHeightScale: 1);
		}

		public static void DrawPathEffectHorizontalLines(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectHorizontalLines(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Mirrors the vertical dashed variant: the blocks are 30x15 on a lattice 45 across and
		/// 22.5 down, and an x skew staggers neighboring rows.
		/// </summary>
		public static void DrawPathEffectHorizontalLinesDashed(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectRect(canvas, size, color, SKColors.White, xskew: 0.5f, yskew: 0, xScale: 3, yScale: 1.5f, blockWidthScale: 2, blockHeightScale: 1);
		}

		public static void DrawPathEffectHorizontalLinesDashed(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectHorizontalLinesDashed(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// A negative rotation tilts the lines the other way from DrawPathEffectLinesDown.
		/// </summary>
		public static void DrawPathEffectLinesUp(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectLines(canvas, size, color, -45);
		}

		public static void DrawPathEffectLinesUp(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectLinesUp(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Stamps a slanted quadrilateral at (0,15), (15,0), (22.5,7), (7,22.5) every 24 px in both
		/// directions. Integer division makes pwidht/4 equal 7. The area is enlarged by 30 px so
		/// the edges are covered.
		/// </summary>
		public static void DrawPathEffectLinesUpDashed(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			canvas.Clear(SKColors.White);
			var pwidht = 30;

			SKPath path = new SKPath();
			path.AddPoly(new SKPoint[]{
				new SKPoint(0, pwidht/2),
				new SKPoint(pwidht/2, 0),
				new SKPoint((pwidht/2)*1.5F, pwidht/4),
				new SKPoint(pwidht/4, (pwidht/2)*1.5F)
			}, true);
			path.Offset(-pwidht, -pwidht);
			var matrix = SKMatrix.MakeScale(pwidht * 0.8f, pwidht * 0.8f);

			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;
			var viewRect = SKRectI.Create(size.Width + pwidht, size.Height + pwidht);
			canvas.DrawRect(viewRect, paint);
		}

		public static void DrawPathEffectLinesUpDashed(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectLinesUpDashed(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}


		public static void DrawPathEffectLinesDown(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			DrawPathEffectLines(canvas, size, color, 45);
		}

		public static void DrawPathEffectLinesDown(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectLinesDown(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Same approach as LinesUpDashed but with pwidht 15. The shape (0,7), (7,0), (22.5,15),
		/// (15,22.5) runs down and to the right and is tiled every 22.5 px.
		/// </summary>
		public static void DrawPathEffectLinesDownDashed(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			canvas.Clear(SKColors.White);
			var pwidht = 15;

			SKPath path = new SKPath();
			path.AddPoly(new SKPoint[]{
				new SKPoint(0, pwidht/2),
				new SKPoint(pwidht/2, 0),
				new SKPoint(pwidht*1.5F, pwidht),
				new SKPoint(pwidht, pwidht*1.5F)
			}, true);
			path.Offset(-pwidht, -pwidht);
			var matrix = SKMatrix.MakeScale(pwidht * 1.5f, pwidht * 1.5f);

			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;
			var viewRect = SKRectI.Create(size.Width + pwidht, size.Height + pwidht);
			canvas.DrawRect(viewRect, paint);
		}

		public static void DrawPathEffectLinesDownDashed(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectLinesDownDashed(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Create2DLine draws 10 px wide lines along the lattice rows, spaced 40 px apart before
		/// rotation. The rotation is applied ahead of the scale. The drawn area extends 20 px
		/// beyond every side so tilted lines still reach the edges.
		/// </summary>
		public static void DrawPathEffectLines(SKCanvas canvas, SKSizeI size, SKColor color, float rotation)
		{
			canvas.Clear(SKColors.White);
			var width = 20;
			var matrix = SKMatrix.MakeScale(width, width * 2);
			SKMatrix.PreConcat(ref matrix, SKMatrix.MakeRotationDegrees(rotation));
			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.Color = color;
			paint.PathEffect = SKPathEffect.Create2DLine(10, matrix);
			canvas.DrawRect(SKRect.Create(-width, -width, size.Width + width * 2, size.Height + width * 2), paint);
		}

		public static void DrawPathEffectCircles(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectCircles(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// A 25 px circle, shifted by (5,10) into the box (-10,-5)-(15,20), is stamped every 30 px,
		/// which leaves a 5 px gap. The area is not enlarged, so only lattice points inside the
		/// view get circles.
		/// </summary>
		public static void DrawPathEffectCircles(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			canvas.Clear(SKColors.White);
			var pwidht = 30;
			var wraperMargin = 5;

			SKPath path = new SKPath();
			var rect = SKRect.Create(-(pwidht / 2), -(pwidht / 2), pwidht - wraperMargin, pwidht - wraperMargin);
			path.AddOval(rect);
			var matrix = SKMatrix.MakeScale(pwidht, pwidht);
			path.Offset(wraperMargin, wraperMargin * 2);

			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;
			canvas.DrawRect(SKRect.Create(size.Width, size.Height), paint);
		}

		public static void DrawPathEffectTriangles(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectTriangles(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Stamps a triangle with a 30 px base and 15 px height, shifted up and left by 10, every
		/// 40 px across and 30 px down.
		/// </summary>
		public static void DrawPathEffectTriangles(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			canvas.Clear(SKColors.White);
			var pwidht = 30;
			var offsetx = 10;
			var offsety = 10;

			SKPath path = new SKPath();
			path.AddPoly(new SKPoint[]{
				new SKPoint(0, pwidht/2),
				new SKPoint(pwidht/2, 0),
				new SKPoint(pwidht, pwidht/2)
			}, true);
			path.Offset(-offsetx, -offsety);
			var matrix = SKMatrix.MakeScale(pwidht + offsetx, pwidht);

			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;
			canvas.DrawRect(SKRect.Create(size.Width, size.Height), paint);
		}
		public static void DrawPathEffectDiamonds(SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			DrawBorderOnCanvas(() =>
			{
				DrawPathEffectDiamonds(canvas, viewSize, color);
			}, canvas, viewSize, color, borderSize, borderColor);
		}

		/// <summary>
		/// Stamps a 30 px diamond every 40 px in both directions, leaving 10 px gaps between
		/// diamonds.
		/// </summary>
		public static void DrawPathEffectDiamonds(SKCanvas canvas, SKSizeI size, SKColor color)
		{
			canvas.Clear(SKColors.White);
			var pwidth = 30;
			var offsetx = 10;
			var offsety = 10;

			SKPath path = new SKPath();
			path.AddPoly(new[]{
				new SKPoint(0, pwidth/2),
				new SKPoint(pwidth/2, 0),
				new SKPoint(pwidth, pwidth/2),
				new SKPoint(pwidth/2, pwidth)
			}, true);
			path.Offset(-offsetx, -offsety);
			var matrix = SKMatrix.MakeScale(pwidth + offsetx, pwidth + offsety);

			var paint = new SKPaint();
			paint.IsAntialias = true;
			paint.PathEffect = SKPathEffect.Create2DPath(matrix, path);
			paint.Color = color;

			var viewRect = SKRectI.Create(size.Width, size.Height);
			canvas.DrawRect(viewRect, paint);
		}



		/// <summary>
		/// The effect runs first because every pattern clears the canvas. The border is stroked
		/// after so it stays on top. Zero or negative sizes skip the border, and the centered
		/// stroke means only half its width falls inside the view.
		/// </summary>
		public static void DrawBorderOnCanvas(Action effectToCall, SKCanvas canvas, SKSizeI viewSize, SKColor color, int borderSize, SKColor borderColor)
		{
			var viewRect = SKRect.Create(viewSize);
			effectToCall();

			if (borderSize > 0)
			{
				using (var paintBorder = new SKPaint())
				{
					paintBorder.Color = borderColor;
					paintBorder.IsAntialias = true;
					paintBorder.Style = SKPaintStyle.Stroke;
					paintBorder.StrokeWidth = borderSize;

					canvas.DrawRect(viewRect, paintBorder);
				}
			}
		}

		/// <summary>
		/// Draws the points in color, using fill style for polygon mode and stroke style otherwise,
		/// with 5 px round caps. If strokeColor is given, the same points are drawn again in stroke
		/// style as an outline.
		/// </summary>
		public static void DrawGraphicSymbol(SKCanvas canvas, SKColor color, SKPoint[] points, SKPointMode pointMode, SKColor? strokeColor = null)
		{
			using (SKPaint paint = new SKPaint())
			{

				if (pointMode == SKPointMode.Polygon)
				{
					paint.Style = SKPaintStyle.Fill;
				}
				else
				{
					paint.Style = SKPaintStyle.Stroke;
				}

				paint.StrokeWidth = 5;
				paint.IsAntialias = true;
				paint.StrokeCap = SKStrokeCap.Round;
				paint.Color = color;
				canvas.DrawPoints(pointMode, points, paint);

				if (strokeColor != null)
				{
					paint.Style = SKPaintStyle.Stroke;
					paint.Color = strokeColor.Value;
					canvas.DrawPoints(pointMode, points, paint);
				}
			}
		}

		/// <summary>
		/// Turns the 32-bit linePattern into a dash array in which each bit is worth 5 px. Runs of
		/// equal bits become intervals, in the order they occur, most significant bit first. For
		/// example, 0xFF00FF00 yields runs of 8 ones, 8 zeros, 8 ones and 8 zeros, which becomes
		/// [40, 40, 40, 40].
		/// </summary>
		public static void DrawGraphicSymbolLine(SKCanvas canvas, SKColor color, SKPoint[] points, int linePattern)
		{
			var strokeWidth = 5;
			var paint = new SKPaint { Style = SKPaintStyle.Stroke, Color = color, StrokeWidth = strokeWidth, StrokeCap = SKStrokeCap.Butt };
			// Patterns equal to the solid constant are drawn with no dash effect.
			if (linePattern != RenvirioUtil.LINE_PATTERN_SOLID)
			{
				var dasharray = new System.Collections.Generic.List<float>();
				var dashExtra = 0f;
				var spacerExtra = 0f;

				// Unpacks the bits the same way as DrawLinePattern, with bit 31 first.
				var bits = new BitArray(new[] { linePattern }).Cast<bool>().Select(bit => bit ? 1 : 0).ToArray();
				Array.Reverse(bits);

				for (var i = 0; i < bits.Length; i++)
				{
					if (bits[i] == 1)
					{
						if (dashExtra > 0)
						{
							dasharray.Add(dashExtra);
							dashExtra = 0;
						}
						spacerExtra += strokeWidth;
					}
					else
					{
						if (spacerExtra > 0)
						{
							dasharray.Add(spacerExtra);
							spacerExtra = 0;
						}
						dashExtra += strokeWidth;
					}
				}

				// Dash intervals have to come in on/off pairs. An odd count is completed with the
				// pending run, and if it is still odd, with one extra 5 px interval.
				if ((dasharray.Count % 2) != 0)
				{
					if (dashExtra > 0)
					{
						dasharray.Add(dashExtra);
					}

					if (spacerExtra > 0)
					{
						dasharray.Add(spacerExtra);
					}

					if ((dasharray.Count % 2) != 0)
					{
						dasharray.Add(strokeWidth);
					}
				}

				paint.PathEffect = SKPathEffect.CreateDash(dasharray.ToArray(), 0);
			}

			var path = new SKPath();
			// Indexing points[0] means an empty array throws. The loop then adds a line to every
			// point, starting again with the first one.
			path.MoveTo(points[0].X, points[0].Y);
			foreach (var point in points)
			{
				path.LineTo(point.X, point.Y);
			}
			canvas.DrawPath(path, paint);
		}
	}
}
