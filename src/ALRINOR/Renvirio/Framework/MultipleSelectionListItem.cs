using MvvmCross.Core.ViewModels;
using System;

namespace ALRINOR.Renvirio.Framework
{
    // class MultipleSelectionListItem
	public class MultipleSelectionListItem : MvxNotifyPropertyChanged
	{
		private object m_value;
		private string m_text;
		private bool m_isSelected;

		#region public properties

        /// <summary>
        /// Gets/sets the text
        /// </summary>
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
				RaisePropertyChanged<string>(() => Text);
			}
		}

        /// <summary>
        /// Gets/sets the value
        /// </summary>
		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}

        /// <summary>
        /// Gets/sets the select state
        /// </summary>
		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			set
			{
				m_isSelected = value;
				RaisePropertyChanged<Boolean>(() => IsSelected);
			}
		}
		#endregion
	}
}
