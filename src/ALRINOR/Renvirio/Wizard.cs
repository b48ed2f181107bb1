/*
 * Holds a wizard's title, ordered page list and optional parameters. Subclasses use the protected
 * constructor and fill Title and Pages themselves, as the other wizards here do.
 */
using System;
using System.Collections.Generic;
using log4net;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio
{
	internal class Wizard : IWizard
	{
	    private string m_strTitle;
	    /// <summary>
	    /// Stays null unless the three-argument constructor or the Parameters setter assigns it.
	    /// </summary>
	    protected object[]  m_arrParams;
        private List<IWizardPage> m_WizardPages;
	    private static ILog log = LogManager.GetLogger(typeof(Wizard));

	    protected Wizard() {}

		public Wizard(string strTitle, List<IWizardPage> pages)
		{
			this.m_strTitle = strTitle;
			this.m_WizardPages = pages;
		}

        public Wizard(string strTitle, List<IWizardPage> pages, Object[] parameters)
        {
            this.m_strTitle = strTitle;
            this.m_WizardPages = pages;
            this.Parameters = parameters;
        }


        /// <summary>
        /// A wizard without a page list reports zero pages instead of throwing.
        /// </summary>
        public int Count
        {
            get
            {
                if (m_WizardPages != null)
                    return m_WizardPages.Count;
                return 0;
            }
        }
		public string Title {get{return m_strTitle;} set{m_strTitle = value;}}
		public List<IWizardPage> Pages {get{return m_WizardPages;}set{m_WizardPages = value;}}
		public object[] Parameters { get { return m_arrParams; } set { this.m_arrParams = value; } }
	}
}
