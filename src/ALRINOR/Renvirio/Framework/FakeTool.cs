using System;
using Android.Graphics;
using ALRINOR.Renvirio.Utilities;

namespace ALRINOR.Renvirio.Framework
{
	/// <summary>
	/// fake object
	/// </summary>
	internal class FakeTool : ITool
	{
		public const string c_strName = "Fake";
		/// <summary>
		/// Stays null until the first GetInstance call. After that, every call returns this same
		/// object.
		/// </summary>
		private static FakeTool m_toolInstance;
		private Guid m_guid;

		/// <summary>
		/// The constructor is private, so GetInstance is the only way to create the object, and ID
		/// stays the same for as long as it lives.
		/// </summary>
		private FakeTool()
		{
			m_guid = Guid.NewGuid();
		}

		public static FakeTool GetInstance()
		{
			if (m_toolInstance == null)
			{
				m_toolInstance = new FakeTool();
			}

			return m_toolInstance;
		}

		public Guid ID => m_guid;

		public string Name => c_strName;

		public string Category => c_strName;

		public string Description => c_strName;

		public string Tooltip => c_strName;

        public Bitmap Bitmap => null;

        public ToolState State => ToolState.Enabled;

		public void Init(IApplication app)
		{

		}

		public void Execute()
		{
			
		}
	}
}
