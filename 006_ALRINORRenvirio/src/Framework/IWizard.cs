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
        First = Previous,
        Last = Next,
        Goto = Cancel + 1
    }

    public interface IWizard
    {
        int Count { get; }
        string Title { get; set; }
        List<IWizardPage> Pages { get; }

        object[] Parameters { get; set; }
    }
}
