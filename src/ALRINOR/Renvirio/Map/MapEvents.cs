using ALRINOR.Renvirio.MapRenderEngine;

namespace ALRINOR.Renvirio.Map
{
	#region MapEvents delegates

    /// <summary>
    /// event delegates for a map
    /// </summary>
	public abstract class MapEvents
    {
        /// <summary>
        /// OnLayerAddedEventHandler
        /// </summary>
        /// <param name="lyr">new layer</param>
        public delegate void OnLayerAddedEventHandler(ILayer lyr);

        /// <summary>
        /// OnLayerChangedEventHandler
        /// </summary>
        /// <param name="lyr">rendering layer</param>
        public delegate void OnLayerChangedEventHandler(ILayer lyr);

        /// <summary>
        /// OnLayerInsertedEventHandler
        /// </summary>
        /// <param name="index">index of new layer</param>
        /// <param name="lyr">new layer</param>
        public delegate void OnLayerInsertedEventHandler(int index, ILayer lyr);

        /// <summary>
        /// OnLayerMovedEventHandler
        /// </summary>
        /// <param name="index">new index of layer</param>
        /// <param name="lyr">layer</param>
        public delegate void OnLayerMovedEventHandler(int index, ILayer lyr);

        /// <summary>
        /// OnLayerRemovedEventHandler
        /// </summary>
        /// <param name="lyr">removed layer</param>
        public delegate void OnLayerRemovedEventHandler(ILayer lyr);
    }

    /// <summary>
    /// event delegates for a map view
    /// </summary>
    public abstract class MapViewEvents
    {
        /// <summary>
        /// OnDeviceFrameChangedEventHandler
        /// </summary>
        /// <param name="rc">rect</param>
        public delegate void OnDeviceFrameChangedEventHandler(RECT rc);

        /// <summary>
        /// OnExtentChangedEventHandler
        /// </summary>
        public delegate void OnExtentChangedEventHandler();

        /// <summary>
        /// OnPointerDownEventHandler
        /// </summary>
        /// <param name="pointer">pointer Id</param>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <returns>true if handled</returns>
        public delegate bool OnPointerDownEventHandler(int pointer, float x, float y);

        /// <summary>
        /// OnPointerMoveEventHandler
        /// </summary>
        /// <param name="pointer">pointer Id</param>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <returns>true if handled</returns>
        public delegate bool OnPointerMoveEventHandler(int pointer, float x, float y);

        /// <summary>
        /// OnPointerUpEventHandler
        /// </summary>
        /// <param name="pointer">pointer Id</param>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <returns>true if handled</returns>
        public delegate bool OnPointerUpEventHandler(int pointer, float x, float y);

        /// <summary>
        /// OnRendererInitializedEventHandler
        /// </summary>
        public delegate void OnRendererInitializedEventHandler();
        /// <summary>
        /// OnVisibilityChangedEventHandler
        /// </summary>
        /// <param name="bVisible">true if visible</param>
        public delegate void OnVisibilityChangedEventHandler(bool bVisible);
    }

    /// <summary>
    /// event delegates for a map graphics layer
    /// </summary>
    public abstract class MapGraphicEvents
    {
        /// <summary>
        /// OnDoubleTapEventHandler
        /// </summary>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <param name="objs">objects under tap</param>
        /// <returns>true if handled</returns>
        public delegate bool OnDoubleTapEventHandler(float x, float y, IGraphicObjectCursor objs);

        /// <summary>
        /// OnLongPressEventHandler
        /// </summary>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <param name="objs">objects under tap</param>
        /// <param name="objTracker">object tracker</param>
        /// <returns>true if handled</returns>
        public delegate bool OnLongPressEventHandler(float x, float y, IGraphicObjectCursor objs, out IGraphicObjectTracker objTracker);

        /// <summary>
        /// OnSingleTapEventHandler
        /// </summary>
        /// <param name="x">x coordinate in device coordinate system</param>
        /// <param name="y">y coordinate in device coordinate system</param>
        /// <param name="objs">objects under tap</param>
        /// <returns>true if handled</returns>
        public delegate bool OnSingleTapEventHandler(float x, float y, IGraphicObjectCursor objs);
	}
	#endregion
}
