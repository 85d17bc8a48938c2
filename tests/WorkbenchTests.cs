/*
 * Exercises the workbench manager that owns the main bar's tabs. It covers choosing an editor type
 * by file suffix, opening script files, numbering new query tabs, replacing data views by tab
 * name, closing tabs on a database change or disconnect, asking before a changed query closes, and
 * passing a connection to open query tabs. Most tests start a fresh main window and read the bar
 * through TestHost.Field. Nested WhenShown calls answer a prompt and then the save or error dialog
 * it opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Framework.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Database.Query.Editor;
using Cymevio.Database.Shared.Win.DataView;
using Cymevio.Database.Shared.Win.Editor;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main;
using Cymevio.FileMaster.Main.Controls;
using DevComponents.DotNetBar;
using Xunit;

public class WorkbenchTests
{
    [Fact]
    public void TheFileSuffixNamesTheEditor()
    {
        var workbench = new WorkbenchManager();

        // Case does not matter. A name ending in .SCRIPT.cs gets the script editor, "Job.CS" gets
        // the compiler control, .csx gets the script editor again, and a .sql name gets no editor
        // type at all.
        Assert.Equal(typeof(Cymevio.Database.Scripting.Editor.CSharp.CsharpEditor), workbench.GetEditorType("job.SCRIPT.cs"));
        Assert.Equal(typeof(Cymevio.Scripting.Editor.code.CSharpCompilerControl), workbench.GetEditorType("Job.CS"));
        Assert.Equal(typeof(Cymevio.Database.Scripting.Editor.CSharp.CsharpEditor), workbench.GetEditorType("job.csx"));
        Assert.Equal(typeof(Cymevio.Database.Scripting.Editor.VBNet.VBEditor), workbench.GetEditorType("job.vb"));
        Assert.Equal(typeof(Cymevio.Database.Scripting.Editor.FSharp.FSharpEditor), workbench.GetEditorType("job.fsx"));
        Assert.Equal(typeof(Cymevio.Database.Scripting.Editor.Plain.TxtEditor), workbench.GetEditorType("notes.Txt"));
        Assert.Null(workbench.GetEditorType("query.sql"));
    }

    [Fact]
    public void AnOpenedScriptShowsItsContentInTheEditorItsSuffixNames()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        var path = Path.Combine(TestHost.TempDir(), "job.vb");
        File.WriteAllText(path, "Module Job\nEnd Module");

        // The second call points at a file that does not exist and still yields an editor, with
        // empty text.
        var editor = workbench.CreateEditor(form, "job.vb", path, "job.vb", null);
        var missing = workbench.CreateEditor(form, "gone.txt", path + ".txt", "gone.txt", null);

        Assert.IsType<Cymevio.Database.Scripting.Editor.VBNet.VBEditor>(editor);
        Assert.Equal("Module Job\nEnd Module", editor.Controls[0].Text);
        var item = ((BaseWorkControl)editor).docItem;
        // The tab text is the file name with an asterisk appended, and the tab also gets an image.
        Assert.Equal("job.vb*", item.Text);
        Assert.NotNull(item.Image);
        Assert.Equal("", missing.Controls[0].Text);
        // The editor created last becomes the selected tab of the main bar.
        Assert.Same(((BaseWorkControl)missing).docItem, TestHost.Field<Bar>(form, "mainBar").SelectedDockContainerItem);
        // A suffix with no editor type gives null rather than an editor.
        Assert.Null(workbench.CreateEditor(form, "notes.md", path, "notes.md", null));
    }

    [Fact]
    public void NewQueriesAreNumberedSqlTabs()
    {
        var form = TestHost.StartMainWindow();

        TestHost.Field<ToolStripMenuItem>(form, "newQueryMenuItem").PerformClick();
        TestHost.Field<ToolStripMenuItem>(form, "newQueryMenuItem").PerformClick();

        var tabs = TestHost.Field<Bar>(form, "mainBar").Items.ToList();
        // Each click adds a tab numbered from 1, named with the SQL editor name and holding a
        // SqlQueryControl.
        Assert.Equal(new[] { "Query1.sql", "Query2.sql" }, tabs.Select(t => t.Text));
        Assert.All(tabs, t => Assert.Equal(Names.SqlEditor, t.Name));
        Assert.All(tabs, t => Assert.IsType<SqlQueryControl>(t.Control));
    }

    [Fact]
    public void DataViewsGetOneTabPerNameAndTheOldViewIsDisposed()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        var table = new DataTable();
        var result = new Cymevio.Database.Provider.Data.DataSelectResult { Id = Guid.NewGuid(), Data = table };
        var bar = TestHost.Field<Bar>(form, "mainBar");

        // The first view for "Orders" takes its DataAdapterId from the result's Id and binds the
        // result's table to its grid.
        workbench.AddDataViewEditor(result, null, null, "1 row", 1, false, "Orders", true, 100, true, DataViewType.AdvancedDataView);
        var first = (DefaultDataView)bar.Items["Orders"].Control;
        Assert.Equal(result.Id, first.DataAdapterId);
        Assert.Same(table, Grid(first).DataSource);

        // A second view under the same name disposes the first one and takes its tab. Passing a
        // plain DataTable leaves the adapter id empty, and the SuperDataView type yields an
        // AdvancedDataView.
        workbench.AddDataViewEditor(table, null, null, "", 1, false, "Orders", false, 100, true, DataViewType.SuperDataView);
        Assert.True(first.IsDisposed);
        Assert.IsType<AdvancedDataView>(bar.Items["Orders"].Control);
        Assert.Equal(Guid.Empty, ((DefaultDataView)bar.Items["Orders"].Control).DataAdapterId);

        // The TreeView type yields a TreeAdvancedDataView. Through all three calls the bar keeps a
        // single tab, titled "Db (Orders)".
        workbench.AddDataViewEditor(result, null, null, "", 1, false, "Orders", false, 100, true, DataViewType.TreeView);
        Assert.IsType<TreeAdvancedDataView>(bar.Items["Orders"].Control);
        Assert.Same(table, Grid(bar.Items["Orders"].Control).DataSource);
        Assert.Single(bar.Items);
        Assert.Equal("Db (Orders)", bar.Items["Orders"].Text);
    }

    [Fact]
    public void ADatabaseChangeKeepsTheTablesTabAndADisconnectClosesAllTrackedTabs()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        var bar = TestHost.Field<Bar>(form, "mainBar");
        foreach (var name in new[] { Names.Tables, "Orders", "Customers" })
            workbench.AddDataViewEditor(new DataTable(), null, null, "", 0, false, name, false, 100, false, DataViewType.AdvancedDataView);

        // A database change closes every tracked tab except the tables tab; a disconnect then
        // closes that one too.
        workbench.CloseAllItemsOnDatabaseChange();
        Assert.Equal(new[] { Names.Tables }, bar.Items.Select(i => i.Name));

        workbench.CloseItemsOnDisConnect();
        Assert.Empty(bar.Items);
    }

    [Fact]
    public void CloseAllDataViewsClosesTheTrackedTabsButNotTheQueries()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        workbench.AddDataViewEditor(new DataTable(), null, null, "", 0, false, "Orders", false, 100, false, DataViewType.AdvancedDataView);
        workbench.AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", "", null);
        workbench.AddDataViewEditor(new DataTable(), null, null, "", 0, false, "Customers", false, 100, false, DataViewType.TreeView);

        // The menu item closes data views of both view types and keeps the query tab, which is
        // titled Query1.sql even though "Query.sql" was passed.
        TestHost.Field<ToolStripMenuItem>(form, "closeAllDataViewsMenuItem").PerformClick();

        Assert.Equal(new[] { "Query1.sql" }, TestHost.Field<Bar>(form, "mainBar").Items.Select(i => i.Text));
    }

    [Fact]
    public void OnlyAChangedQueryAsksBeforeItsTabCloses()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        var bar = TestHost.Field<Bar>(form, "mainBar");
        workbench.AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", "", null);
        var query = (SqlQueryControl)workbench.AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", "", null);

        // An unchanged query closes at once with no prompt; the tab that closes is the second,
        // last-created one.
        TestHost.Field<ToolStripMenuItem>(form, "closeTabMenuItem").PerformClick();
        Assert.True(query.IsDisposed);
        Assert.Single(bar.Items);

        var changed = bar.Items.Single();
        changed.Control.Controls[0].Text = "select 1";
        string prompt = null;
        // Changed text makes closing the main window ask first. Answering Cancel keeps the window
        // open and the tab in place.
        var answered = TestHost.WhenShown<Form>(d => prompt = d.Text, DialogResult.Cancel);
        form.Close();
        TestHost.PumpUntil(answered);

        Assert.False(form.IsDisposed);
        Assert.True(form.Visible);
        Assert.Equal("Database Explorer", prompt);
        Assert.Same(changed, bar.Items.Single());

        var kept = Path.Combine(TestHost.TempDir(), "kept.sql");
        Func<bool> saved = null;
        // The outer closer answers the prompt with Yes and arms an inner closer for the save
        // dialog that follows. The inner one fills the empty combo box with the path and clicks
        // Save.
        TestHost.WhenShown<Form>(d => saved = TestHost.WhenShown<Form>(s =>
        {
            s.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = kept;
            s.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        }, DialogResult.OK), DialogResult.Yes);
        TestHost.Field<ToolStripMenuItem>(form, "closeTabMenuItem").PerformClick();
        Assert.True(saved());
        Assert.Equal("select 1", File.ReadAllText(kept));
        Assert.Empty(bar.Items);

        // The save path lies under the file kept.sql, so writing it fails with
        // DirectoryNotFoundException. No pump is needed after Close, because the prompt and the
        // error dialog are modal and their timers run inside those dialogs' message loops.
        var unwritable = workbench.AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, Path.Combine(kept, "q.sql"), "", null);
        unwritable.Controls[0].Text = "select 2";
        string error = null;
        TestHost.WhenShown<Form>(d => TestHost.WhenShown<TextDialog>(e => error = e.Message), DialogResult.Yes);
        form.Close();
        Assert.Contains("DirectoryNotFoundException", error);
        Assert.True(form.Visible);
    }

    /// <summary>
    /// Returns the single grid inside a view; Single throws if there is none or more than one.
    /// </summary>
    private static DataGridView Grid(Control view)
    {
        return view.Controls.OfType<DataGridView>().Single();
    }

    [Fact]
    public void AConnectionReachesTheOpenSqlQueryTabs()
    {
        var form = TestHost.StartMainWindow();
        var workbench = form.GetService<WorkbenchManager>();
        var query = (SqlQueryControl)workbench.AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", "", null);
        var provider = new DatabaseProvider(ProviderType.Xml);

        // OnConnection hands the provider to the open SQL query tabs, seen here on the tab created
        // before the call.
        workbench.OnConnection(provider);

        Assert.Same(provider, query.Provider);
    }
}
