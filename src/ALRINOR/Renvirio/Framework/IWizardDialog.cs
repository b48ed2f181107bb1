/*
 * MvvmCross view model that hosts an IWizard, with commands to move between pages, finish, cancel
 * and run.
 */
using MvvmCross.Core.ViewModels;
namespace ALRINOR.Renvirio.Framework
{
    public interface IWizardDialog : IMvxViewModel
    {
        IWizard Wizard { get; set; }

        IMvxCommand GoToNext { get; }
        IMvxCommand GoToPrevious { get; }
        IMvxCommand Finish { get; }	    
	    IMvxCommand Cancel { get; }	  
        IMvxCommand Run { get; }
    }
}
