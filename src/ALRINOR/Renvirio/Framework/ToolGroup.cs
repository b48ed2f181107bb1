using System;
using System.Collections.Generic;
using Android.Graphics;
using ALRINOR.Renvirio.AppCore;

namespace ALRINOR.Renvirio.Framework
{

	/// <summary>
	/// An implemnetation of IToolGroup.
	/// </summary>
	public class ToolGroup : IToolGroup
	{
		#region Constructor and Init

		public ToolGroup()
		{
			m_guid = Guid.NewGuid();
			m_lstTools = new List<ITool>();
		}
		#endregion

		#region IToolGroup members
		/// <summary>
		/// Specify the default tool by index in the group
		/// </summary>
		/// <param name="index">The index of the tool in the group</param>
		public void SelectDefaultTool( int index )
		{
			if ( index < 0 || index >= m_lstTools.Count )
			{
				throw new IndexOutOfRangeException();
			}
			m_selectedTool = m_lstTools[index];
		}

		/// <summary>
		/// Get the currently selected tool
		/// </summary>
		public ITool Tool
		{
			get { return m_selectedTool; }
		}
		#endregion

		#region ITool members
		/// <summary>
		/// Get the Guid that uniquely identifies the tool.
		/// </summary>
		public Guid ID
		{
			get { return m_guid; }
		}

		/// <summary>
		/// Get the name of the tool.
		/// </summary>
		public string Name
		{
			get
			{
				if ( m_selectedTool != null )
					return m_selectedTool.Name;
				throw new IndexOutOfRangeException( Strings.EmptyGroup );
			}
		}

		/// <summary>
		/// Get name of ToolCategory.
		/// </summary>
		public string Category
		{
			get
			{
				if ( m_selectedTool != null )
					return m_selectedTool.Category;
				throw new IndexOutOfRangeException( Strings.EmptyGroup );
			}
		}

		/// <summary>
		/// Get a description for the tool.		
		/// </summary>
		public string Description
		{
			get
			{
				if ( m_selectedTool != null )
					return m_selectedTool.Description;
				throw new IndexOutOfRangeException( Strings.EmptyGroup );
			}
		}

		/// <summary>
		/// Get a tooltip.		
		/// </summary>
		public string Tooltip
		{
			get
			{
				if ( m_selectedTool != null )
					return m_selectedTool.Tooltip;
				throw new IndexOutOfRangeException( Strings.EmptyGroup );
			}
		}

		/// <summary>
		/// Get a bitmap for the tool.		
		/// </summary>
		public Bitmap Bitmap
		{
			get
			{
				if ( m_selectedTool != null )
					return m_selectedTool.Bitmap;
				throw new IndexOutOfRangeException( Strings.EmptyGroup );
			}
		}

		/// <summary>
		/// Get the current state of the tool.
		/// </summary>
		public ToolState State
		{
			// The ToolGroup always stays enabled
			get { return ToolState.Enabled; }
		}


		/// <summary>
		/// Initialize the tool.
		/// </summary>
		/// <param name="app">Application object.</param>
		public void Init( IApplication app )
		{
			if ( m_lstTools != null )
			{
				foreach ( ITool tool in m_lstTools )
				{
					tool.Init( app );
				}
			}
		}

		/// <summary>
		/// Run or execute the tool.
		/// </summary>
		public void Execute()
		{
			if ( m_selectedTool != null )
				m_selectedTool.Execute();
		}

		/// <summary>
		/// Get the number of ITools in the category.
		/// </summary>
		public int NumberOfTools
		{
			get { return m_lstTools.Count; }
		}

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
				m_selectedTool = null;
				foreach ( ITool tool in value )
				{
					AddTool( tool );
				}
				m_bDirty = true;
			}
		}

		/// <summary>
		/// Get the Tool object at the specified position.
		/// </summary>
		/// <param name="Index">The position of the Tool to be retrieved.</param>
		/// <returns>The Tool object at the specified position. Null if not found.</returns>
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
		/// <returns>Returns the Tool object that has the specified GUID. Null if not found.</returns>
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
			InsertTool( m_lstTools.Count, Tool );
		}

		/// <summary>
		/// Insert a new Tool object at the specified position.
		/// </summary>
		/// <param name="Index">Specifies the position where the Tool object is to be inserted.</param>
		/// <param name="Tool">Specifies the Tool to be inserted.</param>
		public void InsertTool( int Index, ITool Tool )
		{
			if ( Tool is IToolGroup )
			{
				throw new ArgumentException( Strings.IToolGroupNotSupported );
			}

			if ( Index < 0 )
			{
				Index = m_lstTools.Count;
			}

			// Add to the end
			if ( m_lstTools.Count == Index )
			{
				m_lstTools.Add( Tool );

				if ( m_lstTools.Count == 1 )
				{
					m_selectedTool = Tool;
				}
			}
			else if ( Index >= m_lstTools.Count )
			{
				m_lstTools.Add( Tool );
			}
			else
			{
				m_lstTools.Insert( Index, Tool );
			}
		}

		/// <summary>
		/// Remove the Tool object at the specified position.
		/// </summary>
		/// <param name="Index">Specifies the position to be removed.</param>
		public void RemoveTool( int Index )
		{
			if ( Index >= 0 && Index < m_lstTools.Count )
			{
				ITool tool = m_lstTools[Index];
				m_lstTools.RemoveAt( Index );
				if ( m_selectedTool == tool )
				{
					if ( m_lstTools.Count >= 1 )
					{
						m_selectedTool = m_lstTools[0];
					}
					else
					{
						m_selectedTool = null;
					}
				}
			}
		}

		/// <summary>
		/// Removes all the tool objects.
		/// </summary>
		public void Clear()
		{
			m_lstTools.Clear();
			m_selectedTool = null;
		}
		#endregion

		#region Public Members

		public ITool ActiveTool
		{
			get { return m_selectedTool; }
			set
			{
				if ( !m_lstTools.Contains( value ) )
				{
					AddTool( value );
				}
				m_selectedTool = value;
			}
		}
		#endregion

        #region Private Members
        private Guid m_guid;
		private ITool m_selectedTool;
		private List<ITool> m_lstTools;

		private bool m_bDirty;
		#endregion
	}

}
