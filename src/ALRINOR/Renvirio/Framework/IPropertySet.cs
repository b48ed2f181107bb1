using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
	public interface IPropertySet
	{
		/// <summary>
		/// Get or sets the name of the property set. Name of a property set may 
		/// not be empty and may only contain alpha-numeric characters.
		/// </summary>
		string Name
		{
			set; get;
		}

		IPropertySet Parent
		{
			get;
		}

		/// <summary>
		/// Enumarable of all properties contained in this property set.
		/// </summary>
		System.Collections.Generic.IEnumerable<IProperty> Properties
		{
			get;
		}

		/// <summary>
		/// Sets a property of the property set.
		/// </summary>
		/// <param name="strName">The name of the property to set</param>
		/// <param name="objVal">The value of the property to set</param>
		void Set(string strName, object objVal);

		/// <summary>
		/// Gets a property of the property set.
		/// </summary>
		/// <param name="strName">The name of the property to get</param>
		/// <returns>The value of the selected property. Throws an ArgumentException if there's no property of this name </returns>
		object Get(string strName);

		/// <summary>
		/// Gets a property of the property set.
		/// </summary>
		/// <param name="strName">The name of the property to get</param>
		/// <param name="obDefaultValue">The default value of the property</param>
		/// <returns>The value of the selected property. Return default value if there's no property of this name </returns>
		object Get(string strName, object obDefaultValue);

		/// <summary>
		/// Removes a specific property.
		/// </summary>
		/// <param name="strName">The name of the property to remove</param>
		/// <returns>Whether the property could be removed</returns>
		/// <remarks>The methods returns false if the specified property was not found.</remarks>
		bool Remove(string strName);

	};

}
