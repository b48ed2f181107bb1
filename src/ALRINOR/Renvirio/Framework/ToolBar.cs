using System;
using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Generic implementation of <see cref="IToolBar"/>
    /// </summary>
    public class ToolBar : IToolBar, IToolContainer
    {
        private bool m_bDirty;
        private string m_strName;
        private List<ITool> m_lstTools = new List<ITool>();

        public ToolBar(string strName)
        {
            m_strName = strName;
        }

        #region IToolBar Members

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        /// <summary>
        /// Gets the number of tools.
        /// </summary>
        /// <value>The number of tools.</value>
        public int NumberOfTools
        {
            get
            {
                return m_lstTools.Count;
            }
        }

        /// <summary>
        /// Gets or sets the tools.
        /// </summary>
        /// <value>The tools.</value>
        public IEnumerable<ITool> Tools
        {
            get
            {
                IList<ITool> lstTools = new List<ITool>();

                foreach (ITool tool in m_lstTools)
                {
                    lstTools.Add(tool);
                }

                return lstTools;
            }
            set
            {
                m_lstTools.Clear();

                foreach (ITool tool in value)
                {
                    m_lstTools.Add(tool);
                }

                m_bDirty = true;
            }
        }

        /// <summary>
        /// Gets the tool at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The requested <see cref="ITool"/> or groupt of tools.</returns>
        public ITool GetTool(int index)
        {
            ITool tool = null;

            try
            {
                tool = m_lstTools[index];
            }
            catch
            {
            }

            return tool;
        }

        /// <summary>
        /// Finds the tool.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public ITool FindTool(Guid ID)
        {
            try
            {
                foreach (ITool tool in m_lstTools)
                {
                    if (tool.ID == ID)
                    {
                        return tool;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Adds the tool.
        /// </summary>
        /// <param name="Tool">The tool.</param>
        public void AddTool(ITool Tool)
        {
            m_lstTools.Add(Tool);
            m_bDirty = true;
        }

        /// <summary>
        /// Inserts the tool.
        /// </summary>
        /// <param name="Index">The index.</param>
        /// <param name="Tool">The tool.</param>
        public void InsertTool(int Index, ITool Tool)
        {
            m_lstTools.Insert(Index, Tool);
            m_bDirty = true;
        }

        /// <summary>
        /// Removes the tool.
        /// </summary>
        /// <param name="Index">The index.</param>
        public void RemoveTool(int Index)
        {
            m_lstTools.RemoveAt(Index);
            m_bDirty = true;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            m_lstTools.Clear();
            m_bDirty = true;
        }

        #endregion
    }
}
