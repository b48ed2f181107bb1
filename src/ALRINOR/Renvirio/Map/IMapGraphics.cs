using System;


using ALRINOR.Renvirio.GeoDatabase;

// Description
////////////////////////////////////////////
//! WinXP W7 CE M8
/*! 
Represents the container for the rendered objects
*/
namespace ALRINOR.Renvirio.Map
{
	/*! 
	<summary>
	MapGraphics generic interface.
	</summary>
	*/
	[System.Runtime.InteropServices.Guid("44032C54-EEEA-41F0-9368-E52E0E2667C7")]
	public interface IMapGraphics :  IGraphicObjectContainer
	{
		/*! 
		<summary>
        	Suspends the substantial updates of the instance.   
	        This method is used if the topmost MapGraphics object should not update control 
		and  topmost MapGraphics objects may be changed.
	        <br>
	        If the instance is suspended,
	        no calls into client code are performed and the update methods do nothing.
	    	<br>
		Finally the suspension must be reverted with a call to ResumeUpdates.
		</summary>
		*/
		void SuspendUpdates ();
		
		/*! 
		<summary>
		Resume the substantial updates of an previously suspended state.
		</summary>
		*/
	
		void ResumeUpdates ();	

		/*! 
		<summary>
		Creates a new MapGraphicFeatureCursor instance.with graphic objects which are inside
		the Shape of the QueryFilter.
    		<br>
    		The query rectangles are determined of the QueryRect-Property.
    		<br>
		The Cursor is used to iterate through the collection of graphic objects of the layer.
		</summary>

		<param name = "QueryFilter">
		Query filter to determine query rectangles, features and attributes.
		</param>	

		<param name = "bRecycling">
		The cursor instance is recyclable or scrollable only. 
		If bRecycling is TRUE, the cursor is recyclable. If the parameter is FALSE, it is 
		only scrollable.
		</param>

		<returns>
		MapGraphicFeature cursor.
		</returns>

		*/
		IGraphicObjectCursor Search(ALRINOR.Renvirio.GeoDatabase.IQueryFilter QueryFilter, bool bRecycling);

	}

}
