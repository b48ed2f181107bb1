/*
 * Adapts a caller-supplied delegate to the MvvmCross property-change interceptor interface;
 * Handler must be set before Intercept runs, and every Intercept call returns its result.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.ComponentModel;

namespace ALRINOR.Renvirio.RenvirioConnect
{
    public class Interceptor : IMvxInpcInterceptor 
    {
        public Func<IMvxNotifyPropertyChanged, PropertyChangedEventArgs, MvxInpcInterceptionResult> Handler;

        public MvxInpcInterceptionResult Intercept( IMvxNotifyPropertyChanged sender, PropertyChangedEventArgs args )
        {
            return Handler.Invoke( sender, args );
        }
    }
}
