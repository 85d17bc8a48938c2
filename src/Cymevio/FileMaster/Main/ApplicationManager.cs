/*
 * Acts as the application-level service object: it implements the message, report and progress-bar
 * services and opens the import, export, about, help, activation and update dialogs, mostly
 * against the provider from AppHost.GetProvider(). Connecting runs on a BackgroundWorker:
 * ConnectToHost packs its arguments into a WorkItem, DoConnect runs on the worker thread, and the
 * progress and completion handlers turn worker events into OnConnect notifications carrying step,
 * status and message. The constructor copies settings from AppHost into static fields, so AppHost
 * must be set up before an instance is built. Dialogs given no parent use the public mainFrame
 * field as owner.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Cymevio.Framework;
using Cymevio.Common.Framework;
using Cymevio.Common.Framework.Dialogs;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

using Cymevio.Common.Utility;
using Cymevio.Common.Reflection;

using Cymevio.Database;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;

using Cymevio.Database.Shared.Win;

using Cymevio.Database.Reporting;
using Cymevio.Database.Main.Dialogs;

using Cymevio.FileMaster.Main.Logic;
using Cymevio.FileMaster.Main.Data;
using Cymevio.FileMaster.Main.Data.Settings;

using Cymevio.Database.Enterprise.Converter.NetDataSet;
using Cymevio.Database.Shared.Win.XmlDB;
using Cymevio.FileMaster.Main.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using Cymevio.FileMaster.Main.Dialogs;
using Cymevio.FileMaster.Launcher;


namespace Cymevio.FileMaster.Main
{
	/// <summary>
	/// The ApplicationManager class which handles application level
	/// services such as connections, appsettings, reporting, application state.
	/// </summary>
	public class ApplicationManager : IMessageService, IReportService, IProgressBarService
	{
		/// <summary>
		/// Bundles the connection data and the provider, because RunWorkerAsync passes only one
		/// object to the DoWork handler.
		/// </summary>
		public class WorkItem
		{
			public ConnectionData condata;
			public DatabaseProvider provider;
		}

		#region Private/Protected Fields
        /// <summary>
        /// Uses the file dialog filter format of display text and pattern separated by a bar.
        /// </summary>
        private const string ProjectFileFilter = "Project File (*.dmproj)|*.dmproj";

        /// <summary>
        /// Owner window for every dialog and message box here that takes no parent argument;
        /// nothing in this class assigns it.
        /// </summary>
        public Form mainFrame;
        public WorkbenchManager editorManager;

		/// <summary>
		/// Static, so all instances share these; each constructor call overwrites them with the
		/// current AppHost.UserSettings and AppHost.Config.
		/// </summary>
		public static AppSettings appSettings;
		public static AppConfig genSettings;

        public static string CodeTemplatePath = string.Empty;

        public static string AppPath = Application.StartupPath;

        private ReportManager reportManager;
        private DataSetConverterManager converterManager;
        private ProgressBarManager progressBarManager;

		/// <summary>
		/// The worker reports steps 30 and 50, and completion reports 100; the exception argument
		/// is set only for errors and is null otherwise.
		/// </summary>
		public delegate void ConnectionEventHandler(int step, ConnectionStatus status, string msg, System.Exception exp);
		ConnectionEventHandler ConnectionEvent;

        // Connection status enum
		public enum ConnectionStatus
		{
			/// <summary>
			/// Continue is 1, so Error is 2 and Finished is 3. Continue marks intermediate
			/// progress, while Error or Finished is sent once, at step 100, when the worker ends.
			/// </summary>
			Continue = 1, 
			Error,	
			Finished
		}

		/// <summary>
		/// Wraps the private delegate so outside code can subscribe or unsubscribe but not raise it
		/// directly.
		/// </summary>
		public event ConnectionEventHandler OnConnect
		{
			add    { ConnectionEvent += value; }
			remove { ConnectionEvent -= value; }
		}

		/// <summary>
		/// Lets code outside the worker raise the same notification; with no subscribers it does
		/// nothing.
		/// </summary>
		public void FireConnectionEvent(int step, ConnectionStatus status, string msg, System.Exception exp)
		{
            if (ConnectionEvent != null)
                ConnectionEvent(step, status, msg, exp);
		}


		#endregion

		/// <summary>
		/// The settings are AppHost's, so AppHost.Config and UserSettings must be read first.
		/// </summary>
		public ApplicationManager()
		{
			// The worker must exist before CreateBackgroundWork wires its events, so these two
			// lines must stay in this order.
			ConnectWorker = new BackgroundWorker();
			CreateBackgroundWork();
			converterManager = new DataSetConverterManager();
			progressBarManager = new ProgressBarManager();
			appSettings = AppHost.UserSettings;
			genSettings = AppHost.Config;
		}

        #region Backgroud Worker Code
		private BackgroundWorker ConnectWorker;

        /// <summary>
        /// The constructor creates ConnectWorker before this runs.
        /// WorkerReportsProgress must be true, or the ReportProgress calls in DoConnect throw.
        /// </summary>
        private void CreateBackgroundWork()
        {
            ConnectWorker.WorkerReportsProgress = true;
            ConnectWorker.RunWorkerCompleted += BackgroundWork_WorkCompleted;
            ConnectWorker.ProgressChanged += BackgroundWork_ProgressChanged;
            ConnectWorker.DoWork += new DoWorkEventHandler(ConnectWorker_DoWork);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions from DoConnect are not caught here, so
        /// BackgroundWorker hands them to the completed handler as e.Error; DoConnect's return
        /// value is dropped and e.Result stays unset.
        /// </summary>
        private void ConnectWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var workItem = e.Argument as WorkItem;
            this.DoConnect(workItem, e);
        }


        /// <summary>
        /// BackgroundWorker raises this on the thread that started it when that thread has a
        /// synchronization context, such as the UI thread, so handlers can update controls. The
        /// message is the string passed as UserState to ReportProgress.
        /// </summary>
        private void BackgroundWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.ConnectionEvent(e.ProgressPercentage, ConnectionStatus.Continue, e.UserState.ToString(), null);
        }

        /// <summary>
        /// Maps the outcome to a final event at step 100: Error with the exception message when
        /// DoConnect threw, otherwise Finished with an empty message.
        /// </summary>
        private void BackgroundWork_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ConnectionEvent(100, ConnectionStatus.Error, e.Error.Message, e.Error);
            }
            else
            {
                this.ConnectionEvent(100, ConnectionStatus.Finished, "", null);
            }
        }

		#endregion

        #region Public methods
		public void ReStart()
		{
            Application.Restart();
		}

		public void AppExit()
		{
            Application.Exit();
		}

        /// <summary>
        /// Returns at once; progress and the outcome arrive later through OnConnect. RunWorkerAsync
        /// throws InvalidOperationException if an earlier connect is still running.
        /// </summary>
        public void ConnectToHost(ConnectionData cd, DatabaseProvider provider)
        {
             //
            // the lauchings of the connecting process has to be done on
            // another thread so as to give user the chance to monitor the
            // process through percentage bars
            //
            var workItem = new WorkItem();
            workItem.condata = cd;
            workItem.provider = provider;
            ConnectWorker.RunWorkerAsync(workItem);
        }
        
		/// <summary>
		/// Steps run in a fixed order: connect, mark the connection data as connected, force the
		/// connection open, then reload the database list, reporting 30 and then 50 percent in
		/// between. An exception at any step stops the rest, so IsConnected is not set when Connect
		/// itself fails.
		/// </summary>
		public bool DoConnect(WorkItem wi, DoWorkEventArgs e)
		{
			// Perfom the actual action
            var cd       = wi.condata;
            var provider = wi.provider;
			provider.Connect(cd.ConnectionString, true);

            // Path.GetFileName keeps only the file name, so C:\data\shop.db is reported as
            // shop.db.
            ConnectWorker.ReportProgress(30, "Connected to " + Path.GetFileName(cd.DatabaseFile) + ", now loading datastructure...");
            cd.IsConnected = true;

			// Force open connection
			provider.ForceOpenConnection();

            ConnectWorker.ReportProgress(50, "Updating list of databases and database relations...");
            // Update the list of databases & relations
			provider.LoadDatabaseList(true);

			return true; // successfully connected
		}

		/// <summary>
		/// Does nothing when there is no provider, and any exception from Disconnect is swallowed,
		/// so callers get no sign of failure.
		/// </summary>
		public void Disconnect()
        {
			try
			{
				if (AppHost.GetProvider() == null) return;
				AppHost.GetProvider().Disconnect();
			}
			catch(Exception)
			{
			}
		}

		public void ShowAboutDialog(Form parent)
		{
            var info = new AssemblyInfo(Assembly.GetExecutingAssembly());

            using (var dialog = new Notepad.frmAbout())
            {
                dialog.SetTitle(info.AssemblyProduct);
                dialog.SetLogo(Images.ScriptMasterLogoSmall);
                dialog.SetProductName(info.AssemblyProduct);
                dialog.SetVersion(info.AssemblyVersion);
                dialog.SetLicenseInfo(LicenseManager.LicenseInfo);
                dialog.Copyright(info.AssemblyCopyright);

                // ShowDialog blocks until the dialog closes; the using block then disposes it.
                dialog.ShowDialog(parent);
            }
		}


        public void SqlExport(Form parent)
        {

            // The export settings are read from the static appSettings, so an ApplicationManager
            // must have been constructed first.
            using (var dialog = new SQLExportDialog(this, AppHost.GetProvider(), null, appSettings.SqlExportSettings))
            {
                dialog.ShowDialog(parent);
            }
        }

        public void PacketExport(Form parent)
        {
            // A new settings object is built on each call, so earlier choices are not carried over
            // from appSettings.
            var setting = new Cymevio.Database.Main.Data.Settings.PackageExportSettings();
            using (var dialog = new PackageExportDialog(
                this, AppHost.GetProvider(), null, setting))
            {
                dialog.ShowDialog(parent);
            }
        }

        public void DataExport(Form parent)
        {
            MultipleDataExportDialog.Show(parent, AppHost.GetProvider(), this);
        }


        public void CsvImport(Form parent)
        {
            using (var dialog = new DataImportDialog(AppHost.GetProvider(), this))
            {
                dialog.ShowDialog(parent);
            }
        }

        public void PacketImport(Form parent)
        {
            using (var dialog = new PackageImportDialog(AppHost.GetProvider(), this))
            {
                dialog.ShowDialog(parent);
            }
        }

        public void XmlImport(Form parent)
        {
            using (var dialog = new XmlImportDialog(AppHost.GetProvider(), this))
            {
                dialog.ShowDialog(parent);
            }
        }


        /// <summary>
        /// The parent form is not used; the path goes straight to AppHost.OpenFile.
        /// </summary>
        public void OpenProjectSelector(Form parent, string projectFilePath)
        {
            AppHost.OpenFile(projectFilePath);
		}


        public void BulkImport(Form parent)
        {
        }


        public void HelpContent()
        {
            // AppPath comes from Application.StartupPath, which has no trailing separator.
            Help.ShowHelp(mainFrame, Path.Combine(AppPath, "Help.chm"), HelpNavigator.TableOfContents);
        }

        public void Activation()
        {
            using (var activator = new LicenseActivator(AppPath))
            {
                activator.SetInfo("So you want to use/evaluate "+Application.ProductName+"?",
                                  "This is very easy to do. All you need is our Activation Machine ID and we can generate a valid license code for you.",
                                  "To find your Activation Machine ID, please click the button below." );
                activator.ShowDialog(mainFrame);
            }

        }

		/// <summary>
		/// Create new project
		/// </summary>
        public bool NewProject(Form parent, IConnectionService ics)
		{
			bool cancelled = false;
			return cancelled;
		}

        public void OpenProject(Form parent)
        {
        }

        public void OpenProject(string projectFile)
        {

        }


        public void SaveAsProject(Form parent)
        {
        }

        public void SaveProject()
        {
        }


        public void EditProject(Form parent, IConnectionService ics)
        {
        }

		#endregion



		#region IMessageService implementation		

        /// <summary>
        /// Every overload ends in AdvancedMessageDialog.ShowErrorDialog with the provider status
        /// text; those without a parent use mainFrame as owner.
        /// </summary>
        public void ShowErrorDialog(string msg)
        {
			AdvancedMessageDialog.ShowErrorDialog(mainFrame, msg, null, GetErrorStatus());
		}

		public void ShowErrorDialog(Form parent, string msg, System.Exception exp)
		{
			AdvancedMessageDialog.ShowErrorDialog(parent, msg, exp, GetErrorStatus());
		}

        public void ShowErrorDialog(string msg, System.Exception exp)
        {
            AdvancedMessageDialog.ShowErrorDialog(mainFrame, msg, exp, GetErrorStatus());
        }

        public void ShowErrorDialog(System.Exception exp)
        {
            // The exception message doubles as the dialog text.
            AdvancedMessageDialog.ShowErrorDialog(mainFrame, exp.Message, exp, GetErrorStatus());
        }

        /// <summary>
        /// Builds context text for error dialogs. With no provider it is just "Provider type: ";
        /// otherwise the provider type and ", connection info: " plus the server info are appended.
        /// </summary>
        string GetErrorStatus()
        {
            string ciStatus = "Provider type: ";
            if (AppHost.GetProvider() != null)
                ciStatus += AppHost.GetProvider().ProviderType + ", connection info: " + AppHost.GetProvider().ServerInfo;
            return ciStatus;
        }



		public void ShowInfoDialog(string msg)
		{
			DevComponents.DotNetBar.MessageBoxEx.Show(mainFrame, msg, Localized.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The caption is the product name; callers compare the result with DialogResult.Yes or No.
		/// </summary>
		public DialogResult ShowQuestionDialog(string msg)
		{
			return MessageBoxEx.Show(mainFrame, msg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		#endregion

		#region IDialogService Members
		public void ShowWarningDialog(string msg)
		{
			Cymevio.Database.Main.Dialogs.WarningMessageBox.Show(mainFrame, msg, string.Empty);
		}

		public void ShowWarningDialog(string msg, string reason)
		{
			Cymevio.Database.Main.Dialogs.WarningMessageBox.Show(mainFrame, msg, reason);
		}

		public bool CheckExpirationDaysLockAndExit()
		{
			return false;
		}
		#endregion

		public void UpdateCheck()
		{
            // The version of the running assembly is handed to the update form.
            Version info = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			using(UpdateCheckForm form = new UpdateCheckForm(info))
			{
				form.ShowDialog(mainFrame);
			}
		}

		/// <summary>
		/// Maps the configured color name to a ribbon scheme. "Green" selects VistaGlass, and any
		/// other value, null included, falls back to Blue.
		/// </summary>
		public eOffice2007ColorScheme GetColorSchema()
		{
            string colors = AppHost.Config.GeneralSettings.AppColorSchema;
            switch (colors)
            {
                case "Blue": return eOffice2007ColorScheme.Blue;
                case "Black": return eOffice2007ColorScheme.Black;
                case "Green": return eOffice2007ColorScheme.VistaGlass;
                case "Silver": return eOffice2007ColorScheme.Silver;
                default: return eOffice2007ColorScheme.Blue;
            }
		}

		public void ShowHostInfo()
		{
		}


        /// <summary>
        /// The report manager is created on first use from the configured report settings path and
        /// then reused. The dataset is converted for the current provider before viewing, and any
        /// failure is shown in an error dialog instead of propagating.
        /// </summary>
        public void ShowReport(DataSet ds, bool addTitle)
        {
            try
            {
                // Setup report manager
                if (reportManager == null)
                    reportManager = new ReportManager(ConfigManager.reportSettingsPath);

                // Get report object
                BaseReport report = ReportFactory.CreateReport(typeof(object));

                // Convert dataset
                DataSet ds2 = converterManager.ConvertDataSet(AppHost.GetProvider(), ds);

                // Show report
                reportManager.ViewReport(report, ds2, mainFrame, "");
            }
            catch (Exception exp)
            {
                ShowErrorDialog(exp);
            }
        }

        public void XmlToXmlDBConverter()
        {
            using (var dialog = new XmlDBConverterForm())
            {
                dialog.ShowDialog(mainFrame);
            }
        }

        public void ShowQueryBuilder(IFrameworkServiceProvider ifsp)
        {
        }


		/// <summary>
		/// Used by WorkbenchManager to load support information
		/// concerning currently connected db
		/// </summary>
		public Dictionary<Support, bool> GetSupports(DatabaseProvider provider)
		{
			Dictionary<Support, bool> result = new Dictionary<Support, bool>();
			switch(provider.ProviderType)
			{
				// SqLite is the only type given Maintenance, and it has no Procedure entry.
				case ProviderType.SqLite :
                    result.Add(Support.Database, true);
					result.Add(Support.Reports, true);
					result.Add(Support.Maintenance, true);
					result.Add(Support.Table, true);
					result.Add(Support.View, true);
					result.Add(Support.PackGo, true);
					result.Add(Support.Relations, true);
					result.Add(Support.Search, true);
                    result.Add(Support.SQLQuery, true);
                    result.Add(Support.QueryBuilder, true);
                    result.Add(Support.ImportData, true);
                    result.Add(Support.ExportData, true);
                    result.Add(Support.Csv, true);
                    result.Add(Support.CodeFactory, true);
                    result.Add(Support.XmlImport, true);
                    result.Add(Support.RelationalDB, true);
					break;
				case ProviderType.MsSql :										
					result.Add(Support.Database, true);
                    result.Add(Support.Reports, true);
					result.Add(Support.Procedure, true);
					result.Add(Support.Table, true);
					result.Add(Support.View, true);
					result.Add(Support.PackGo, true);
					result.Add(Support.Relations, true);
					result.Add(Support.Search, true);
                    result.Add(Support.SQLQuery, true);
                    result.Add(Support.QueryBuilder, true);
                    result.Add(Support.ImportData, true);
					result.Add(Support.ExportData, true);
					result.Add(Support.Csv, true);
                    result.Add(Support.CodeFactory, true);
                    result.Add(Support.XmlImport, true);
                    result.Add(Support.RelationalDB, true);
					break;
				// The three newer SQL Server types share one list, which unlike MsSql has no
				// Reports entry.
				case ProviderType.MsSql2005 :
                case ProviderType.MsSql2008:
                case ProviderType.MsSql2012:
                    result.Add(Support.Database, true);
					result.Add(Support.Procedure, true);
					result.Add(Support.Table, true);
					result.Add(Support.View, true);
					result.Add(Support.PackGo, true);
					result.Add(Support.Relations, true);
					result.Add(Support.Search, true);
                    result.Add(Support.SQLQuery, true);
                    result.Add(Support.QueryBuilder, true);
                    result.Add(Support.ImportData, true);
					result.Add(Support.ExportData, true);
					result.Add(Support.Csv, true);
                    result.Add(Support.CodeFactory, true);
                    result.Add(Support.XmlImport, true);
                    result.Add(Support.RelationalDB, true);
					break;
				case ProviderType.MsExcel :
					result.Add(Support.Table, true);	
					result.Add(Support.Relations, true);
					result.Add(Support.SQLQuery, true);
					result.Add(Support.Search, true);	
                    result.Add(Support.CodeFactory, true);
                    result.Add(Support.PackGo, true);
                    result.Add(Support.XmlImport, true);
                    result.Add(Support.RelationalDB, true);
					break;
				// Access and Xml share the smallest set: tables, SQL queries, search and
				// relational DB.
				case ProviderType.MsAccess :
				case ProviderType.Xml :
					result.Add(Support.Table, true);
					result.Add(Support.SQLQuery, true);
					result.Add(Support.Search, true);	
                    result.Add(Support.RelationalDB, true);
					break;
			}
			return result;
		}

        /// <summary>
        /// Both snippet paths are built the same way from WorkSpace, the work directory of the
        /// settings.
        /// </summary>
        public string GetSnippetPath(string dboName)
        {
            return Path.Combine(WorkSpace, dboName);
        }

        public string GetJsonSnippetPath(string dboName)
        {
            return Path.Combine(WorkSpace, dboName);
        }

        public void ChangeTitle(string title)
        {
        }

        public void ImportData(Form parent)
        {
            // This instance fills two of the dialog's parameters, since the class implements
            // several service interfaces.
            using (var importData = new DataImportDialog2(AppHost.GetProvider(), this, this))
            {
                importData.ShowDialog(parent);
            }
       
        }

        public void Start(Cymevio.Framework.Services.IProgressService cancelService, string title, string msg, Form parent)
        {
        }

        public void Start(Cymevio.Framework.Services.IProgressService cancelService, string title, string msg)
        {
            // The progress calls forward to the single ProgressBarManager created in the
            // constructor.
            progressBarManager.Start(cancelService, title, msg);
        }

        public void StatusInfo(int step, string msg)
        {
            progressBarManager.StatusInfo(step, msg);
        }

        public void Stop()
        {
            progressBarManager.Stop();
        }

		public void Close()
		{
		}

		public void Show(IProgressService cancelService, string title, string msg, Control parent)
		{
		}

        /// <summary>
        /// Reads AppHost.Config on every access rather than the genSettings copy, so it follows a
        /// later reassignment of AppHost.Config.
        /// </summary>
        public string WorkSpace
        {
            get
            {
                return AppHost.Config.WorkSpace;
            }
        }

	}
}
