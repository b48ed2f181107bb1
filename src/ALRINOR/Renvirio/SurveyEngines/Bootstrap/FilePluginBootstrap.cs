/*
 * Hooks the MvvmCross File plugin into startup through its PluginLoader type; the empty
 * constructor adds nothing.
 */
using MvvmCross.Platform.Plugins;

namespace ALRINOR.Renvirio.SurveyEngines.Bootstrap
{
  public class FilePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
  {
    public FilePluginBootstrap()
    {
    }
  }
}
