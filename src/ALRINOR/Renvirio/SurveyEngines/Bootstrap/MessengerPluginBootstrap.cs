/*
 * Hooks the MvvmCross Messenger plugin into startup through its PluginLoader type; the empty
 * constructor adds nothing.
 */
using MvvmCross.Platform.Plugins;

namespace ALRINOR.Renvirio.SurveyEngines.Bootstrap
{
  public class MessengerPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
  {
    public MessengerPluginBootstrap()
    {
    }
  }
}
