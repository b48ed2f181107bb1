using System;
using System.IO;
using ALRINOR.Renvirio.Framework;
using ALRINOR.Renvirio.SpatialReferences;
using Xunit;

namespace RenvirioConnect.Tests
{
    // The settings file written by SystemSettingsManager.Save (BinaryFormatter) and read back by Load.
    public class SettingsTests
    {
        [Fact]
        public void ChangedSettingsSurviveSaveAndLoad()
        {
            string file = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "settings-" + Guid.NewGuid().ToString("N"), "SystemSettings.dat");
            var settings = new SystemSettingsManager { File = file };
            settings.Load();
            var units = (UnitSettings)settings.Get(UnitSettings.Name);
            Assert.Equal(101, units.UnitOfLength.Code);
            units.UnitOfLength = new ScalarReferenceFactoryClass().GetScalarReferenceByType(103);
            var position = (PositionSettings)settings.Get(PositionSettings.Name);
            position.Limits = new PositionSettings.LimitSettings { AccuracyLimit2D = 0.05, IsActive = true };
            settings.Save();

            var loaded = new SystemSettingsManager { File = file };
            loaded.Load();
            Assert.Equal(103, ((UnitSettings)loaded.Get(UnitSettings.Name)).UnitOfLength.Code);
            Assert.Equal("0.25 ft", ((UnitSettings)loaded.Get(UnitSettings.Name)).ConvertDistanceToString(0.0762, true));
            var limits = ((PositionSettings)loaded.Get(PositionSettings.Name)).Limits;
            Assert.True(limits.IsActive);
            Assert.Equal(0.05, limits.AccuracyLimit2D);
            Assert.True(double.IsNaN(limits.AccuracyLimit3D));
            Assert.NotNull(loaded.Get(SurveySettings.Name));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void ATruncatedSettingsFileStillGivesTheDefaultGroups()
        {
            string file = Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "settings-" + Guid.NewGuid().ToString("N"), "SystemSettings.dat");
            var settings = new SystemSettingsManager { File = file };
            settings.Load();
            settings.Save();
            byte[] bytes = File.ReadAllBytes(file);
            File.WriteAllBytes(file, bytes[..(bytes.Length / 2)]);

            var loaded = new SystemSettingsManager { File = file };
            loaded.Load();
            Assert.Equal(101, ((UnitSettings)loaded.Get(UnitSettings.Name)).UnitOfLength.Code);
            Assert.NotNull(loaded.Get(PositionSettings.Name));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
