/*
 * Data explorer view model whose close query reports the CloseDialogOnOk flag, which is false
 * unless set by the second constructor or the property.
 */
using ALRINOR.Renvirio.Framework;
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines 
{
	public class ListDataExplorerViewModel : DataExplorerBaseViewModel, ICloseQuery
    {
		bool m_closeOnOk;
		public ListDataExplorerViewModel(IDataExplorerManager mngr) : base(mngr)
		{
		}

		public ListDataExplorerViewModel(IDataExplorerManager mngr, bool closeOnOk) : base(mngr)
		{
			CloseDialogOnOk = closeOnOk;
		}

		public bool CloseDialogOnOk
		{
			get { return m_closeOnOk; }
			set { m_closeOnOk = value; }
		}

		public bool CanCloseOnOk()
		{
			return CloseDialogOnOk;
		}
	}
}
