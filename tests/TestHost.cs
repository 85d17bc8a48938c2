using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main;
using Cymevio.FileMaster.Main.Data.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's parts as AppHost.Main joins them, behind the licence check, and drives
/// the windows: pumps messages and closes the modal dialogs a test opens.
/// </summary>
static class TestHost
{
    /// <summary>
    /// Fresh settings and a shown main window, set on AppHost as Main sets them.
    /// </summary>
    public static MainFrom StartMainWindow()
    {
        foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Dispose();
        AppHost.Config = new AppConfig();
        AppHost.UserSettings = new AppSettings();
        AppHost.SetProvider(null);
        AppHost.SetConnectionData(null);
        var form = new MainFrom();
        typeof(AppHost).GetField("m_MainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, form);
        form.Show();
        Application.DoEvents();
        return form;
    }

    public static T Field<T>(object owner, string name)
    {
        var type = owner as Type ?? owner.GetType();
        FieldInfo field = null;
        for (; field == null && type != null; type = type.BaseType)
            field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        return (T)field.GetValue(owner is Type ? null : owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        var type = owner as Type ?? owner.GetType();
        var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        try { return method.Invoke(owner is Type ? null : owner, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>
    /// Pumps messages until the condition holds; fails after ten seconds.
    /// </summary>
    public static void PumpUntil(Func<bool> condition)
    {
        var end = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// When the next form of type T opens (a modal one included), hands it to inspect and then
    /// closes it with the given result. Returns a function telling whether that has happened.
    /// </summary>
    public static Func<bool> WhenShown<T>(Action<T> inspect, DialogResult result = DialogResult.Cancel) where T : Form
    {
        var known = Application.OpenForms.Cast<Form>().ToList();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        var done = false;
        timer.Tick += delegate
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => !known.Contains(f) && f.Visible);
            if (form == null) return;
            timer.Stop();
            done = true;
            try { if (inspect != null) inspect(form); }
            finally
            {
                form.DialogResult = result;
                form.Close();
            }
        };
        timer.Start();
        return () => done;
    }

    public static string TempDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "fm-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// A database file as the program opens it: a DataSet's XML.
    /// </summary>
    public static string WriteDataFile(string dir)
    {
        var set = new System.Data.DataSet("Shop");
        var customers = set.Tables.Add("Customers");
        customers.Columns.Add("Name");
        customers.Rows.Add("Ada");
        customers.Rows.Add("Bob");
        set.Tables.Add("Orders").Columns.Add("Id", typeof(int));
        var path = Path.Combine(dir, "shop.xml");
        set.WriteXml(path, System.Data.XmlWriteMode.WriteSchema);
        return path;
    }
}
