// Stand-ins for the reporting, data-set conversion and progress parts of the Cymevio libraries
// (not served by any package registry): a report is a window with the data in a grid, the
// converter returns a copy, and progress shows in a small window.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Reporting
{
    public class BaseReport
    {
        public BaseReport(Type dataType)
        {
        }
    }

    public static class ReportFactory
    {
        public static BaseReport CreateReport(Type dataType)
        {
            return new BaseReport(dataType);
        }
    }

    public class ReportManager
    {
        public ReportManager(string settingsPath)
        {
        }

        /// <summary>
        /// Opens a window showing the data set's first table; throws when there is none.
        /// </summary>
        public void ViewReport(BaseReport report, DataSet ds, Form parent, string title)
        {
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = ds.Tables[0] };
            var window = new Form { Text = title.Length > 0 ? title : "Report", Size = new Size(640, 480) };
            window.Controls.Add(grid);
            window.Show(parent);
        }
    }
}

namespace Cymevio.Database.Enterprise.Converter.NetDataSet
{
    public class DataSetConverterManager
    {
        public DataSet ConvertDataSet(DatabaseProvider provider, DataSet ds)
        {
            return ds.Copy();
        }
    }
}

namespace Cymevio.Database.Shared.Win
{
    /// <summary>
    /// Shows progress in a small window between Start and Stop.
    /// </summary>
    public class ProgressBarManager
    {
        private Form window;
        private Label label;
        private ProgressBar bar;

        public void Start(IProgressService cancelService, string title, string msg)
        {
            Stop();
            label = new Label { Dock = DockStyle.Top, Height = 24, Text = msg };
            bar = new ProgressBar { Dock = DockStyle.Top };
            window = new Form { Text = title, Size = new Size(360, 100), FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false };
            window.Controls.Add(bar);
            window.Controls.Add(label);
            window.Show();
        }

        public void StatusInfo(int step, string msg)
        {
            if (window == null) return;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, step));
            label.Text = msg;
        }

        public void Stop()
        {
            if (window == null) return;
            window.Close();
            window = null;
        }
    }
}
