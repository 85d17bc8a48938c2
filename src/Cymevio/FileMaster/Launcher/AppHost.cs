/*
 * Starts the Windows Forms program and holds the static state the rest of the code reads through
 * it. Main validates the license, installs crash handlers and shows the splash screen. It then
 * reads the settings, picks a project to open, creates the main window and runs the message loop,
 * and saves the settings once that loop returns. OpenFile stores the connection data and provider
 * in static fields and then asks the main window's ApplicationManager to connect; CloseProject
 * disconnects and clears them again. Unhandled errors reach CriticalErrorDialog, which can post a
 * report and end the program.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Cymevio.FileMaster.Launcher
{    
	/// <summary>
	/// This attribute names the provider that LicenseManager.Validate in Main uses for this type;
	/// if no license is granted, Validate throws and Main stops.
	/// </summary>
	[LicenseProvider(typeof(global::App.Licensing.DecryptingLicenseProvider))]
	static class AppHost
	{
        /// <summary>
        /// MainForm.
        /// </summary>
        private static Cymevio.FileMaster.Main.MainFrom m_MainForm;

        /// <summary>
        /// SplashScreen.
        /// </summary>
        private static Cymevio.FileMaster.Main.Dialogs.SplashScreen m_SplashScreen;

        public static bool IsStarted = false;

        public static bool IsBusy = false;

        public static int ActiveProjectIndex = -1;

        /// <summary>
        /// DatabaseProvider
        /// </summary>
        private static Cymevio.Database.Provider.DatabaseProvider dbprovider;

        /// <summary>
        /// Connection Data.
        /// </summary>
        private static Cymevio.Framework.Data.ConnectionData m_ConnectionData;

        /// <summary>
        /// Null until Main has run ReadSetting.
        /// </summary>
        public static Cymevio.FileMaster.Main.Data.Settings.AppConfig Config;

        public static Cymevio.FileMaster.Main.Data.Settings.AppSettings UserSettings;

        /// <summary>
        /// Starts as Details and is changed only through SetViewMode.
        /// </summary>
        public static System.Windows.Forms.View ListViewMode = System.Windows.Forms.View.Details;

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
        private static void Main(string[] args)
        {
            // This runs before the handlers below are installed, so a license failure here never
            // reaches CriticalErrorDialog.
            System.ComponentModel.LicenseManager.Validate(typeof(AppHost));

            string csProject = "";
            // Only the first argument is used, as a project path; any further arguments are
            // ignored.
            if (args.Length > 0)
                csProject = args[0];

			// Both settings must be made before any window exists;
			// SetCompatibleTextRenderingDefault throws once a window has been created, and the
			// splash screen is created further down.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            // ThreadException catches errors on the UI thread, and CatchException routes them
            // there instead of ending the program; it must be set before any form is created.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Catches errors from other threads; this event cannot stop the process from ending
            // afterwards.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Must run before ShowSplashScreen, which displays BuildInfo and LicenseInfo.
            Cymevio.FileMaster.Main.LicenseManager.ReadLicenseInformation();

            // Show SplashScreen.
			ShowSplashScreen();

            // Reading Setting
            Cymevio.FileMaster.Main.Logic.ConfigManager cfgM = new Cymevio.FileMaster.Main.Logic.ConfigManager();
            cfgM.ReadSetting();
            Config = cfgM.Config;
            UserSettings = cfgM.AppSettings;

            // A path given on the command line always wins over the recent-files list.
            if (csProject.Length == 0)
            {
                if (cfgM.Config.GeneralSettings.OpenLastProject)
                {
                    if (cfgM.Config.RecentFiles.Count > 0)
                    {
                        // The newest entry is the last one: with 3 recent files, idx is 3 and
                        // element [2] is opened.
                        int idx = cfgM.Config.RecentFiles.Count;
                        csProject = cfgM.Config.RecentFiles[idx - 1].FilePath;
                    }
                }
            }

			m_MainForm = new Cymevio.FileMaster.Main.MainFrom();
            // The splash screen stays visible while OpenFile connects and closes only when the
            // main window first appears, so m_SplashScreen must already be set.
            m_MainForm.Shown += delegate { m_SplashScreen.Close(); };
            // The main window exists at this point, so GetMainService can reach its
            // ApplicationManager.
            if (csProject.Length > 0)
                OpenFile(csProject);
            // Run blocks until the main window closes; the settings below are saved only when it
            // returns normally.
            Application.Run(m_MainForm);
            Application.DoEvents();

            // Write Setting
            cfgM.SaveSetting();
		}

		public static void ShowSplashScreen()
		{
            m_SplashScreen = new Cymevio.FileMaster.Main.Dialogs.SplashScreen(Application.ProductName,
                Cymevio.FileMaster.Main.LicenseManager.BuildInfo, Cymevio.FileMaster.Main.LicenseManager.LicenseInfo);
            // Show is not modal, and DoEvents lets the splash paint because no message loop is
            // running yet.
            m_SplashScreen.Show();
            Application.DoEvents();
		}

        /// <summary>
        /// Connects to the database file on the main window's background worker; the main window
        /// hears how it goes through OnConnect.
        /// </summary>
		public static void OpenFile(string filePath)
		{
            // The builder quotes the path if it contains separators such as ';', so the connection
            // string stays valid.
            System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
            builder["Data Source"] = filePath;
            Cymevio.Framework.Data.ConnectionData connectionData = new Cymevio.Framework.Data.ConnectionData();
            connectionData.DatabaseFile = filePath;
            connectionData.ConnectionString = builder.ConnectionString;
            // Connection data and provider are stored before ConnectToHost, so code that calls
            // GetProvider or GetConnectionData during the connection sees them; the provider is
            // always the Xml type.
            SetConnectionData(connectionData);
            SetProvider(new Cymevio.Database.Provider.DatabaseProvider(Cymevio.Database.Provider.ProviderType.Xml));
            // Needs the main window to exist, because GetMainService returns null before that.
            GetMainService<Cymevio.FileMaster.Main.ApplicationManager>().ConnectToHost(connectionData, dbprovider);
		}

		public static void CloseProject()
		{
            GetMainService<Cymevio.FileMaster.Main.ApplicationManager>().Disconnect();
            GetMainService<Cymevio.FileMaster.Main.Controls.WorkbenchManager>().CloseItemsOnDisConnect();
            // Cleared last; afterwards GetProvider returns null, which CriticalErrorDialog treats
            // as no open project.
            SetProvider(null);
            SetConnectionData(null);
		}

        /// <summary>
        /// Get DatabaseProvider
        /// </summary>
        public static Cymevio.Database.Provider.DatabaseProvider GetProvider()
        {
            return dbprovider;
        }

        public static void SetProvider(Cymevio.Database.Provider.DatabaseProvider provider)
        {
            dbprovider = provider;
        }

        public static Cymevio.Framework.Data.ConnectionData GetConnectionData()
        {
            return m_ConnectionData;
        }

        public static void SetConnectionData(Cymevio.Framework.Data.ConnectionData connectionData)
        {
            m_ConnectionData = connectionData;
        }

		public static T GetMainService<T>() where T : class
		{			
			// Returns null until Main has created the main window.
			if (m_MainForm != null)
				return m_MainForm.GetService<T>();
			else
				return null;
		}

        /// <summary>
        /// Get Main Form
        /// </summary>
        public static System.Windows.Forms.Form GetMainForm()
        {
            return m_MainForm;
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            CriticalErrorDialog(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; in that case a generic one carrying the
            // localized error text is reported instead.
            if (e.ExceptionObject != null && e.ExceptionObject is Exception)
            {
                CriticalErrorDialog((Exception)e.ExceptionObject);
            }
            else
            {
                CriticalErrorDialog(new Exception(Cymevio.FileMaster.Main.Localized.Error));
            }
        }

        private static void CriticalErrorDialog(System.Exception ex)
        {
            string providerInfo = "";
            // Stays empty when no provider is set, for example before a file is opened or after
            // CloseProject.
            if (GetProvider() != null)
                providerInfo = GetProvider().ProviderType.ToString() + " " +
                    GetProvider().GetHostInformation();

            // Falls back to the Application values if the error occurs before the main window
            // exists.
            string appVersion = m_MainForm != null
                ? m_MainForm.ProductName + "  " + m_MainForm.ProductVersion
                : Application.ProductName + "  " + Application.ProductVersion;

			Cymevio.DatabaseMaster.Main.Dialogs.UnhandledExceptionDialog exceptionDialog = new Cymevio.DatabaseMaster.Main.Dialogs.UnhandledExceptionDialog(Cymevio.FileMaster.Main.Localized.Error, ex, appVersion, providerInfo);
            exceptionDialog.OnSendExceptionClick += new Cymevio.DatabaseMaster.Main.Dialogs.UnhandledExceptionDialog.SendExceptionClickHandler(exceptionDialog_OnSendExceptionClick);
            // Yes ends the program; any other answer lets it continue after the error.
            if (exceptionDialog.ShowDialog() == DialogResult.Yes)
                Application.Exit();
        }

        private static void exceptionDialog_OnSendExceptionClick(object sender,
            Cymevio.DatabaseMaster.Main.Dialogs.UnhandledExceptionDialog.SendExceptionClickEventArgs e)
        {
            try
            {
                // The report carries the machine name and user name along with the exception
                // message.
                string strMessage = "Machine:" + System.Environment.MachineName +
                    "\nAppVer:" + Cymevio.FileMaster.Main.LicenseManager.LicenseInfo +
                    "\nUser:" + System.Environment.UserName +
                    "\nMessage:"+e.ExceptionMsg;

                Cymevio.Common.Web.HttpPostSubmitter httpSubmitter = new Cymevio.Common.Web.HttpPostSubmitter();
                // The target address comes from the ErrorReportUrl key in the application
                // configuration file.
                httpSubmitter.Url = System.Configuration.ConfigurationManager.AppSettings["ErrorReportUrl"];
                httpSubmitter.PostItems.Add("subject", e.ExceptionTitle);
                httpSubmitter.PostItems.Add("body", strMessage);
                httpSubmitter.Type = Cymevio.Common.Web.HttpPostSubmitter.PostTypeEnum.Post;
                // Any exception while posting is ignored, so a failed report never opens another
                // error dialog.
                httpSubmitter.Post();
            }
            catch
            {                
            }

            // The program exits here only when the dialog asked for a restart.
            if (e.RestartApp)
                Application.Exit();
        }

        public static void SetViewMode(string viewMode)
        {
            // Unknown values and null fall through to default: "SmallIcon", for example, gives
            // Details.
            switch (viewMode)
            {
                case "Details":
                    AppHost.ListViewMode = System.Windows.Forms.View.Details;
                    break;

                case "LargeIcon":
                    AppHost.ListViewMode = System.Windows.Forms.View.LargeIcon;
                    break;

                case "List":
                    AppHost.ListViewMode = System.Windows.Forms.View.List;
                    break;

                default:
                    AppHost.ListViewMode = System.Windows.Forms.View.Details;
                    break;
            }
        }
	}
}
