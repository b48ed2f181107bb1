/*
 * Hint strings for IDialog.Close, each made of Prefix plus a suffix (Ok gives DialogAutoClose_Ok);
 * because they are const, NoCommand can serve as Close's default argument.
 */
using ALRINOR.Renvirio.Geometry;
using MvvmCross.Platform.IoC;
using ALRINOR.SystemUtilities;
using log4net;


namespace ALRINOR.Renvirio.Framework
{
    public static class DialogAutoClose
    {
        public const string Prefix = "DialogAutoClose_";
        public const string Ok = Prefix + "Ok";
        public const string Cancel = Prefix + "Cancel";
        public const string NoCommand = Prefix + "NoCommand";
    }
}
