/*
 * Follows a data file through connecting, failing and closing. The application manager's OnConnect
 * event reports progress steps, the host keeps the connection data and provider, and the main bar
 * shows a tables tab. TestHost.WriteDataFile supplies a DataSet XML file with two tables.
 * PumpUntil waits for the finished or error state before the assertions run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Dialogs;
using Cymevio.Database.Shared.Win.DataView;
using Cymevio.Database.Shared.Win.Editor;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main;
using DevComponents.DotNetBar;
using Xunit;

public class OpenFileTests
{
    [Fact]
    public void OpeningADataFileConnectsWithProgressAndShowsItsTables()
    {
        var form = TestHost.StartMainWindow();
        var app = form.GetService<ApplicationManager>();
        var steps = new List<string>();
        // Each OnConnect call is recorded as step and status, so the expected list of 30 Continue,
        // 50 Continue and 100 Finished also fixes the order of the reports.
        app.OnConnect += (step, status, msg, exp) => steps.Add(step + " " + status);
        var path = TestHost.WriteDataFile(TestHost.TempDir());

        app.OpenProjectSelector(form, path);
        TestHost.PumpUntil(() => steps.Contains("100 Finished"));

        Assert.Equal(new[] { "30 Continue", "50 Continue", "100 Finished" }, steps);
        Assert.Equal(path, AppHost.GetConnectionData().DatabaseFile);
        Assert.True(AppHost.GetConnectionData().IsConnected);
        var bar = TestHost.Field<Bar>(form, "mainBar");
        // The tables tab is found by name in mainBar. The DataSource of its single grid holds one
        // row per table in the file, in the file's order.
        var tables = (DataTable)bar.Items[Names.Tables].Control.Controls.OfType<DataGridView>().Single().DataSource;
        Assert.Equal(new[] { "Customers", "Orders" }, tables.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]));
        Assert.Equal(path, AppHost.Config.RecentFiles.Last().FilePath);
        Assert.Equal("XML file " + path, AppHost.GetProvider().GetHostInformation());
    }

    [Fact]
    public void AMissingFileEndsInTheErrorEventAndAnErrorDialog()
    {
        var form = TestHost.StartMainWindow();
        var app = form.GetService<ApplicationManager>();
        ApplicationManager.ConnectionStatus last = 0;
        app.OnConnect += (step, status, msg, exp) => last = status;
        string shown = null;
        // The error dialog is modal, so its closer is armed before OpenFile. Its message must name
        // the exception type and the provider type.
        var closed = TestHost.WhenShown<TextDialog>(d => shown = d.Message);

        AppHost.OpenFile(Path.Combine(TestHost.TempDir(), "missing.xml"));
        TestHost.PumpUntil(closed);

        Assert.Equal(ApplicationManager.ConnectionStatus.Error, last);
        Assert.Contains("FileNotFoundException", shown);
        Assert.Contains("Provider type: Xml", shown);
        Assert.False(AppHost.GetConnectionData().IsConnected);
        Assert.Empty(TestHost.Field<Bar>(form, "mainBar").Items);
    }

    [Fact]
    public void ClosingTheFileDisconnectsAndClosesItsTab()
    {
        var form = TestHost.StartMainWindow();
        var app = form.GetService<ApplicationManager>();
        var finished = false;
        // Uses |= so that a status event arriving after Finished cannot reset the flag.
        app.OnConnect += (step, status, msg, exp) => finished |= status == ApplicationManager.ConnectionStatus.Finished;
        AppHost.OpenFile(TestHost.WriteDataFile(TestHost.TempDir()));
        TestHost.PumpUntil(() => finished);
        // The provider is kept before closing, so its host text can still be checked after the
        // host drops it.
        var provider = AppHost.GetProvider();

        TestHost.Field<ToolStripMenuItem>(form, "closeMenuItem").PerformClick();

        Assert.Equal("not connected", provider.GetHostInformation());
        Assert.Null(AppHost.GetProvider());
        Assert.Null(AppHost.GetConnectionData());
        Assert.False(TestHost.Field<Bar>(form, "mainBar").Items.Contains(Names.Tables));
        // Closing also clears the status label and resets the progress bar to 0; both are compared
        // here as one tuple.
        Assert.Equal(("", 0), (TestHost.Field<ToolStripStatusLabel>(form, "statusLabel").Text, TestHost.Field<ToolStripProgressBar>(form, "statusProgress").Value));
    }
}
