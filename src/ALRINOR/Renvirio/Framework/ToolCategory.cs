using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace ALRINOR.Renvirio.Framework
{
	/// <summary>
	/// An implemnetation of IToolCategory.
	/// </summary>
	public class ToolCategory : IToolCategory
	{
		#region Constructor

		public ToolCategory( string strName, string strDescription = "" )
		{
			m_strName = strName;
			m_strDescription = strDescription;
		}

		public ToolCategory( XPathNavigator nav )
		{
			XPathExpression xpathExprToolNode = XPathExpression.Compile( "/category" );
			XPathNodeIterator nodeItr = nav.Select( xpathExprToolNode );

			try
			{
				while ( nodeItr.MoveNext() )
				{
					XPathNavigator newNav = nodeItr.Current.Clone();
					m_strName = newNav.GetAttribute( "name", string.Empty );
					m_strDescription = newNav.GetAttribute( "description", string.Empty );
					XPathNodeIterator toolItr = newNav.Select( "tool" );
					while ( toolItr.MoveNext() )
						m_lstTools.Add( ToolFactory.ParseXML( toolItr.Current.Clone() ) );
				}
			}
			catch ( System.Exception ex )
			{
				Console.WriteLine( ex.Message );
				throw;
			}
		}

		#endregion

		#region IToolCategory members
		/// <summary>
		/// Get the name of this category.
		/// </summary>
		public string Name
		{
			get { return m_strName; }
		}

		/// <summary>
		/// Get the description of this category.
		/// </summary>
		public string Description
		{
			get { return m_strDescription; }
		}

		/// <summary>
		/// Get the number of tools in this category.
		/// </summary>
		public int NumberOfTools
		{
			get { return m_lstTools.Count; }
		}

		#endregion

		#region IToolContainer Members

		/// <summary>
		/// Get or set the collection of Tools.
		/// </summary>
		public IEnumerable<ITool> Tools
		{
			get
			{
				IList<ITool> lstTools = new List<ITool>();
				foreach ( ITool tool in m_lstTools )
				{
					lstTools.Add( tool );
				}

				return lstTools;
			}
			set
			{
				m_lstTools.Clear();
				foreach ( ITool tool in value )
				{
					m_lstTools.Add( tool );
				}
			}
		}

		/// <summary>
		/// Get the Tool object at the specified position.
		/// </summary>
		/// <param name="Index">The position of the Tool to be retrieved.</param>
		/// <returns>The Tool object at the specified position. Returns null if no Tool.</returns>
		public ITool GetTool( int index )
		{
			ITool tool = null;
			try
			{
				tool = m_lstTools[index];
			}
			catch
			{ }

			return tool;
		}

		/// <summary>
		/// Find the Tool object for the given ID.
		/// </summary>
		/// <param name="ID">Specifies the Globally Unique Identifier (GUID) to find.</param>
		/// <returns>Returns the Tool object that has the specified GUID. Returns null if not found.</returns>
		public ITool FindTool( Guid ID )
		{
			try
			{
				foreach ( ITool tool in m_lstTools )
				{
					if ( tool.ID == ID )
						return tool;
				}
			}
			catch
			{ }
			return null;
		}

		/// <summary>
		/// Add a new Tool object to the collection.
		/// </summary>
		/// <param name="Tool">Specifies the Tool to be added.</param>
		public void AddTool( ITool Tool )
		{
			m_lstTools.Add( Tool );
		}

		/// <summary>
		/// Insert a new Tool object at the specified position.
		/// </summary>
		/// <param name="Index">Specifies the position where the Tool object is to be inserted.</param>
		/// <param name="Tool">Specifies the Tool to be inserted.</param>
		public void InsertTool( int Index, ITool Tool )
		{
			m_lstTools.Insert( Index, Tool );
		}

		/// <summary>
		/// Remove the Tool object at the specified position.
		/// </summary>
		/// <param name="Index">Specifies the position to be removed.</param>
		public void RemoveTool( int Index )
		{
			m_lstTools.RemoveAt( Index );
		}

		/// <summary>
		/// Removes all the tool objects.
		/// </summary>
		public void Clear()
		{
			m_lstTools.Clear();
		}

		#endregion

		#region Private Members

		private string m_strName;
		private string m_strDescription;
		private List<ITool> m_lstTools = new List<ITool>();

		#endregion
	}
}
