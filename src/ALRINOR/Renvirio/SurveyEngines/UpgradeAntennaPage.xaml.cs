/*
 * The antenna upgrade page (receiver auth codes): the rows of its UpgradeAntennaViewModel, which the
 * navigation hands it.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.SurveyEngines
{
	public partial class UpgradeAntennaPage : ContentPage
	{
		public UpgradeAntennaPage ()
		{
			InitializeComponent ();
		}
	}
}
