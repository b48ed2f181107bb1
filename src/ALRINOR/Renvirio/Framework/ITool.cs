using System;
using System.Collections.Generic;
using Android.Graphics;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// A tool of the tool bars: what it shows and what it does.
    /// </summary>
    public interface ITool
    {
        Guid ID { get; }
        string Name { get; }
        string Category { get; }
        string Description { get; }
        string Tooltip { get; }
        Bitmap Bitmap { get; }
        ToolState State { get; }
        void Init(IApplication app);
        void Execute();
    }

    /// <summary>
    /// An ordered list of tools.
    /// </summary>
    public interface IToolContainer
    {
        int NumberOfTools { get; }
        IEnumerable<ITool> Tools { get; set; }
        ITool GetTool(int index);
        void AddTool(ITool Tool);
        void InsertTool(int Index, ITool Tool);
        void RemoveTool(int Index);
        void Clear();
    }

    /// <summary>
    /// Tools shown as one tool; the active one runs.
    /// </summary>
    public interface IToolGroup : ITool, IToolContainer
    {
        ITool ActiveTool { get; set; }
        ITool FindTool(Guid ID);
    }

    public interface IToolBar : IToolContainer
    {
        string Name { get; }
    }

    public interface IToolCategory : IToolContainer
    {
        string Name { get; }
        string Description { get; }
    }
}
