/*
 * Hooks the MvvmCross DownloadCache plugin into startup through its PluginLoader type; the empty
 * constructor adds nothing.
 */
using MvvmCross.Platform.Plugins;

namespace ALRINOR.Renvirio.SurveyEngines.Bootstrap
{
  public class DownloadCachePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>
  {
    public DownloadCachePluginBootstrap()
    {
    }
  }
}
