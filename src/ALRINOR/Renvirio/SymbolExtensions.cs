/*
 * Converts map symbols into Android bitmaps for display and caches each one twice: by symbol and
 * background color, and by a descriptive name string. GetImage picks a drawing path by the
 * symbol's interface: image files, recolored point resources, fill patterns, line patterns,
 * circles, or composite graphic symbols. Most drawing uses SkiaSharp surfaces that write straight
 * into a locked Android bitmap. Graphic symbols are drawn by first taking the union envelope of
 * all their shapes, then deriving one scale and offset that centers it, and then drawing each
 * shape with that transform. GetImageName and RemoveImage rely on both caches holding the same
 * bitmap for a symbol.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ALRINOR.Renvirio.Map;
using ALRINOR.Renvirio.Geometry;
using SkiaSharp;
using Android.Graphics;

namespace ALRINOR.Renvirio
{
    /// <summary>
    /// The static dictionaries are shared by every caller and are never cleared here, so bitmaps
    /// stay cached until RemoveImage drops them.
    /// </summary>
    public static class SymbolExtensions
    {
        /// <summary>
        /// Maps a generated symbol name, such as "symbol:fill:..." built in GetImage, to its
        /// bitmap, so a symbol can be looked up by name alone.
        /// </summary>
        static Dictionary<string, Bitmap> m_dictString2Bmp = new Dictionary<string, Bitmap>();
        /// <summary>
        /// The Tuple key compares its symbol and color with their own Equals, so one symbol can
        /// have a separate bitmap for each background color.
        /// </summary>
        static Dictionary<Tuple<ISymbol, System.Drawing.Color>, Bitmap> m_dictSymbol2Bmp = new Dictionary<Tuple<ISymbol, System.Drawing.Color>, Bitmap>();

        /// <summary>
        /// Uses a logger named after the declaring type of the static initializer, which is
        /// SymbolExtensions.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Drops every cached bitmap for this symbol, whatever its background color, from both
        /// dictionaries.
        /// </summary>
        public static void RemoveImage(ISymbol symbol)
        {
            // The matching keys are copied to a list first, because removing entries while
            // enumerating Keys would throw.
            var keys = m_dictSymbol2Bmp.Keys.Where(x => x.Item1 == symbol).ToList();
            if (keys != null)
            {
                foreach (var item in keys)
                {
                    // GetImageName runs with redraw false, so it returns the cached bitmap and
                    // yields the first name that maps to that bitmap.
                    var imgName = item.Item1.GetImageName(item.Item2);
                    if (!string.IsNullOrEmpty(imgName))
                        m_dictString2Bmp.Remove(imgName);
                    m_dictSymbol2Bmp.Remove(item);
                }
            }
        }

        /// <summary>
        /// Returns null when no bitmap was cached under this name.
        /// </summary>
        public static Bitmap GetImage(string symbolName)
        {
            Bitmap img;
            m_dictString2Bmp.TryGetValue(symbolName, out img);
            return img;
        }

        /// <summary>
        /// Returns the cached bitmap for this symbol and color unless redraw is set; otherwise it
        /// builds one. It also records it under a name made of "symbol" plus a tag and the values
        /// that shaped it. The symbol's interfaces are tried in order: image, fill, line, point,
        /// graphic. The first match wins.
        /// </summary>
        public static Bitmap GetImage(this ISymbol symbol, System.Drawing.Color bkgColor, bool redraw)
        {
            Bitmap img = null;
            Tuple<ISymbol, System.Drawing.Color> tuple = new Tuple<ISymbol, System.Drawing.Color>(symbol, bkgColor);
            // On a cache hit with redraw true, img keeps the old bitmap, and some paths below
            // reuse it instead of allocating a new one.
            if (m_dictSymbol2Bmp.ContainsKey(tuple))
            {
                img = m_dictSymbol2Bmp[tuple];
                if (!redraw)
                    return img;
            }

            // The 40 dp size is used for the blank canvas and for point circles; fill, line and
            // graphic bitmaps use 96 dp instead.
            int width = RenvirioUtil.dp2px(40);
            int height = RenvirioUtil.dp2px(40);
            string symbolName = "symbol";
            try
            {
                IImageSymbol imgSym = cast<IImageSymbol>.obj(symbol);
                if (imgSym != null)
                {
                    // An image symbol is decoded from its file path only when nothing was cached,
                    // so redraw does not reload the file.
                    if (img == null)
                    {
                        symbolName += string.Format(":image:{0}:{1}:{2}", imgSym.Image, bkgColor.ToArgb(), imgSym.Scale);
                        img = BitmapFactory.DecodeFile(imgSym.Image);
                        m_dictSymbol2Bmp[tuple] = img;
                        m_dictString2Bmp[symbolName] = img;
                    }
                    // A monochrome image symbol replaces the decoded file with a bundled resource
                    // recolored to its color. When it is first built, its name carries both the
                    // ":image" and ":point" parts.
                    var icSymbol = cast<IMonochromeImageSymbol>.obj(symbol);
                    if (icSymbol != null)
                    {
                        symbolName += string.Format(":point:{0}:{1}:{2}:{3}", icSymbol.Color.ARGB, bkgColor.ToArgb(), icSymbol.Image, icSymbol.Scale);
                        // Cuts the image path at its last hyphen and adds ".png". For example,
                        // "a/b/pin-12" becomes "a/b/pin.png", and its file name "pin.png" picks
                        // the resource. With no hyphen, pos is -1, Remove throws, and the catch
                        // below logs it.
                        int pos = icSymbol.Image.LastIndexOf("-");
                        int res = RenvirioUtil.GetResIdForPointSymbol(System.IO.Path.GetFileName(icSymbol.Image.Remove(pos, icSymbol.Image.Length - pos) + ".png"));
                        img = GetPointBitmapFromResource(res, icSymbol.Color, bkgColor);
                        m_dictSymbol2Bmp[tuple] = img;
                        m_dictString2Bmp[symbolName] = img;
                    }
                    return img;
                }

                // The 40 dp canvas is cleared to fully transparent. A symbol that matches none of
                // the interfaces below ends up cached as this empty bitmap, named "symbol".
                if (img == null)
                {
                    img = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
                }
                Canvas canvas = new Canvas(img);
                canvas.DrawColor(Android.Graphics.Color.Transparent, PorterDuff.Mode.Clear);
                ISimpleFillSymbol fillSymbol = cast<ISimpleFillSymbol>.obj(symbol);
                if (fillSymbol != null)
                {
                    // The fill, line and point paths each replace img with a freshly drawn bitmap,
                    // so the cleared canvas above is discarded for them.
                    symbolName += string.Format(":fill:{0}:{1}:{2}:{3}", fillSymbol.Color.ARGB, fillSymbol.OutlineColor.ARGB, bkgColor.ToArgb(), fillSymbol.OutlineWidth);
                    img = GetBitmapFromRectangleResource(fillSymbol.Style, fillSymbol.Color, fillSymbol.OutlineColor, bkgColor, (int)fillSymbol.OutlineWidth);
                    m_dictSymbol2Bmp[tuple] = img;
                    m_dictString2Bmp[symbolName] = img;
                    return img;
                }

                ISimpleLineSymbol lineSymbol = cast<ISimpleLineSymbol>.obj(symbol);
                if (lineSymbol != null)
                {
                    symbolName += string.Format(":line:{0}:{1}:{2}:{3}:{4}", lineSymbol.Color.ARGB, lineSymbol.OutlineColor.ARGB, bkgColor.ToArgb(), lineSymbol.Width, lineSymbol.OutlineWidth);
                    // Lines narrower than 7 are drawn 7 wide so the preview stays visible. The
                    // name still records the real width.
                    img = GetBitmapFromLinePattern(lineSymbol.Pattern, lineSymbol.Color, lineSymbol.OutlineColor, bkgColor, lineSymbol.Width < 7 ? 7 : lineSymbol.Width, lineSymbol.OutlineWidth);
                    m_dictSymbol2Bmp[tuple] = img;
                    m_dictString2Bmp[symbolName] = img;
                    return img;
                }

                ISimplePointSymbol pointSymbol = cast<ISimplePointSymbol>.obj(symbol);
                if (pointSymbol != null)
                {
                    symbolName += string.Format(":point:{0}:{1}:{2}:{3}:{4}", pointSymbol.Color.ARGB, pointSymbol.OutlineColor.ARGB, bkgColor.ToArgb(), pointSymbol.Size, pointSymbol.OutlineSize);
                    img = GetCircleBitmap(width, height, pointSymbol.Color, pointSymbol.OutlineColor, bkgColor, (float)pointSymbol.Size, (float)pointSymbol.OutlineSize);
                    m_dictSymbol2Bmp[tuple] = img;
                    m_dictString2Bmp[symbolName] = img;
                    return img;
                }

                IGraphicSymbol gSym = cast<IGraphicSymbol>.obj(symbol);
                if (gSym != null)
                {
                    // The name uses the graphic symbol's m_ip field together with the background
                    // color.
                    symbolName += string.Format(":grpSym:{0}:{1}", ((ComObjectRoot)gSym).m_ip, bkgColor.ToArgb());
                    // Graphic symbols fall through to the shared store below instead of returning
                    // early. The same store also runs after an exception, caching whatever img
                    // held at that point.
                    img = GetBitmapFromGraphicSymbol(gSym, bkgColor, RenvirioUtil.dp2px(96), RenvirioUtil.dp2px(96));
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }

            m_dictSymbol2Bmp[tuple] = img;
            m_dictString2Bmp[symbolName] = img;
            return img;
        }

        /// <summary>
        /// Returns the cache name of the symbol's bitmap, building the bitmap if needed. It finds
        /// the first name whose value is that same bitmap, which gives null if none does and an
        /// empty string on an exception.
        /// </summary>
        public static string GetImageName(this ISymbol symbol , System.Drawing.Color bkgColor, bool redraw = false)
        {
            try
            {
                Bitmap img = GetImage(symbol, bkgColor, redraw);
                // This reverse lookup scans every entry, so its cost grows with the size of the
                // cache.
                return m_dictString2Bmp.Keys.FirstOrDefault(k => m_dictString2Bmp[k] == img);
            }
            catch (Exception e)
            {
                log.Error(null, e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Draws a filled circle with an outline at the center of a new bitmap. Both colors are
        /// inverted first if they match the background.
        /// </summary>
        public static Bitmap GetCircleBitmap(int nWidth, int nHeight, IColor color, IColor strokeColor, System.Drawing.Color bkgColor, float size, float outlineSize)
        {
            Bitmap img = Bitmap.CreateBitmap(nWidth, nHeight, Bitmap.Config.Argb8888);
            // The Skia surface writes directly into the bitmap's locked pixel memory with a row
            // stride of width*4 bytes, one 32-bit pixel each. Pixels are unlocked only after the
            // surface is disposed.
            using (SKSurface surface = SKSurface.Create(nWidth, nHeight, SKColorType.Rgba8888, SKAlphaType.Opaque, img.LockPixels(), nWidth * 4))
            {
                DrawingHelper.DrawCircle(surface.Canvas, new SKSizeI(nWidth, nHeight), size, outlineSize, GetColor(color, bkgColor), GetColor(strokeColor, bkgColor));
            }
            img.UnlockPixels();
            return img;
        }

        /// <summary>
        /// Loads a bundled resource and repaints its lighter pixels with the symbol color. Darker
        /// pixels are kept as they are. Returns null if decoding fails or throws.
        /// </summary>
        public static Bitmap GetPointBitmapFromResource(int resourceId, IColor color, System.Drawing.Color bkgColor)
        {
            Bitmap point = null;
            try
            {
                SKColor skColor = GetColor(color, bkgColor);
                Bitmap bmp = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, resourceId);
                if (bmp != null)
                {
                    int nWidth = bmp.Width, nHeight = bmp.Height;
                    point = Bitmap.CreateBitmap(nWidth, nHeight, bmp.GetConfig());
                    int[] pixels = new int[nWidth * nHeight];
                    bmp.GetPixels(pixels, 0, nWidth, 0, 0, nWidth, nHeight);

                    // The test compares the packed 24-bit RGB value against half of 0xffffff.
                    // White (0xffffff) gives 0 < 0x7fffff and is recolored, while black gives
                    // 0xffffff and is kept. Roughly, pixels whose packed RGB value is above
                    // 0x800000 are replaced, and they take the color's own alpha.
                    for (int i = 0; i < pixels.Length; i++)
                    {
                        // only draw the stroke color
                        if ((0xffffff - (pixels[i] & 0xffffff)) < (0xffffff >> 1))
                            pixels[i] = skColor.Alpha << 24 | skColor.Red << 16 | skColor.Green << 8 | skColor.Blue;
                    }
                    point.SetPixels(pixels, 0, nWidth, 0, 0, nWidth, nHeight);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return point;
        }

        /// <summary>
        /// Draws a line pattern sample on a 96 dp square bitmap, with the line color and outline
        /// color adjusted against the background.
        /// </summary>
        public static Bitmap GetBitmapFromLinePattern(int pattern, IColor color, IColor strokeColor, System.Drawing.Color bkgColor, double size, double strokeSize)
        {
            int width = RenvirioUtil.dp2px(96), height = RenvirioUtil.dp2px(96);
            Bitmap img = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            using (SKSurface surface = SKSurface.Create(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque, img.LockPixels(), width * 4))
            {
                SKCanvas skCanvas = surface.Canvas;
                // When the outline is exactly one unit wider than the line, it gets one more unit.
                // For example, size 7 with stroke 8 becomes stroke 9, which leaves a visible
                // border on each side.
                if ((strokeSize - size) == 1)
                    strokeSize += 1;
                DrawingHelper.DrawLinePattern(skCanvas, pattern, new SKSizeI(width, height), (float)size, (float)strokeSize, GetColor(color, bkgColor), GetColor(strokeColor, bkgColor));
            }
            img.UnlockPixels();
            return img;
        }

        /// <summary>
        /// Draws a 96 dp fill sample, choosing a DrawingHelper routine by fill style. A style not
        /// listed in the switch draws nothing on the new bitmap.
        /// </summary>
        public static Bitmap GetBitmapFromRectangleResource(alrinorFillSymbolStyle style, IColor color, IColor strokeColor, System.Drawing.Color bkgColor, int borderSize)
        {
            int width = RenvirioUtil.dp2px(96), height = RenvirioUtil.dp2px(96);
            Bitmap img = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            using (SKSurface surface = SKSurface.Create(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque, img.LockPixels(), width * 4))
            {
                SKCanvas skCanvas = surface.Canvas;
                SKColor skColor = GetColor(color, bkgColor);
                SKColor skStrokeColor = GetColor(strokeColor, bkgColor);

                switch (style)
                {
                    // The null fill style draws only the polygon with its border.
                    case alrinorFillSymbolStyle.alrinorNullFillStyle:
                        DrawingHelper.DrawPolygon(skCanvas, new SKSizeI(width, height), borderSize, skColor, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorChessFillStyle:
                        DrawingHelper.DrawPathEffectChess(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorGridFillStyle:
                        DrawingHelper.DrawPathEffectGridInverted(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorInvertedGridFillStyle:
                        DrawingHelper.DrawPathEffectGrid(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorCirclesFillStyle:
                        DrawingHelper.DrawPathEffectCircles(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorTrianglesFillStyle:
                        DrawingHelper.DrawPathEffectTriangles(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorDiamondsFillStyle:
                        DrawingHelper.DrawPathEffectDiamonds(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorHorizontalLinesFillStyle:
                        DrawingHelper.DrawPathEffectHorizontalLines(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorHorizontalDashedLinesFillStyle:
                        DrawingHelper.DrawPathEffectHorizontalLinesDashed(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorVerticalLinesFillStyle:
                        DrawingHelper.DrawPathEffectVerticalLines(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorVerticalDashedLinesFillStyle:
                        DrawingHelper.DrawPathEffectVerticalLinesDashed(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorLinesUpFillStyle:
                        DrawingHelper.DrawPathEffectLinesUp(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorLinesUpDashedFillStyle:
                        DrawingHelper.DrawPathEffectLinesUpDashed(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorLinesDownFillStyle:
                        DrawingHelper.DrawPathEffectLinesDown(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                    case alrinorFillSymbolStyle.alrinorLinesDownDashedFillStyle:
                        DrawingHelper.DrawPathEffectLinesDownDashed(skCanvas, new SKSizeI(width, height), skColor, borderSize, skStrokeColor);
                        break;
                }
            }
            img.UnlockPixels();
            return img;
        }

        /// <summary>
        /// Renders a graphic symbol's object tree into a bitmap. A NaN dScale means the scale is
        /// fitted so the shapes fill the canvas minus a margin. A given scale is kept, but the
        /// drawing is still centered. Returns null if anything throws.
        /// </summary>
        public static Bitmap GetBitmapFromGraphicSymbol(IGraphicSymbol gSym, System.Drawing.Color bkgColor, int width, int height, double dScale = double.NaN)
        {
            try
            {
                Bitmap imgGSym = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
                using (SKSurface surface = SKSurface.Create(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque, imgGSym.LockPixels(), width * 4))
                {
                    SKCanvas skCanvas = surface.Canvas;
                    skCanvas.Clear(SKColors.Transparent);
                    // With no object, the bitmap is returned cleared to transparent.
                    if (gSym.Object != null)
                    {
                        // This must run before drawing, because it produces the envelope and
                        // transform that every shape in the tree uses.
                        GetTransformationParameters(gSym.Object, skCanvas, out double dXTrans, out double dYTrans, ref dScale, out IEnvelope env);
                        GetBitmapFromGraphicObject(gSym.Object, env, skCanvas, bkgColor, dXTrans, dYTrans, dScale);
                    }
                }
                imgGSym.UnlockPixels();
                return imgGSym;
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
            return null;
        }

        #region Private Methods
        /// <summary>
        /// Converts to a Skia color. If its RGB equals the background's RGB, the color is inverted
        /// and its alpha kept, so it cannot vanish. For example, white on a white background
        /// becomes black.
        /// </summary>
        private static SKColor GetColor(IColor color, System.Drawing.Color bkgColor)
        {
            SKColor c = new SKColor(color.Red, color.Green, color.Blue, color.Alpha);
            if (c.Red == bkgColor.R && c.Green == bkgColor.G && c.Blue == bkgColor.B)
            {
                c = new SKColor((byte)(255 - c.Red), (byte)(255 - c.Green), (byte)(255 - c.Blue), c.Alpha);
            }
            return c;
        }

        /// <summary>
        /// Grows env to the union of all simple shapes in the tree, recursing through composite
        /// objects. Object types other than simple or composite add nothing.
        /// </summary>
        private static void GetEnvelope(IGraphicObject gObj, ref IEnvelope env)
        {
            ISimpleGraphicObject sgObj = cast<ISimpleGraphicObject>.obj(gObj);
            if (sgObj != null)
            {
                // The first shape writes its envelope straight into the empty env. Later shapes
                // are read into a temporary envelope and unioned in.
                if (env.IsEmpty())
                {
                    sgObj.Shape.GetEnvelope(ref env);
                }
                else
                {
                    IEnvelope env1 = new EnvelopeClass();
                    sgObj.Shape.GetEnvelope(ref env1);
                    env.Union(env1);
                }
                return;
            }

            ICompositeGraphicObject cgObj = cast<ICompositeGraphicObject>.obj(gObj);
            if (cgObj != null)
            {
                for (int i = 0; i < cgObj.NumObjects; i++)
                {
                    GetEnvelope(cgObj.GetObject(i), ref env);
                }
            }
        }

        /// <summary>
        /// Walks the same tree as GetEnvelope and draws each simple object with the shared envelope
        /// and transform, so all parts line up.
        /// </summary>
        private static void GetBitmapFromGraphicObject(IGraphicObject gObj, IEnvelope env, SKCanvas skCanvas, System.Drawing.Color bkgColor, double dXTrans, double dYTrans, double dScale)
        {
            ISimpleGraphicObject sgObj = cast<ISimpleGraphicObject>.obj(gObj);
            if (sgObj != null)
            {
                DrawSimpleGraphicObject(sgObj, env, skCanvas, bkgColor, dXTrans, dYTrans, dScale);
                return;
            }

            ICompositeGraphicObject cgObj = cast<ICompositeGraphicObject>.obj(gObj);
            if (cgObj != null)
            {
                for (int i = 0; i < cgObj.NumObjects; i++)
                {
                    GetBitmapFromGraphicObject(cgObj.GetObject(i), env, skCanvas, bkgColor, dXTrans, dYTrans, dScale);
                }
            }
        }

        /// <summary>
        /// Sets the scale and offsets that center the envelope on the canvas. On any exception the
        /// offsets stay 0 and the envelope may be partial.
        /// </summary>
        private static void GetTransformationParameters(IGraphicObject gObj, SKCanvas skCanvas, out double dXTrans, out double dYTrans, ref double dScale, out IEnvelope env)
        {
            dXTrans = 0.0;
            dYTrans = 0.0;
            env = new EnvelopeClass();
            try
            {
                GetEnvelope(gObj, ref env);
                SKRect rcClient = skCanvas.DeviceClipBounds;
                if (double.IsNaN(dScale))
                {
                    // The margin on each side is a sixth of the shorter canvas side. On a 288x288
                    // canvas that is 48, which leaves 192 for the shapes.
                    double dInflate = rcClient.Width < rcClient.Height ? (rcClient.Width / 6f) : (rcClient.Height / 6f);
                    double dXScale = env.Width == 0 ? 1 : (rcClient.Width - 2 * dInflate) / env.Width;
                    double dYScale = env.Height == 0 ? 1 : (rcClient.Height - 2 * dInflate) / env.Height;
                    // A zero-width or zero-height envelope uses the other axis's scale; otherwise
                    // the smaller scale fits both. An envelope 10 wide and 5 high on 192 gives
                    // 19.2 and 38.4, so 19.2 is used.
                    if (env.Width == 0)
                        dScale = dYScale;
                    else if (env.Height == 0)
                        dScale = dXScale;
                    else
                        dScale = dXScale < dYScale ? dXScale : dYScale;
                }
                // Centers the scaled envelope. Continuing the example, dXTrans = (288-192)/2 = 48
                // and dYTrans = (288-96)/2 = 96.
                dXTrans = (rcClient.Width - dScale * env.Width) / 2.0;
                dYTrans = (rcClient.Height - dScale * env.Height) / 2.0;
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Picks a paint from the object's symbol according to geometry type. The symbol is cast
        /// directly, so a symbol of the wrong kind throws, which GetBitmapFromGraphicSymbol
        /// catches. Geometry types not listed are skipped.
        /// </summary>
        private static void DrawSimpleGraphicObject(ISimpleGraphicObject sgObj, IEnvelope env, SKCanvas skCanvas, System.Drawing.Color bkgColor, double dXTrans, double dYTrans, double dScale)
        {
            switch (sgObj.Shape.GeometryType)
            {
                case alrinorGeometryType.alrinorGeometryPoint:
                    ISimplePointSymbol pntSym = (ISimplePointSymbol)sgObj.Symbol;
                    SKPaint paint = new SKPaint();
                    paint.Style = SKPaintStyle.Stroke;
                    // Points are stroked at least 10 wide and lines at least 7, so small symbols
                    // stay visible in the preview.
                    paint.StrokeWidth = (float)(pntSym.Size < 10 ? 10 : pntSym.Size);
                    paint.Color = GetColor(pntSym.Color, bkgColor);

                    DrawPoint((IPoint)sgObj.Shape, env, skCanvas, paint, dXTrans, dYTrans, dScale);
                    break;
                case alrinorGeometryType.alrinorGeometryPolyline:
                case alrinorGeometryType.alrinorGeometryStraightLine:
                case alrinorGeometryType.alrinorGeometryCircularArc:
                    ISimpleLineSymbol lineSym = (ISimpleLineSymbol)sgObj.Symbol;
                    paint = new SKPaint();
                    paint.Style = SKPaintStyle.Stroke;
                    paint.StrokeWidth = (float)(lineSym.Width < 7 ? 7 : lineSym.Width);
                    paint.Color = GetColor(lineSym.Color, bkgColor);
                    switch (sgObj.Shape.GeometryType)
                    {
                        case alrinorGeometryType.alrinorGeometryPolyline:
                            DrawPolyline((IPolyline)sgObj.Shape, env, skCanvas, paint, dXTrans, dYTrans, dScale);
                            break;
                        case alrinorGeometryType.alrinorGeometryCircularArc:
                            DrawArc((ICircularArc)sgObj.Shape, env, skCanvas, paint, dXTrans, dYTrans, dScale);
                            break;
                        case alrinorGeometryType.alrinorGeometryStraightLine:
                            DrawLine((IStraightLine)sgObj.Shape, env, skCanvas, paint, dXTrans, dYTrans, dScale);
                            break;
                    }
                    break;
                case alrinorGeometryType.alrinorGeometryPolygon:
                    ISimpleFillSymbol fillSym = (ISimpleFillSymbol)sgObj.Symbol;
                    paint = new SKPaint();
                    paint.StrokeWidth = 0;
                    paint.Style = SKPaintStyle.Fill;
                    // The polygon fill color is used as given, without the background inversion
                    // that GetColor applies to points and lines.
                    paint.Color = new SKColor(fillSym.Color.Red, fillSym.Color.Green, fillSym.Color.Blue, fillSym.Color.Alpha);
                    DrawPolygon((IPolygon)sgObj.Shape, env, skCanvas, paint, dXTrans, dYTrans, dScale);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every Draw method maps coordinates as x' = dXTrans + (x - minX) * scale and y' = dYTrans
        /// + (maxY - y) * scale. Subtracting from maxY flips the y-axis, because canvas y grows
        /// downward.
        /// </summary>
        private static void DrawPoint(IPoint pt, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            double dMinX, dMinY, dMaxX, dMaxY;
            env.GetCoordinates(out dMinX, out dMinY, out dMaxX, out dMaxY);
            skCanvas.DrawPoint((float)(dXTrans + (pt.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - pt.Y) * dScale), skPaint);
        }

        private static void DrawArc(ICircularArc arc, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            double dMinX, dMinY, dMaxX, dMaxY;
            env.GetCoordinates(out dMinX, out dMinY, out dMaxX, out dMaxY);
            ISegment arcSeg = (ISegment)arc;
            // An arc whose start and end compare equal is drawn as a full circle around its
            // center.
            if (arcSeg.StartPoint == arcSeg.EndPoint)
            {
                IPoint ctrPt = arc.CenterPoint;
                skCanvas.DrawCircle((float)(dXTrans + (ctrPt.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - ctrPt.Y) * dScale), (float)(arc.Radius * dScale), skPaint);
                return;
            }

            SKPath skPath = new SKPath();

            IPoint ctr = arc.CenterPoint;
            double r = arc.Radius * dScale;
            double ctrXT = dXTrans + (ctr.X - dMinX) * dScale;
            double ctrYT = dYTrans + (dMaxY - ctr.Y) * dScale;
            SKRect oval = new SKRect()
            {
                Top = (float)(ctrYT - r),
                Left = (float)(ctrXT - r),
                Bottom = (float)(ctrYT + r),
                Right = (float)(ctrXT + r)
            };
            // The direction is taken from the center to the start point for clockwise arcs, or to
            // the end point otherwise. Subtracting π/2 before converting to degrees shifts it a
            // quarter turn. For example, a direction of π gives a start angle of 90, and a center
            // angle of π/2 gives a 90 degree sweep.
            arc.CenterPoint.ComputeDirectionAndDistance(arc.IsClockwise() ? arcSeg.StartPoint : arcSeg.EndPoint, out double dDir, out double dDis);
            float startAngle = (float)((dDir - Math.PI / 2) * 180 / Math.PI);
            float sweepAngle = (float)(arc.CenterAngle * 180 / Math.PI);
            skPath.AddArc(oval, startAngle, sweepAngle);

            skCanvas.DrawPath(skPath, skPaint);
        }

        /// <summary>
        /// Draws a single straight segment as a two-point path.
        /// </summary>
        private static void DrawLine(IStraightLine line, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            double dMinX, dMinY, dMaxX, dMaxY;
            env.GetCoordinates(out dMinX, out dMinY, out dMaxX, out dMaxY);
            IPoint ptStart = line.StartPoint;
            IPoint ptEnd = line.EndPoint;
            SKPath skPath = new SKPath();
            skPath.MoveTo((float)(dXTrans + (ptStart.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - ptStart.Y) * dScale));
            skPath.LineTo((float)(dXTrans + (ptEnd.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - ptEnd.Y) * dScale));
            skCanvas.DrawPath(skPath, skPaint);
        }

        /// <summary>
        /// Each part of the polyline is drawn as its own path.
        /// </summary>
        private static void DrawPolyline(IPolyline line, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            IGeometryCollection geomCol = (IGeometryCollection)line;
            for (int i = 0; i < geomCol.NumGeometries; i++)
            {
                DrawSegmentCollection((ISegmentCollection)geomCol.get_Geometry(i), env, skCanvas, skPaint, dXTrans, dYTrans, dScale);
            }
        }

        /// <summary>
        /// Polygon rings go through the same segment drawing as polyline parts, with the fill paint
        /// from DrawSimpleGraphicObject.
        /// </summary>
        private static void DrawPolygon(IPolygon poly, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            IGeometryCollection geomCol = (IGeometryCollection)poly;
            for (int i = 0; i < geomCol.NumGeometries; i++)
            {
                DrawSegmentCollection((ISegmentCollection)geomCol.get_Geometry(i), env, skCanvas, skPaint, dXTrans, dYTrans, dScale);
            }
        }

        /// <summary>
        /// Builds one path from a segment chain. It moves to the first segment's start, then adds
        /// an arc for each circular arc segment and a line to the end point for every other
        /// segment.
        /// </summary>
        private static void DrawSegmentCollection(ISegmentCollection segs, IEnvelope env, SKCanvas skCanvas, SKPaint skPaint, double dXTrans, double dYTrans, double dScale)
        {
            double dMinX, dMinY, dMaxX, dMaxY;
            env.GetCoordinates(out dMinX, out dMinY, out dMaxX, out dMaxY);
            SKPath skPath = new SKPath();
            int nSegs = segs.NumSegments;
            for (int j = 0; j < nSegs; j++)
            {
                ISegment seg = segs.get_Segment(j);
                if (j == 0)
                {
                    IPoint ptStart = seg.StartPoint;
                    skPath.MoveTo((float)(dXTrans + (ptStart.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - ptStart.Y) * dScale));
                }

                // Arc segments use the same oval and angle calculation as DrawArc, but without the
                // full-circle case.
                if (seg.GeometryType == alrinorGeometryType.alrinorGeometryCircularArc)
                {
                    ICircularArc circArc = (ICircularArc)seg;
                    IPoint ctr = circArc.CenterPoint;
                    double r = circArc.Radius * dScale;
                    double ctrXT = dXTrans + (ctr.X - dMinX) * dScale;
                    double ctrYT = dYTrans + (dMaxY - ctr.Y) * dScale;
                    SKRect oval = new SKRect()
                    {
                        Top = (float)(ctrYT - r),
                        Left = (float)(ctrXT - r),
                        Bottom = (float)(ctrYT + r),
                        Right = (float)(ctrXT + r)
                    };
                    circArc.CenterPoint.ComputeDirectionAndDistance(circArc.IsClockwise() ? circArc.StartPoint : circArc.EndPoint, out double dDir, out double dDis);
                    float startAngle = (float)((dDir - Math.PI / 2) * 180 / Math.PI);
                    float sweepAngle = (float)(circArc.CenterAngle * 180 / Math.PI);
                    skPath.AddArc(oval, startAngle, sweepAngle);
                }
                else
                {
                    IPoint ptEnd = seg.EndPoint;
                    skPath.LineTo((float)(dXTrans + (ptEnd.X - dMinX) * dScale), (float)(dYTrans + (dMaxY - ptEnd.Y) * dScale));
                }
            }
            skCanvas.DrawPath(skPath, skPaint);
        }
        #endregion
    }
}
