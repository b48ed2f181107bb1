/*
 * Dialog message exposing a Confirm flag and an untyped PayLoad.
 */
using MvvmCross.Plugins.Messenger;

namespace ALRINOR.Renvirio.Framework {
    public interface IDialogMessage {
        bool Confirm { get; } 
        object PayLoad { get;}
    }
}
