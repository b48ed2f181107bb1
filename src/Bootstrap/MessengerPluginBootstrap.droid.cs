/*
 * Lets MvvmCross load its Messenger plugin during Android setup; it has no code of its own.
 */
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform.Plugins;

namespace Bootstrap
{
    public class MessengerPluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
