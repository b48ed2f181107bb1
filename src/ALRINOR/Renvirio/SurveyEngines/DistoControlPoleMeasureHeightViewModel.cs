/*
 * The view model of the pole height screen (DistoControlPoleMeasureHeightView), which
 * ToggleDistoModeViewModel opens once the station is placed without a GNSS fix. Nothing calls a
 * member of it and the view's layout is not in the repo, so it holds nothing more.
 */
using MvvmCross.Core.ViewModels;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public class DistoControlPoleMeasureHeightViewModel : MvxViewModel
    {
    }
}
