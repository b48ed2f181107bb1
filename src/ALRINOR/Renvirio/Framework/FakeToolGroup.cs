using System;
using System.Collections.Generic;
using Android.Graphics;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.Framework
{
	/// <summary>
	/// for customization, just copied from ToolGroup !!!
	/// </summary>
	internal class FakeToolGroup : ITool, IToolGroup, IToolContainer
	{
		private static FakeToolGroup s_instance;
		private const string c_strName = "fakeToolGroup";
		private const string c_strCategory = "FAKE";
		private const string c_strDescription = "Fake Tool group for Customization";
		private const string c_strToolTip = "Fake Tool group for Customization";
		private ITool m_tool;
		private Guid m_guid;

		public static FakeToolGroup GetInstance()
		{
			if (s_instance == null)
			{
				s_instance = new FakeToolGroup();
			}

			return s_instance;
		}

		public static FakeToolGroup GetInstance(ITool tool)
		{
			if (s_instance == null)
			{
				s_instance = new FakeToolGroup(tool);
			}
			else
			{
				if (tool is ToolGroup)
				{
					s_instance.m_tool = FakeTool.GetInstance();
				}
				else
				{
					s_instance.m_tool = tool;
				}
				
			}

			return s_instance;
		}

		public FakeToolGroup()
		{
			m_tool = FakeTool.GetInstance();
			Initialize();
		}

		public FakeToolGroup(ITool tool)
		{
			if (tool is ToolGroup)
			{
				m_tool = FakeTool.GetInstance();
			}
			else
			{
				m_tool = tool;
			}
				
			Initialize();
		}

		private void Initialize()
		{
			m_guid = Guid.NewGuid();
		}

        #region ITool members

        /// <summary>
        /// returns ID of this toolgroup
        /// </summary>
        public Guid ID => m_guid;

        /// <summary>
        /// returns name of this toolgroup
        /// </summary>
        public string Name => c_strName;

        /// <summary>
        /// returns category of this toolgroup
        /// </summary>
        public string Category => c_strCategory;

        /// <summary>
        /// returns a description of this toolgroup. same as <see cref="Tooltip"/>
        /// </summary>
        public string Description => c_strDescription;

        public string Tooltip => c_strToolTip;

        /// <summary>
		/// returns the canvasgfx of the tool group. this typically is the icon of it's child the tool..
		/// </summary>
		public Bitmap Bitmap => m_tool?.Bitmap;

        /// <summary>
        /// Gets the tool's current state. This property is read- only.
        /// </summary>
        public ToolState State => ToolState.Enabled;

	    /// <summary>
	    /// empty!!!
	    /// </summary>
	    public void Init(IApplication app)
	    {
	        
	    }

	    /// <summary>
	    /// empty!!!
	    /// </summary>
	    public void Execute()
	    {
	        
	    }

		#endregion

		#region IToolGroup interface implementations
        /// <summary>
        /// always returns null, setting is ignored
        /// </summary>
        public ITool ActiveTool { get { return null; } set { } }

        /// <summary>
        /// returns the number of tools currently in this toolgroup
        /// </summary>
        public int NumberOfTools => 1;

	    /// <summary>
        /// always returns null, setting is ignored
        /// </summary>
	    public IEnumerable<ITool> Tools { get { return null; } set { } }

		/// <summary>
		/// returns toolobject by index in tools, with 0 based index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ITool GetTool(int index)
		{
			if(index != 0)
			{
				return null;
			}

			return m_tool;
		}

		/// <summary>
		/// Finds a tool object by its Guid ID.
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public ITool FindTool(Guid ID)
		{
			try 
			{
				if(m_tool.ID == ID)
				{
					return m_tool;
				}
			}
			catch
			{
			}
			
			return null;
		}

		public void AddTool(ITool Tool)
		{
            m_tool = Tool;
		}

		public void InsertTool(int Index, ITool Tool)
		{
            m_tool = Tool;
		}

		public void RemoveTool(int Index)
		{
            m_tool = null;
		}

		public void Clear()
		{
            m_tool = null;
		}
		#endregion
	}
}
