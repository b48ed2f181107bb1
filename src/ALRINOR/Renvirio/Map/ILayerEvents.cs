using ALRINOR.Renvirio.GeoDatabase;

//! WinXP | Win7 | PCL | Android | iOS | WP
/*! 
Events
<br>
<br>
The object implements the OnQueryFilterChanged and OnDataSourceChanged events.
*/ 
namespace ALRINOR.Renvirio.Map
{
	public interface ILayerEvents
	{
		/*! 
		<summary>
		Occurs if the query filter of the layer is changed.
		</summary>
		*/
		event LayerEvents.OnQueryFilterChangedEventHandler OnQueryFilterChanged;
		
		/*! 
		<summary>
		Occurs if the data source of the layer is changed.
		</summary>
		*/
		event LayerEvents.OnDataSourceChangedEventHandler OnDataSourceChanged;

	}
	

}
