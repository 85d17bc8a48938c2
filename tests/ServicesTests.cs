/*
 * Checks the services the application manager gives the main window: menu items that open tool and
 * help dialogs, the about box, the support list for each provider type, the colour scheme read
 * from settings, reports, the progress window and the error dialog. Dialogs are caught by
 * TestHost.WhenShown, which hands the newly shown form to a callback and then closes it. PumpUntil
 * keeps messages flowing until that has happened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Dialogs;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Database.Shared.Win.XmlDB;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main;
using DevComponents.DotNetBar.Rendering;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void EachToolsAndHelpMenuItemOpensItsDialogWithTheActiveProvider()
    {
        var form = TestHost.StartMainWindow();
        var provider = new DatabaseProvider(ProviderType.Xml);
        // The provider is set on the host before any click, so dialogs that take a provider can be
        // matched against this instance with Assert.Same.
        AppHost.SetProvider(provider);
        var expected = new Dictionary<string, Type>
        {
            { "sqlExportMenuItem", typeof(SQLExportDialog) },
            { "packageExportMenuItem", typeof(PackageExportDialog) },
            { "dataExportMenuItem", typeof(MultipleDataExportDialog) },
            { "importDataMenuItem", typeof(DataImportDialog2) },
            { "csvImportMenuItem", typeof(DataImportDialog) },
            { "packageImportMenuItem", typeof(PackageImportDialog) },
            { "xmlImportMenuItem", typeof(XmlImportDialog) },
            { "xmlDBConverterMenuItem", typeof(XmlDBConverterForm) },
            { "activationMenuItem", typeof(LicenseActivator) },
            { "updateCheckMenuItem", typeof(UpdateCheckForm) },
        };

        // Each dialog is modal, so a fresh closer is armed before each click, and the loop waits
        // for it before moving to the next menu item.
        foreach (var pair in expected)
        {
            StandInDialog shown = null;
            var closed = TestHost.WhenShown<StandInDialog>(d => shown = d);
            TestHost.Field<ToolStripMenuItem>(form, pair.Key).PerformClick();
            TestHost.PumpUntil(closed);

            Assert.IsType(pair.Value, shown);
            // The converter, the licence activator and the update check get no provider, so their
            // Provider must be null; every other dialog must hold the host's provider.
            var takesProvider = !(shown is XmlDBConverterForm || shown is LicenseActivator || shown is UpdateCheckForm);
            Assert.Same(takesProvider ? provider : null, shown.Provider);
            if (shown is LicenseActivator)
                Assert.StartsWith("So you want to use/evaluate FileMaster?", shown.Message);
        }
    }

    [Fact]
    public void TheAboutBoxShowsProductVersionLicenceAndCopyright()
    {
        var form = TestHost.StartMainWindow();
        Cymevio.FileMaster.Main.LicenseManager.ReadLicenseInformation();
        string[] texts = null;
        // The callback reads the four labels by field name and then the window title, giving five
        // texts in that order.
        var closed = TestHost.WhenShown<Notepad.frmAbout>(d => texts = new[] { "productLabel", "versionLabel", "licenseLabel", "copyrightLabel" }
            .Select(name => TestHost.Field<Label>(d, name).Text).Concat(new[] { d.Text }).ToArray());

        TestHost.Field<ToolStripMenuItem>(form, "aboutMenuItem").PerformClick();
        TestHost.PumpUntil(closed);

        // The licence label shows the expired trial text that ReadLicenseInformation produces with
        // the refusing validator.
        Assert.Equal(new[] { "FileMaster", "Version 1.0.0.0", "Trial expired", "Copyright © Cymevio", "FileMaster" }, texts);
    }

    [Fact]
    public void EachProviderTypeGetsItsOwnSupports()
    {
        var app = TestHost.StartMainWindow().GetService<ApplicationManager>();
        // Builds a fresh provider of the given type and keeps only the keys of the support map, in
        // their order.
        Func<ProviderType, List<Support>> supports = type => app.GetSupports(new DatabaseProvider(type)).Keys.ToList();

        // SQLite gets 16 supports, Maintenance among them.
        Assert.Equal(16, supports(ProviderType.SqLite).Count);
        Assert.Contains(Support.Maintenance, supports(ProviderType.SqLite));
        Assert.Contains(Support.Procedure, supports(ProviderType.MsSql));
        Assert.Contains(Support.Reports, supports(ProviderType.MsSql));
        // The three MsSql versions get the plain MsSql list minus Reports, in the same order.
        foreach (var type in new[] { ProviderType.MsSql2005, ProviderType.MsSql2008, ProviderType.MsSql2012 })
            Assert.Equal(supports(ProviderType.MsSql).Where(s => s != Support.Reports), supports(type));
        Assert.Equal(new List<Support> { Support.Table, Support.Relations, Support.SQLQuery, Support.Search, Support.CodeFactory, Support.PackGo,
            Support.XmlImport, Support.RelationalDB }, supports(ProviderType.MsExcel));
        Assert.Equal(new List<Support> { Support.Table, Support.SQLQuery, Support.Search, Support.RelationalDB }, supports(ProviderType.Xml));
        Assert.Equal(supports(ProviderType.Xml), supports(ProviderType.MsAccess));
        // Oracle gets an empty support map rather than a failure.
        Assert.Empty(supports(ProviderType.Oracle));
    }

    [Fact]
    public void TheColourSchemeFollowsTheSettings()
    {
        var app = TestHost.StartMainWindow().GetService<ApplicationManager>();
        // Names match exactly: "Green" maps to VistaGlass, while the lower-case "black" and an
        // empty name both fall back to Blue.
        var expected = new Dictionary<string, eOffice2007ColorScheme>
        {
            { "Blue", eOffice2007ColorScheme.Blue }, { "Black", eOffice2007ColorScheme.Black },
            { "Green", eOffice2007ColorScheme.VistaGlass }, { "Silver", eOffice2007ColorScheme.Silver },
            { "black", eOffice2007ColorScheme.Blue }, { "", eOffice2007ColorScheme.Blue },
        };

        foreach (var pair in expected)
        {
            // GetColorSchema reads the setting on every call, so changing AppColorSchema between
            // calls is enough.
            AppHost.Config.GeneralSettings.AppColorSchema = pair.Key;
            Assert.Equal(pair.Value, app.GetColorSchema());
        }
    }

    [Fact]
    public void AReportShowsACopyOfTheDataAndAFailureGoesToTheErrorDialog()
    {
        var app = TestHost.StartMainWindow().GetService<ApplicationManager>();
        var data = new DataSet();
        data.Tables.Add("Orders").Columns.Add("Id", typeof(int));
        data.Tables[0].Rows.Add(7);

        // The report window is found by its title. Its grid must hold a copy of the table, not the
        // same instance, that still carries the value 7.
        app.ShowReport(data, true);
        var report = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Report");
        var shown = (DataTable)report.Controls.OfType<DataGridView>().Single().DataSource;
        Assert.NotSame(data.Tables[0], shown);
        Assert.Equal(7, shown.Rows[0]["Id"]);

        string error = null;
        var closed = TestHost.WhenShown<TextDialog>(d => error = d.Message);
        // An empty DataSet has no table at index 0. The resulting IndexOutOfRangeException must
        // reach the error dialog rather than escape ShowReport.
        app.ShowReport(new DataSet(), true);
        TestHost.PumpUntil(closed);
        Assert.Contains("IndexOutOfRangeException", error);
    }

    [Fact]
    public void TheProgressServiceDrivesTheProgressWindow()
    {
        var app = TestHost.StartMainWindow().GetService<ApplicationManager>();

        // Start opens a window titled with its second argument. StatusInfo then sets the bar to 40
        // and the label text, and Stop disposes the window.
        app.Start(null, "Exporting", "Starting");
        var window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Exporting");
        app.StatusInfo(40, "Half way");

        Assert.Equal(40, window.Controls.OfType<ProgressBar>().Single().Value);
        Assert.Equal("Half way", window.Controls.OfType<Label>().Single().Text);
        app.Stop();
        Assert.True(window.IsDisposed);
    }

    [Fact]
    public void TheErrorDialogNamesTheProviderOnlyWhenOneIsSet()
    {
        var app = TestHost.StartMainWindow().GetService<ApplicationManager>();
        var messages = new List<string>();

        var closed = TestHost.WhenShown<TextDialog>(d => messages.Add(d.Message));
        app.ShowErrorDialog("boom");
        TestHost.PumpUntil(closed);
        AppHost.SetProvider(new DatabaseProvider(ProviderType.Xml));
        closed = TestHost.WhenShown<TextDialog>(d => messages.Add(d.Message));
        app.ShowErrorDialog("boom", new InvalidOperationException("bad state"));
        TestHost.PumpUntil(closed);

        // Without a provider the message still ends with an empty "Provider type: " part after a
        // blank line. With one set, it adds the exception type and text and ends with the provider
        // type and an empty connection info.
        Assert.EndsWith("boom" + Environment.NewLine + Environment.NewLine + "Provider type: ", messages[0]);
        Assert.Contains("InvalidOperationException: bad state", messages[1]);
        Assert.EndsWith("Provider type: Xml, connection info: ", messages[1]);
    }
}
