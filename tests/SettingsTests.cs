/*
 * Checks the options dialog and its two settings editors, the view-mode names and the snippet
 * folder. The editors are built directly on settings objects, and their controls are changed
 * through TestHost.Field. The assertions then show that each control writes back to its setting as
 * soon as it changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Settings;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main;
using Cymevio.FileMaster.Main.Controls;
using Cymevio.FileMaster.Main.Data.Settings;
using Cymevio.FileMaster.Main.UI.Settings;
using DevComponents.Editors;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void OptionsHostsBothEditorsOnTheProgramsSettings()
    {
        var form = TestHost.StartMainWindow();
        GeneralSettings general = null;
        EditorSettings editor = null;
        // The options dialog is modal. The callback reads the settings each editor holds from
        // private fields, so they can be compared by identity with the host's config.
        var closed = TestHost.WhenShown<Form>(dialog =>
        {
            var pages = dialog.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().ToList();
            general = TestHost.Field<GeneralSettings>(pages[0].Controls.OfType<GeneralSettingsEditor>().Single(), "_gs");
            editor = TestHost.Field<EditorSettings>(pages[1].Controls.OfType<SqlSettingsEditor>().Single(), "_settings");
        });

        TestHost.Field<ToolStripMenuItem>(form, "optionsMenuItem").PerformClick();
        TestHost.PumpUntil(closed);

        Assert.Same(AppHost.Config.GeneralSettings, general);
        Assert.Same(AppHost.Config.EditorSettings, editor);
    }

    [Fact]
    public void TheGeneralEditorShowsAndWritesTheSettings()
    {
        AppHost.Config = new AppConfig { WorkSpace = "/data/work" };
        AppHost.ListViewMode = View.SmallIcon;
        var settings = new GeneralSettings { ControlSorting = Sorting.Alpha, SqlPagingCount = 40 };

        var editor = new GeneralSettingsEditor(settings);
        // Building the editor sets the host's list view mode to Details, replacing the SmallIcon
        // set above.
        Assert.Equal(View.Details, AppHost.ListViewMode);
        Assert.Equal("/data/work", TestHost.Field<TextBox>(editor, "dirTextBox").Text);
        // Alpha sorting shows as combo index 1. Further down, index 2 writes Soundex and index 0
        // writes Natural.
        Assert.Equal(1, TestHost.Field<ComboBox>(editor, "controlComboBox").SelectedIndex);
        Assert.Equal("40", TestHost.Field<IntegerInput>(editor, "pagingTextBox").Text);
        Assert.Equal(40, settings.SqlPagingCount);

        // Each change writes through at once: the paging count becomes 250, and the large radio
        // button sets LargeIcon on the host rather than on the settings object.
        TestHost.Field<IntegerInput>(editor, "pagingTextBox").Value = 250;
        TestHost.Field<RadioButton>(editor, "largeRadioButton").Checked = true;
        TestHost.Field<ComboBox>(editor, "controlComboBox").SelectedIndex = 2;

        Assert.Equal(250, settings.SqlPagingCount);
        Assert.Equal(View.LargeIcon, AppHost.ListViewMode);
        Assert.Equal(Sorting.Soundex, settings.ControlSorting);
        TestHost.Field<ComboBox>(editor, "controlComboBox").SelectedIndex = 0;
        Assert.Equal(Sorting.Natural, settings.ControlSorting);

        // The folder dialog is answered with OK after its first tree node is selected. The handler
        // is then called by reflection, and the new path must land both in the config's WorkSpace
        // and in the text box.
        var browsed = TestHost.WhenShown<Form>(d =>
        {
            var tree = d.Controls.OfType<TreeView>().Single();
            tree.SelectedNode = tree.Nodes[0];
            d.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }, DialogResult.OK);
        TestHost.Call(editor, "dirButton_Click", null, EventArgs.Empty);
        // The closer has already run by this point, because the modal dialog blocks the handler
        // until the timer closes it.
        Assert.True(browsed());
        Assert.NotEqual("/data/work", AppHost.Config.WorkSpace);
        Assert.Equal(AppHost.Config.WorkSpace, TestHost.Field<TextBox>(editor, "dirTextBox").Text);
    }

    [Fact]
    public void TheSqlEditorWritesItsFourCheckBoxes()
    {
        var settings = new EditorSettings { ShowEOLMarkers = true };
        var editor = new SqlSettingsEditor(settings);

        Assert.True(TestHost.Field<CheckBox>(editor, "eolCheckBox").Checked);
        TestHost.Field<CheckBox>(editor, "eolCheckBox").Checked = false;
        TestHost.Field<CheckBox>(editor, "lineCheckBox").Checked = true;
        TestHost.Field<CheckBox>(editor, "spaceCheckBox").Checked = true;
        TestHost.Field<CheckBox>(editor, "tabCheckBox").Checked = true;

        Assert.False(settings.ShowEOLMarkers);
        Assert.True(settings.ShowLineNumbers && settings.ShowSpaces && settings.ShowTabs);
    }

    [Fact]
    public void ViewModeNamesMapCaseSensitivelyAndFallBackToDetails()
    {
        // Names must match a View member exactly: "list" and null both give Details.
        AppHost.SetViewMode("LargeIcon");
        Assert.Equal(View.LargeIcon, AppHost.ListViewMode);
        AppHost.SetViewMode("List");
        Assert.Equal(View.List, AppHost.ListViewMode);
        AppHost.SetViewMode("list");
        Assert.Equal(View.Details, AppHost.ListViewMode);
        // List is set first, so the null case shows a reset to Details rather than a leftover
        // value.
        AppHost.SetViewMode("List");
        AppHost.SetViewMode(null);
        Assert.Equal(View.Details, AppHost.ListViewMode);
    }

    [Fact]
    public void SnippetFoldersAreMadeUnderTheWorkDirectory()
    {
        var form = TestHost.StartMainWindow();
        AppHost.Config.WorkSpace = TestHost.TempDir();

        // The snippet path is the folder name joined directly under WorkSpace, and that folder is
        // created.
        var path = form.GetService<WorkbenchManager>().GetSnippetPath(Cymevio.Framework.Query.QueryType.Sql, "Snippets");

        Assert.Equal(Path.Combine(AppHost.Config.WorkSpace, "Snippets"), path);
        Assert.True(Directory.Exists(path));
    }
}
