/*
 * Describes one menu entry with a title, an optional command and nested child entries.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace ALRINOR.Renvirio.AppCore
{
    public class MenuItem
    {
        public MenuItem(string title)
        {
            this.Title = title;
        }

        public MenuItem(string title, ICommand command)
        {
            this.Title = title;
            this.Command = command;
        }

        public MenuItem() { }

        public string Title { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until a caller assigns one.
        /// </summary>
        public List<MenuItem> SubMenus { get; set; }

        public ICommand Command { get; set; }
    }
}
