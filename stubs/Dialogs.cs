// Stand-ins for the dialogs of the Cymevio libraries (not served by any package registry).
// The message and error dialogs show their texts. The export, import, converter, update and
// activation dialogs are plain stand-ins: each says what it stands for, since the real tools,
// the update server and the licence server can't be had here; the activator always refuses.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Common.Framework.Dialogs
{
    /// <summary>
    /// A dialog showing a text above a row of buttons.
    /// </summary>
    public class TextDialog : Form
    {
        private readonly TextBox textBox;
        protected readonly FlowLayoutPanel buttons;

        public TextDialog(string title, string text)
        {
            Text = title;
            Size = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            textBox = new TextBox { Multiline = true, ReadOnly = true, TabStop = false, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = text };
            buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Controls.Add(textBox);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The text the dialog shows.
        /// </summary>
        public string Message
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected Button AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true };
            buttons.Controls.Add(button);
            return button;
        }
    }

    /// <summary>
    /// Shows a plain stand-in for a tool that can't be had here, naming the database it was given.
    /// </summary>
    public class StandInDialog : TextDialog
    {
        public StandInDialog(string title, DatabaseProvider provider)
            : base(title, title + " is not part of this build." + Environment.NewLine + "Database: " +
                (provider == null ? "none" : provider.GetHostInformation()))
        {
            Provider = provider;
            AcceptButton = AddButton("Close", DialogResult.OK);
        }

        public DatabaseProvider Provider { get; private set; }
    }

    public static class AdvancedMessageDialog
    {
        public static DialogResult ShowErrorDialog(Form parent, string msg, Exception exp, string status)
        {
            string text = msg + Environment.NewLine + Environment.NewLine;
            if (exp != null) text += exp.GetType().Name + ": " + exp.Message + Environment.NewLine + Environment.NewLine;
            using (var dialog = new ErrorMessage(text + status))
                return dialog.ShowDialog(parent);
        }

        private class ErrorMessage : TextDialog
        {
            public ErrorMessage(string text) : base("Error", text)
            {
                AcceptButton = AddButton("OK", DialogResult.OK);
            }
        }
    }

    /// <summary>
    /// The update server can't be had here: this shows the running version.
    /// </summary>
    public class UpdateCheckForm : StandInDialog
    {
        public UpdateCheckForm(Version version) : base("Update check", null)
        {
            Message = "The update server can't be reached from this build." + Environment.NewLine + "Running version: " + version;
        }
    }

    /// <summary>
    /// The licence server can't be had here: activation always refuses.
    /// </summary>
    public class LicenseActivator : StandInDialog
    {
        public LicenseActivator(string appPath) : base("Activation", null)
        {
            AddButton("Activate", DialogResult.None).Click += delegate
            {
                Message += Environment.NewLine + Environment.NewLine + "Activation refused: no licence server answers here.";
            };
        }

        public void SetInfo(string title, string text, string hint)
        {
            Message = title + Environment.NewLine + Environment.NewLine + text + Environment.NewLine + Environment.NewLine + hint;
        }
    }
}

namespace Cymevio.Database.Main.Dialogs
{
    using Cymevio.Common.Framework.Dialogs;
    using Cymevio.Database.Data.Settings;
    using Cymevio.Database.Main.Data.Settings;

