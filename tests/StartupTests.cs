/*
 * Checks startup pieces outside the main window: the splash screen's texts, a round trip of saved
 * settings through one storage file, and the recent-files list. The settings test writes with one
 * ConfigManager and reads with a second one on the same folder and file. That way only values that
 * went through the file can reach the second manager.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main.Data.Settings;
using Cymevio.FileMaster.Main.Logic;
using Xunit;
using FileMasterLicense = Cymevio.FileMaster.Main.LicenseManager;

public class StartupTests
{
    [Fact]
    public void TheSplashScreenShowsProductBuildAndLicence()
    {
        FileMasterLicense.ReadLicenseInformation();

        AppHost.ShowSplashScreen();

        // The splash form is read from the host's private static field. Its controls' texts must
        // be product, build and licence, in control order.
        var splash = TestHost.Field<Form>(typeof(AppHost), "m_SplashScreen");
        Assert.True(splash.Visible);
        var texts = splash.Controls.Cast<Control>().Select(c => c.Text).ToList();
        Assert.Equal(new[] { "FileMaster", "Build Version: 1.0.0", "Trial expired" }, texts);
        splash.Close();
    }

    [Fact]
    public void SettingsSavedByOneRunAreReadByTheNext()
    {
        var dir = TestHost.TempDir();
        var saved = new ConfigManager { folderPath = dir, StorageFile = Path.Combine(dir, "Storage.xml") };
        saved.ReadSetting();
        saved.AppSettings.LastUsedFiles.Add("report.sql");
        saved.Config.NoteRecentFiles("/data/shop.xml");
        saved.Config.WorkSpace = "/data/work";
        saved.Config.GeneralSettings.SqlPagingCount = 250;
        saved.Config.GeneralSettings.ControlSorting = Sorting.Soundex;
        saved.Config.EditorSettings.ShowTabs = true;
        saved.Config.EditorSettings.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 14F);
        // Everything set above, from the last-used files to the editor font, is written in this
        // single save.
        saved.SaveSetting();

        var read = new ConfigManager { folderPath = dir, StorageFile = Path.Combine(dir, "Storage.xml") };
        read.ReadSetting();

        Assert.Equal(new[] { "report.sql" }, read.AppSettings.LastUsedFiles);
        Assert.Equal("/data/shop.xml", read.Config.RecentFiles.Single().FilePath);
        Assert.Equal("/data/work", read.Config.WorkSpace);
        Assert.Equal(250, read.Config.GeneralSettings.SqlPagingCount);
        Assert.Equal(Sorting.Soundex, read.Config.GeneralSettings.ControlSorting);
        Assert.True(read.Config.EditorSettings.ShowTabs);
        // The font is compared by size only, 14 points.
        Assert.Equal(14F, read.Config.EditorSettings.Font.Size);
    }

    [Fact]
    public void RecentFilesAreTrimmedMovedToTheEndAndCapped()
    {
        var config = new AppConfig { RecentFilesMax = 3 };

        // Paths are trimmed, so "  a.xml " and "a.xml" are one entry. Noting it again moves it to
        // the end, giving b, c, a.
        config.NoteRecentFiles("  a.xml ");
        config.NoteRecentFiles("b.xml");
        config.NoteRecentFiles("c.xml");
        config.NoteRecentFiles("a.xml");
        Assert.Equal(new[] { "b.xml", "c.xml", "a.xml" }, config.RecentFiles.Select(f => f.FilePath));

        // With RecentFilesMax at 3, a fourth distinct path drops the oldest entry, b.xml.
        config.NoteRecentFiles("d.xml");
        Assert.Equal(new[] { "c.xml", "a.xml", "d.xml" }, config.RecentFiles.Select(f => f.FilePath));
    }
}
