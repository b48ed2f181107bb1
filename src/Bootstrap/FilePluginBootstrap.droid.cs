/*
 * Lets MvvmCross load its File plugin during Android setup; it has no code of its own.
 */
using MvvmCross.Platform.Plugins;

namespace Bootstrap
{
    public class FilePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
