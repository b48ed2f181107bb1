using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// A tool bar button that shows one tool: its face is the tool's bitmap, and as an ITool it
    /// stands for that tool.
    /// </summary>
    public class ToolButtonCtrl : ImageButton, ITool
    {
        protected ITool m_Tool;

        public ToolButtonCtrl(Context context)
            : base(context)
        {
        }

        public ToolButtonCtrl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ToolButtonCtrl(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public ITool Tool
        {
            get { return m_Tool; }
            set
            {
                m_Tool = value;
                SetImageBitmap(m_Tool?.Bitmap);
            }
        }

        public bool CustomizingMode { get; set; }

        /// <summary>
        /// Whether the point, in the parent's coordinates, lies on this button.
        /// </summary>
        public bool IsInside(int x, int y)
        {
            return x >= Left && x < Right && y >= Top && y < Bottom;
        }

        #region ITool

        public Guid ID { get { return m_Tool.ID; } }
        public string Name { get { return m_Tool.Name; } }
        public string Category { get { return m_Tool.Category; } }
        public string Description { get { return m_Tool.Description; } }
        public string Tooltip { get { return m_Tool.Tooltip; } }
        public Bitmap Bitmap { get { return m_Tool.Bitmap; } }
        public ToolState State { get { return m_Tool.State; } }

        public void Init(IApplication app)
        {
            m_Tool.Init(app);
        }

        public void Execute()
        {
            m_Tool.Execute();
        }

        #endregion ITool
    }
}
