// LicenseInformationPage loads its XAML at run time (LoadFromXaml); this ties the embedded LicenseInformationPage.xaml to the type.
[assembly: Xamarin.Forms.Xaml.XamlResourceId("ALRINOR.Renvirio.RenvirioConnect.src.ALRINOR.Renvirio.Framework.LicenseInformationPage.xaml", "src/ALRINOR/Renvirio/Framework/LicenseInformationPage.xaml", typeof(ALRINOR.Renvirio.Framework.LicenseInformationPage))]
