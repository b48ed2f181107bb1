/*
 * Each class here creates a new native graphics object when it is constructed. Its constructor
 * passes a P/Invoke factory from the map-graphics library to the inherited CreateInstance, with
 * the class itself as the type argument. The class then exposes the members of the interface
 * wrapper it derives from. Every factory takes only an out pointer for the new native interface
 * and returns an int status. Colors; point, line, fill, text and image symbols; and simple,
 * composite and text graphic objects all follow this pattern, so a new type needs one more
 * attributed import and one constructor.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio.Geometry;

namespace ALRINOR.Renvirio.Map
{
    /// <summary>
    /// The Guid attribute gives the class a fixed identifier, readable through Type.GUID, separate
    /// from the identifier on the interface wrapper it derives from.
    /// </summary>
    [Guid("D04E8B87-6EDC-4D94-8D45-4E427D3E079E")]
    public class RgbColorClass : IRgbColor
    {
        #region Import
        /// <summary>
        /// The binding uses the EntryPoint string, not the C# method name, so the native export
        /// must carry exactly this name. The library file comes from the shared constant that every
        /// import here uses.
        /// </summary>
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "RgbColorClass_CreateInstance")]
        static extern int RgbColorClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public RgbColorClass() { CreateInstance<RgbColorClass>(RgbColorClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Derives from the ISimplePointSymbol wrapper, so a new instance is usable wherever that
    /// wrapper is expected.
    /// </summary>
    [Guid("43A84CDF-4276-41E6-8B6F-72A74ABC499D")]
    public class SimplePointSymbolClass : ISimplePointSymbol
    {
        #region Import
        /// <summary>
        /// Like every factory here, the int result is the native status and the out parameter
        /// receives the created interface pointer.
        /// </summary>
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "SimplePointSymbolClass_CreateInstance")]
        static extern int SimplePointSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region ImplInterfaces
        /// <summary>Default constructor</summary>
        public SimplePointSymbolClass() { CreateInstance<SimplePointSymbolClass>(SimplePointSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the simple line symbol wrapper.
    /// </summary>
    [Guid("FD81AB01-7051-4548-9733-15655855772A")]
    public class SimpleLineSymbolClass : ISimpleLineSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "SimpleLineSymbolClass_CreateInstance")]
        static extern int SimpleLineSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region ImplInterfaces
        /// <summary>
        /// The factory is passed as a method group whose signature matches the out-IntPtr import
        /// above.
        /// </summary>
        public SimpleLineSymbolClass() { CreateInstance<SimpleLineSymbolClass>(SimpleLineSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the simple fill symbol wrapper.
    /// </summary>
    [Guid("15327C5D-205D-4617-9789-30834FA3C9E3")]
    public class SimpleFillSymbolClass : ISimpleFillSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "SimpleFillSymbolClass_CreateInstance")]
        static extern int SimpleFillSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>
        /// The type argument is always the enclosing class, never the interface wrapper it derives
        /// from.
        /// </summary>
        public SimpleFillSymbolClass() { CreateInstance<SimpleFillSymbolClass>(SimpleFillSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the text symbol wrapper.
    /// </summary>
    [Guid("65B92E7D-67B5-463C-B60A-DA260407F7FE")]
    public class TextSymbolClass : ITextSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "TextSymbolClass_CreateInstance")]
        static extern int TextSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public TextSymbolClass() { CreateInstance<TextSymbolClass>(TextSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Derives from the IImageSymbol wrapper, so a new ImagePointSymbolClass serves wherever an
    /// IImageSymbol is expected.
    /// </summary>
    [Guid("5ADB4A55-02F6-43CC-BBC2-0732FCA7EF84")]
    public class ImagePointSymbolClass : IImageSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "ImagePointSymbolClass_CreateInstance")]
        static extern int ImagePointSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public ImagePointSymbolClass() { CreateInstance<ImagePointSymbolClass>(ImagePointSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the monochrome image symbol wrapper.
    /// </summary>
    [Guid("F50542A9-D30D-49E2-9E07-3A054E6823BB")]
    public class MonochromeImageSymbolClass : IMonochromeImageSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "MonochromeImageSymbolClass_CreateInstance")]
        static extern int MonochromeImageSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public MonochromeImageSymbolClass() { CreateInstance<MonochromeImageSymbolClass>(MonochromeImageSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the graphic symbol wrapper.
    /// </summary>
    [Guid("BE583538-B993-4B38-9E9E-081FB77A51B4")]
    public class GraphicSymbolClass : IGraphicSymbol
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "GraphicSymbolClass_CreateInstance")]
        static extern int GraphicSymbolClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public GraphicSymbolClass() { CreateInstance<GraphicSymbolClass>(GraphicSymbolClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the simple graphic object wrapper.
    /// </summary>
    [Guid("0DA6FB49-6412-45B8-8E8B-FBB3AAC458B1")]
    public class SimpleGraphicObjectClass : ISimpleGraphicObject
    {
        #region Import
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "SimpleGraphicObjectClass_CreateInstance")]
        static extern int SimpleGraphicObjectClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public SimpleGraphicObjectClass() { CreateInstance<SimpleGraphicObjectClass>(SimpleGraphicObjectClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Derives from the ICompositeGraphicObject wrapper, so an instance also gets its container
    /// methods. Those forward to native calls through m_ip and throw COMException when the status
    /// is negative.
    /// </summary>
    [Guid("27449E61-B14C-44C7-8074-CCCA343ABF17")]
    public class CompositeGraphicObjectClass : ICompositeGraphicObject
    {
        #region Import
        /// <summary>
        /// Only creation is imported here; the container calls are all imported in the base
        /// wrapper.
        /// </summary>
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "CompositeGraphicObjectClass_CreateInstance")]
        static extern int CompositeGraphicObjectClass_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public CompositeGraphicObjectClass() { CreateInstance<CompositeGraphicObjectClass>(CompositeGraphicObjectClass_CreateInstance); }
        #endregion
    }

    /// <summary>
    /// Same pattern for the simple text object wrapper.
    /// </summary>
    [Guid("85D7552B-3D38-4B0F-B38B-8B4730854CE0")]
    public class SimpleTextObjectClass : ISimpleTextObject
    {
        #region Import
        /// <summary>
        /// The extern name matches the EntryPoint string exactly, and the loader looks up that
        /// string as written.
        /// </summary>
        [DllImport(MapGraphicsDllImportConstants.dllFileName, EntryPoint = "SimpleTextObjectClasss_CreateInstance")]
        static extern int SimpleTextObjectClasss_CreateInstance(out IntPtr ipInterface);
        #endregion
        #region Methods
        /// <summary>Default constructor</summary>
        public SimpleTextObjectClass() { CreateInstance<SimpleTextObjectClass>(SimpleTextObjectClasss_CreateInstance); }
        #endregion
    }
}
