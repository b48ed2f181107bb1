using System.Collections.Generic;

namespace ALRINOR.Renvirio.Framework
{
    public enum PageNavigationType
    {
        Previous,
        Next,
        Cancel,
        Back = Previous,
        Backward = Previous,
        Forward = Next,
        First,
        Goto,
        Last = Next,   // the wizard leaves a page with Forward; the pages check and store on Last
    }

    public interface IWizard
    {
        int Count { get; }
        string Title { get; set; }
        List<IWizardPage> Pages { get; }

        object[] Parameters { get; set; }
    }
}
