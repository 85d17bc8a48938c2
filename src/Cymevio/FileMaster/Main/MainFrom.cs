/*
 * Builds the main window: a menu strip, a status strip, and the mainBar tab strip filling the
 * space between them. The constructor creates an ApplicationManager and a WorkbenchManager and
 * links them to each other and to this window, so both exist before any menu command can run. Most
 * menu handlers just forward to one of the two managers and pass this window as the owner. Opening
 * a file goes through appManager.OpenProjectSelector, and its progress comes back through the
 * OnConnect event. That event drives the status bar and, on Finished, gives the provider to the
 * WorkbenchManager and opens the table list as a data view tab. GetService lets other code reach
 * either manager by type, and closing the window first asks the WorkbenchManager to close every
 * tab, which can cancel the close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Cymevio.Database.Provider;
using Cymevio.Database.Query.Editor;
using Cymevio.Database.Shared.Win.DataView;
using Cymevio.Database.Shared.Win.Editor;
using Cymevio.FileMaster.Launcher;
using Cymevio.FileMaster.Main.Controls;
using Cymevio.FileMaster.Main.UI.Settings;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;
using Notepad;

namespace Cymevio.FileMaster.Main
{
	/// <summary>
	/// The main window: the menu, the tab bar of the open documents and the status bar. It owns
	/// the ApplicationManager and the WorkbenchManager and joins them.
	/// </summary>
	public class MainFrom : System.Windows.Forms.Form, IFrameworkServiceProvider
	{
		public static eDotNetBarStyle AppGuiStyle = eDotNetBarStyle.Office2007;
		public static eTabStripStyle TabStripStyle = eTabStripStyle.Office2007Document;

		/// <summary>
		/// Both are created once in the constructor and never replaced, so every handler below can
		/// use them without a null check.
		/// </summary>
		private ApplicationManager appManager;
		private WorkbenchManager editorManager;

		#region Designer Variables
		private DevComponents.DotNetBar.Bar mainBar;
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripProgressBar statusProgress;
		private System.Windows.Forms.ToolStripMenuItem fileMenu;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newQueryMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openScriptMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeTabMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeAllDataViewsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editMenu;
		private System.Windows.Forms.ToolStripMenuItem findMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenu;
		private System.Windows.Forms.ToolStripMenuItem sqlExportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem packageExportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dataExportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importDataMenuItem;
		private System.Windows.Forms.ToolStripMenuItem csvImportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem packageImportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xmlImportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xmlDBConverterMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenu;
		private System.Windows.Forms.ToolStripMenuItem contentsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem activationMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateCheckMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
		#endregion

		public MainFrom()
		{
			// Must come first: mainBar is created here, and the lines below hand it to the
			// WorkbenchManager and subscribe to its DockTabClosing event.
			InitializeComponent();
			this.Text = Application.ProductName;

			// The WorkbenchManager is created first because the ApplicationManager is given a
			// reference to it on the next lines.
			editorManager = new WorkbenchManager();
			appManager = new ApplicationManager();
			appManager.mainFrame = this;
			appManager.editorManager = editorManager;
			appManager.OnConnect += new ApplicationManager.ConnectionEventHandler(appManager_OnConnect);

			editorManager.AppManager = appManager;
			editorManager.mainBar = mainBar;
			editorManager.MainForm = this;
			// Through this window's GetService, the workbench can look up the ApplicationManager
			// (or itself) by type.
			editorManager.serviceProvider = this;
			editorManager.MessageService = appManager;
			// Routes every tab close on mainBar through the workbench, so it sees the tab before
			// it goes and can set Cancel to keep it.
			mainBar.DockTabClosing += new DockTabClosingEventHandler(editorManager.OnDockTabClosing);
		}

		/// <summary>
		/// The window's ApplicationManager or WorkbenchManager; null for any other type.
		/// </summary>
		public T GetService<T>() where T : class
		{
			// The ApplicationManager is tested first, so a type that both managers match returns
			// the ApplicationManager. A type that neither matches gives null, because "as" fails
			// on editorManager too.
			if (appManager is T)
				return appManager as T;
			return editorManager as T;
		}

		/// <summary>
		/// Selects the next match after the selection in the active tab's text, ignoring case, and
		/// says so when there is none.
		/// </summary>
		public void SearchActiveDocument(string text)
		{
			DockContainerItem item = mainBar.SelectedDockContainerItem;
			TextBoxBase box = null;
			// Only the first child control of the selected tab is searched, and only when it is a
			// TextBox or a RichTextBox (a TextBoxBase). For any other tab, box stays null.
			if (item != null && item.Control != null && item.Control.Controls.Count > 0)
				box = item.Control.Controls[0] as TextBoxBase;

			int index = -1;
			if (box != null)
				index = box.Text.IndexOf(text, box.SelectionStart + box.SelectionLength, StringComparison.CurrentCultureIgnoreCase);
			// A negative index covers both cases: no searchable box, and no match after the
			// selection.
			if (index < 0)
			{
				appManager.ShowInfoDialog("\"" + text + "\" was not found.");
				return;
			}
			box.Select(index, text.Length);
			box.ScrollToCaret();
		}

		private void appManager_OnConnect(int step, ApplicationManager.ConnectionStatus status, string msg, Exception exp)
		{
			// step goes straight into the progress bar's Value, so it must lie between the bar's
			// Minimum and Maximum (0 to 100 by default), or the setter throws
			// ArgumentOutOfRangeException.
			statusProgress.Value = step;
			statusLabel.Text = msg;
			// msg is shown for every step; an Error or Finished status then overwrites it with a
			// fixed text.
			if (status == ApplicationManager.ConnectionStatus.Error)
			{
				statusLabel.Text = Localized.ConnectionFailed;
				appManager.ShowErrorDialog(this, Localized.FileOpenFailed, exp);
			}
			else if (status == ApplicationManager.ConnectionStatus.Finished)
			{
				// On success, the provider is handed to the workbench, and its table list opens as
				// the first data view tab. That tab shows the list's row count and uses
				// SqlPagingCount from the settings (100 unless changed) as the page size. Only
				// then is the file recorded among the recent files, so a failed open is never
				// added.
				DatabaseProvider provider = AppHost.GetProvider();
				statusLabel.Text = Localized.Connected;
				editorManager.OnConnection(provider);
				editorManager.AddDataViewEditor(provider.Tables, null, null, Localized.Tables, provider.Tables.Rows.Count, false,
					Names.Tables, false, AppHost.Config.GeneralSettings.SqlPagingCount, false, DataViewType.AdvancedDataView);
				AppHost.Config.NoteRecentFiles(AppHost.GetConnectionData().DatabaseFile);
			}
		}

		/// <summary>
		/// Subscribed in InitializeComponent, so it runs for every close of the window, including
		/// the title-bar close button.
		/// </summary>
		private void MainFrom_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A cancelled save prompt keeps the window open.
			if (editorManager.CloseAllItemsOnAppClosing())
				e.Cancel = true;
		}

		#region Menu Handlers
		private void openMenuItem_Click(object sender, EventArgs e)
		{
			// This only picks the file; the open and the connection happen in OpenProjectSelector,
			// and their progress arrives in appManager_OnConnect.
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "XML data files (*.xml)|*.xml|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					appManager.OpenProjectSelector(this, dialog.FileName);
			}
		}

		private void closeMenuItem_Click(object sender, EventArgs e)
		{
			// After the project closes, the status bar goes back to its idle look: an empty label
			// and a progress bar at 0.
			AppHost.CloseProject();
			statusLabel.Text = "";
			statusProgress.Value = 0;
		}

		private void newQueryMenuItem_Click(object sender, EventArgs e)
		{
			editorManager.AddQueryEditor(this, typeof(SqlQueryControl), "Query.sql", Names.SqlEditor, "", "", Images.sql_script_new16);
		}

		private void openScriptMenuItem_Click(object sender, EventArgs e)
		{
			// The same string serves as both the label in parentheses and the pattern after the
			// bar, because OpenFileDialog.Filter takes "label|pattern" pairs with patterns
			// separated by semicolons.
			string suffixes = "*" + EditorNames.CsharpScriptExtension + ";*" + EditorNames.CsharpSynatexEditor + ";*" +
				EditorNames.VBScript + ";*" + EditorNames.FSharpScript + ";*" + EditorNames.TxtExtension;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Scripts (" + suffixes + ")|" + suffixes;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Only the file's name, without its folder, is passed twice to CreateEditor,
					// along with the full path.
					string name = Path.GetFileName(dialog.FileName);
					editorManager.CreateEditor(this, name, dialog.FileName, name, null);
				}
			}
		}

		private void closeTabMenuItem_Click(object sender, EventArgs e)
		{
			editorManager.closeBarItem();
		}

		private void closeAllDataViewsMenuItem_Click(object sender, EventArgs e)
		{
			editorManager.closeAllBarItems();
		}

		private void exitMenuItem_Click(object sender, EventArgs e)
		{
			appManager.AppExit();
		}

		private void findMenuItem_Click(object sender, EventArgs e)
		{
			// Each click opens a new, non-modal search window owned by this form.
			new BalloonSearch().Show(this);
		}

		/// <summary>
		/// Each of these forwards to the ApplicationManager, passing this window as the owner
		/// wherever the manager's method takes one.
		/// </summary>
		private void sqlExportMenuItem_Click(object sender, EventArgs e) { appManager.SqlExport(this); }
		private void packageExportMenuItem_Click(object sender, EventArgs e) { appManager.PacketExport(this); }
		private void dataExportMenuItem_Click(object sender, EventArgs e) { appManager.DataExport(this); }
		private void importDataMenuItem_Click(object sender, EventArgs e) { appManager.ImportData(this); }
		private void csvImportMenuItem_Click(object sender, EventArgs e) { appManager.CsvImport(this); }
		private void packageImportMenuItem_Click(object sender, EventArgs e) { appManager.PacketImport(this); }
		private void xmlImportMenuItem_Click(object sender, EventArgs e) { appManager.XmlImport(this); }
		private void xmlDBConverterMenuItem_Click(object sender, EventArgs e) { appManager.XmlToXmlDBConverter(); }
		private void contentsMenuItem_Click(object sender, EventArgs e) { appManager.HelpContent(); }
		private void activationMenuItem_Click(object sender, EventArgs e) { appManager.Activation(); }
		private void updateCheckMenuItem_Click(object sender, EventArgs e) { appManager.UpdateCheck(); }
		private void aboutMenuItem_Click(object sender, EventArgs e) { appManager.ShowAboutDialog(this); }

		/// <summary>
		/// The settings editors work on AppHost.Config directly, which is saved on exit.
		/// </summary>
		private void optionsMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog is built in code on every click and disposed when ShowDialog returns.
			// Because the editors change the live settings objects, there is no cancel path, and
			// the Close button only ends the dialog.
			using (Form dialog = new Form())
			{
				TabControl pages = new TabControl();
				pages.Dock = DockStyle.Fill;
				pages.TabPages.Add("General");
				// Pages are reached by index, so indexes 0 and 1 depend on the order of the Add
				// calls above them.
				pages.TabPages[0].Controls.Add(new GeneralSettingsEditor(AppHost.Config.GeneralSettings));
				pages.TabPages.Add("Editor");
				pages.TabPages[1].Controls.Add(new SqlSettingsEditor(AppHost.Config.EditorSettings));
				Button closeButton = new Button();
				closeButton.Text = "Close";
				closeButton.DialogResult = DialogResult.OK;
				closeButton.Dock = DockStyle.Bottom;
				dialog.Text = "Options";
				dialog.ClientSize = new Size(480, 420);
				dialog.StartPosition = FormStartPosition.CenterParent;
				// Windows Forms docks the control added last first, so closeButton takes its strip
				// at the bottom and the pages fill the rest.
				dialog.Controls.Add(pages);
				dialog.Controls.Add(closeButton);
				// Pressing Enter anywhere in the dialog clicks Close.
				dialog.AcceptButton = closeButton;
				dialog.ShowDialog(this);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// A null click handler is used for the top-level menus, which only open their drop-downs.
		/// </summary>
		private ToolStripMenuItem CreateMenuItem(string name, string text, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Name = name;
			if (click != null)
				item.Click += click;
			return item;
		}

		/// <summary>
		/// The order of Controls.Add matters: the menu and the status strip are added after
		/// mainBar, so they dock first and the Fill-docked tab strip takes only the space left
		/// between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainBar = new DevComponents.DotNetBar.Bar();
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.fileMenu = CreateMenuItem("fileMenu", "&File", null);
			this.openMenuItem = CreateMenuItem("openMenuItem", "&Open...", this.openMenuItem_Click);
			this.closeMenuItem = CreateMenuItem("closeMenuItem", "&Close", this.closeMenuItem_Click);
			this.newQueryMenuItem = CreateMenuItem("newQueryMenuItem", "&New Query", this.newQueryMenuItem_Click);
			this.openScriptMenuItem = CreateMenuItem("openScriptMenuItem", "Open &Script...", this.openScriptMenuItem_Click);
			this.closeTabMenuItem = CreateMenuItem("closeTabMenuItem", "Close &Tab", this.closeTabMenuItem_Click);
			this.closeAllDataViewsMenuItem = CreateMenuItem("closeAllDataViewsMenuItem", "Close All Data &Views", this.closeAllDataViewsMenuItem_Click);
			this.exitMenuItem = CreateMenuItem("exitMenuItem", "E&xit", this.exitMenuItem_Click);
			this.editMenu = CreateMenuItem("editMenu", "&Edit", null);
			this.findMenuItem = CreateMenuItem("findMenuItem", "&Find...", this.findMenuItem_Click);
			this.toolsMenu = CreateMenuItem("toolsMenu", "&Tools", null);
			this.sqlExportMenuItem = CreateMenuItem("sqlExportMenuItem", "SQL Export...", this.sqlExportMenuItem_Click);
			this.packageExportMenuItem = CreateMenuItem("packageExportMenuItem", "Package Export...", this.packageExportMenuItem_Click);
			this.dataExportMenuItem = CreateMenuItem("dataExportMenuItem", "Data Export...", this.dataExportMenuItem_Click);
			this.importDataMenuItem = CreateMenuItem("importDataMenuItem", "Import Data...", this.importDataMenuItem_Click);
			this.csvImportMenuItem = CreateMenuItem("csvImportMenuItem", "CSV Import...", this.csvImportMenuItem_Click);
			this.packageImportMenuItem = CreateMenuItem("packageImportMenuItem", "Package Import...", this.packageImportMenuItem_Click);
			this.xmlImportMenuItem = CreateMenuItem("xmlImportMenuItem", "XML Import...", this.xmlImportMenuItem_Click);
			this.xmlDBConverterMenuItem = CreateMenuItem("xmlDBConverterMenuItem", "XML to XmlDB...", this.xmlDBConverterMenuItem_Click);
			this.optionsMenuItem = CreateMenuItem("optionsMenuItem", "&Options...", this.optionsMenuItem_Click);
			this.helpMenu = CreateMenuItem("helpMenu", "&Help", null);
			this.contentsMenuItem = CreateMenuItem("contentsMenuItem", "&Contents", this.contentsMenuItem_Click);
			this.activationMenuItem = CreateMenuItem("activationMenuItem", "&Activation...", this.activationMenuItem_Click);
			this.updateCheckMenuItem = CreateMenuItem("updateCheckMenuItem", "Check for &Updates...", this.updateCheckMenuItem_Click);
			this.aboutMenuItem = CreateMenuItem("aboutMenuItem", "&About...", this.aboutMenuItem_Click);
			this.mainMenu.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openMenuItem, this.closeMenuItem, new System.Windows.Forms.ToolStripSeparator(),
			this.newQueryMenuItem, this.openScriptMenuItem, this.closeTabMenuItem, this.closeAllDataViewsMenuItem,
			new System.Windows.Forms.ToolStripSeparator(), this.exitMenuItem});
			this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.findMenuItem});
			this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sqlExportMenuItem, this.packageExportMenuItem, this.dataExportMenuItem,
			new System.Windows.Forms.ToolStripSeparator(), this.importDataMenuItem, this.csvImportMenuItem,
			this.packageImportMenuItem, this.xmlImportMenuItem, this.xmlDBConverterMenuItem,
			new System.Windows.Forms.ToolStripSeparator(), this.optionsMenuItem});
			this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contentsMenuItem, this.activationMenuItem, this.updateCheckMenuItem,
			new System.Windows.Forms.ToolStripSeparator(), this.aboutMenuItem});
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileMenu, this.editMenu, this.toolsMenu, this.helpMenu});
			this.mainMenu.Name = "mainMenu";
			// 
			// mainBar
			// 
			this.mainBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainBar.Name = "mainBar";
			// 
			// statusStrip
			// 
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Spring = true;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.statusProgress.Name = "statusProgress";
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel, this.statusProgress});
			this.statusStrip.Name = "statusStrip";
			// 
			// MainFrom
			// 
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.mainBar);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.mainMenu);
			this.MainMenuStrip = this.mainMenu;
			this.Name = "MainFrom";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrom_FormClosing);
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
