/*
 * Drives the find feature against a SQL query tab: the menu item that opens the search balloon,
 * repeated searches that step through matches, the refusal of an empty search, and the balloon's
 * colour toggle. Each test starts a fresh main window through TestHost. Forms raised by a search
 * are closed by TestHost.WhenShown timers, while PumpUntil keeps messages flowing until that has
 * happened.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Query.Editor;
using Cymevio.Database.Shared.Win.Editor;
using Cymevio.FileMaster.Main;
using Cymevio.FileMaster.Main.Controls;
using Notepad;
using Xunit;

public class FindTests
{
    /// <summary>
    /// Adds a SQL query tab holding the given text and returns the tab's control at index 0 cast to
    /// TextBox, so the cast fails if that first child is any other control.
    /// </summary>
    private static TextBox OpenQuery(MainFrom form, string text)
    {
        var query = form.GetService<WorkbenchManager>().AddQueryEditor(form, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", text, null);
        return (TextBox)query.Controls[0];
    }

    [Fact]
    public void FindOpensTheBalloonOnTheMainWindowAndSelectsAMatch()
    {
        var form = TestHost.StartMainWindow();
        var box = OpenQuery(form, "select name from customers");

        TestHost.Field<ToolStripMenuItem>(form, "findMenuItem").PerformClick();
        var balloon = Application.OpenForms.OfType<BalloonSearch>().Single();
        TestHost.Field<TextBox>(balloon, "txtFind").Text = "FROM";
        TestHost.Field<Button>(balloon, "btnFind").PerformClick();

        Assert.Same(form, balloon.Owner);
        // Matching ignores case, so "FROM" selects "from". That word starts at index 12 of "select
        // name from customers": six letters, a space, four letters and another space come before
        // it.
        Assert.Equal(12, box.SelectionStart);
        Assert.Equal("from", box.SelectedText);
        balloon.Close();
    }

    [Fact]
    public void EachSearchSelectsTheNextMatchAndSaysWhenThereIsNone()
    {
        var form = TestHost.StartMainWindow();
        var box = OpenQuery(form, "a = 1 and A = 2");

        form.SearchActiveDocument("a");
        // Matches of "a" in "a = 1 and A = 2" sit at 0, at 6 inside "and", and at 10 on the
        // capital A, so each call moves the selection on from the one before.
        Assert.Equal(0, box.SelectionStart);
        form.SearchActiveDocument("a");
        Assert.Equal(6, box.SelectionStart);
        form.SearchActiveDocument("a");
        Assert.Equal(10, box.SelectionStart);

        // The closer is armed before the fourth search because, with no match left, a form opens
        // and a modal one would block the call until the timer closes it. The selection stays on
        // the last match at 10.
        var told = TestHost.WhenShown<Form>(null);
        form.SearchActiveDocument("a");
        TestHost.PumpUntil(told);
        Assert.Equal(10, box.SelectionStart);
    }

    [Fact]
    public void AnEmptySearchIsRefusedWithoutSearching()
    {
        var form = TestHost.StartMainWindow();
        var box = OpenQuery(form, "select 1");
        box.Select(3, 2);
        var balloon = new BalloonSearch();
        balloon.Show(form);
        // Clicking find with an empty text box must raise a form titled "Invalid input" and leave
        // the earlier selection of 2 characters from index 3 untouched.
        string refusal = null;
        var told = TestHost.WhenShown<Form>(d => refusal = d.Text);

        TestHost.Field<Button>(balloon, "btnFind").PerformClick();
        TestHost.PumpUntil(told);

        Assert.Equal("Invalid input", refusal);
        Assert.Equal(3, box.SelectionStart);
        Assert.Equal(2, box.SelectionLength);
        balloon.Close();
    }

    [Fact]
    public void TheLinkTogglesBetweenTheInfoColourAndTheGradient()
    {
        var balloon = new BalloonSearch();
        var link = TestHost.Field<LinkLabel>(balloon, "linkLabel1");

        // The private click handler is reached by reflection. The first call switches to a
        // gradient, with BackColor2 set; the second returns to SystemColors.Info with BackColor2
        // empty.
        TestHost.Call(balloon, "linkLabel1_LinkClicked", link, null);
        Assert.NotEqual(SystemColors.Info, balloon.BackColor);
        Assert.False(balloon.BackColor2.IsEmpty);

        TestHost.Call(balloon, "linkLabel1_LinkClicked", link, null);
        Assert.Equal(SystemColors.Info, balloon.BackColor);
        Assert.True(balloon.BackColor2.IsEmpty);
        balloon.Dispose();
    }
}