    public static class WarningMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string msg, string reason)
        {
            return MessageBox.Show(owner, reason.Length > 0 ? msg + Environment.NewLine + Environment.NewLine + reason : msg,
                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    public class SQLExportDialog : StandInDialog
    {
        public SQLExportDialog(IMessageService app, DatabaseProvider provider, object selection, SqlExportSettings settings)
            : base("SQL export", provider) { }
    }

    public class PackageExportDialog : StandInDialog
    {
        public PackageExportDialog(IMessageService app, DatabaseProvider provider, object selection, PackageExportSettings settings)
            : base("Package export", provider) { }
    }

    public class MultipleDataExportDialog : StandInDialog
    {
        private MultipleDataExportDialog(DatabaseProvider provider) : base("Data export", provider) { }

        public static void Show(Form parent, DatabaseProvider provider, IMessageService app)
        {
            using (var dialog = new MultipleDataExportDialog(provider))
                dialog.ShowDialog(parent);
        }
    }

    public class DataImportDialog : StandInDialog
    {
        public DataImportDialog(DatabaseProvider provider, IMessageService app) : base("CSV import", provider) { }
    }

    public class DataImportDialog2 : StandInDialog
    {
        public DataImportDialog2(DatabaseProvider provider, IMessageService app, IProgressBarService progress)
            : base("Data import", provider) { }
    }

    public class PackageImportDialog : StandInDialog
    {
        public PackageImportDialog(DatabaseProvider provider, IMessageService app) : base("Package import", provider) { }
    }

    public class XmlImportDialog : StandInDialog
    {
        public XmlImportDialog(DatabaseProvider provider, IMessageService app) : base("XML import", provider) { }
    }
}

namespace Cymevio.Database.Shared.Win.XmlDB
{
    public class XmlDBConverterForm : Cymevio.Common.Framework.Dialogs.StandInDialog
    {
        public XmlDBConverterForm() : base("XML to XmlDB converter", null) { }
    }
}

namespace Cymevio.DatabaseMaster.Main.Dialogs
{
    using Cymevio.Common.Framework.Dialogs;

    /// <summary>
    /// Shows a critical error. Quit answers Yes, Continue No; Send raises OnSendExceptionClick.
    /// </summary>
    public class UnhandledExceptionDialog : TextDialog
    {
        public delegate void SendExceptionClickHandler(object sender, SendExceptionClickEventArgs e);

        public event SendExceptionClickHandler OnSendExceptionClick;

        private readonly CheckBox restartCheckBox;

        public UnhandledExceptionDialog(string title, Exception ex, string appVersion, string providerInfo)
            : base(title, ex + Environment.NewLine + Environment.NewLine + appVersion + Environment.NewLine + providerInfo)
        {
            AcceptButton = AddButton("Continue", DialogResult.No);
            AddButton("Quit", DialogResult.Yes);
            AddButton("Send", DialogResult.None).Click += delegate
            {
                if (OnSendExceptionClick != null)
                    OnSendExceptionClick(this, new SendExceptionClickEventArgs(title, ex.ToString(), restartCheckBox.Checked));
            };
            restartCheckBox = new CheckBox { Text = "Restart application", AutoSize = true };
            buttons.Controls.Add(restartCheckBox);
        }

        public class SendExceptionClickEventArgs : EventArgs
        {
            public SendExceptionClickEventArgs(string title, string message, bool restartApp)
            {
                ExceptionTitle = title;
                ExceptionMsg = message;
                RestartApp = restartApp;
            }

            public string ExceptionTitle { get; private set; }
            public string ExceptionMsg { get; private set; }
            public bool RestartApp { get; private set; }
        }
    }
}

namespace Cymevio.Common.Reflection
{
    /// <summary>
    /// Product, version and copyright from an assembly's attributes.
    /// </summary>
    public class AssemblyInfo
    {
        private readonly Assembly assembly;

        public AssemblyInfo(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public string AssemblyProduct
        {
            get { return Attribute<AssemblyProductAttribute>() == null ? "" : Attribute<AssemblyProductAttribute>().Product; }
        }

        public string AssemblyCopyright
        {
            get { return Attribute<AssemblyCopyrightAttribute>() == null ? "" : Attribute<AssemblyCopyrightAttribute>().Copyright; }
        }

        public string AssemblyVersion
        {
            get { return assembly.GetName().Version.ToString(); }
        }

        private T Attribute<T>() where T : System.Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(assembly, typeof(T));
        }
    }
}
