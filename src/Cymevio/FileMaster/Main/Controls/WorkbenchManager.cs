/*
 * Opens editors and data views as tabs (DockContainerItem) on the shared DotNetBar Bar in mainBar,
 * and closes them with save prompts. mainBar, serviceProvider, AppManager, MainForm and iapp are
 * public fields that must be set before the add or close methods run. Opening by file name runs
 * GetEditorType, which leaves an icon in editorIcon, and then AddQueryEditor. AddControl and
 * AddDataViewEditor record their tabs in docs, and most close methods work from that list.
 * AddQueryEditor does not add to docs, so those methods do not reach its tabs;
 * CloseAllItemsOnAppClosing walks mainBar.Items instead.
 */
namespace Cymevio.FileMaster.Main.Controls {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using Cymevio.FileMaster.Launcher;

    using DevComponents.DotNetBar;

    using Cymevio.Common.Framework.Controls;
    using Cymevio.Common.Framework.Settings;
    using Cymevio.Common.Gui;
    using Cymevio.Common.IO;
    using Cymevio.Database.Provider;
    using Cymevio.Database.Provider.Data;
    using Cymevio.Database.Query;
    using Cymevio.Database.Query.Editor;
    using Cymevio.Database.Shared.Win.DataView;
    using Cymevio.Database.Shared.Win.Editor;
    using Cymevio.FileMaster.Main.Logic;
    using Cymevio.Framework.Query;
    using Cymevio.Framework.Services;
    using Cymevio.Scripting.Editor;
    using Cymevio.Scripting.Editor.code;

    using eStyle = DevComponents.DotNetBar.eDotNetBarStyle;

    public class WorkbenchManager : IWorkbenchService, IEditorService {
        /// <summary>
        /// Used for snippet paths and error dialogs; the editor-creating methods fetch
        /// ApplicationManager through AppHost.GetMainService instead.
        /// </summary>
        public ApplicationManager AppManager;
        public IApplicationService iapp;
        public IFrameworkServiceProvider serviceProvider;
        public Bar mainBar;
        /// <summary>
        /// Number appended to untitled documents; AddQueryEditor raises it by one each time it gets
        /// an empty filePath, so the first untitled tab gets 1.
        /// </summary>
        public int documentCounter = 1;
        public IDataService DataService;
        public Form MainForm;
        public IMessageService messageService;
        /// <summary>
        /// Shared state between GetEditorType, which sets it, and CreateEditor(parentForm,
        /// fileName, ...), which reads it right after; a call whose suffix matches nothing leaves
        /// the previous icon in place.
        /// </summary>
        private Image editorIcon;

        public WorkbenchManager() {
        }

        /// <summary>
        /// Tabs added by AddControl and AddDataViewEditor; the close-all methods iterate it and
        /// then clear or rebuild it.
        /// </summary>
        private List<DockContainerItem> docs = new List<DockContainerItem>();

        public IMessageService MessageService {
            get { return messageService; }
            set { messageService = value; }
        }

        #region IEditorServiceAddorRemove implement

        /// <summary>
        /// Matches by file-name suffix, ignoring case, and checks in this order, so the first
        /// matching suffix wins. It also stores the tab icon in editorIcon as a side effect. Returns
        /// null when nothing matches.
        /// </summary>
        public Type GetEditorType(string fileName) {
            if (fileName.EndsWith(EditorNames.CsharpScript, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.CSharp_16x16;
                return typeof(Cymevio.Database.Scripting.Editor.CSharp.CsharpEditor);
            }
            if (fileName.EndsWith(EditorNames.CsharpScriptExtension, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.CSharp_16x16;
                return typeof(CSharpCompilerControl);
            }
            if (fileName.EndsWith(EditorNames.CsharpSynatexEditor, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.CSharp_16x16;
                return typeof(Cymevio.Database.Scripting.Editor.CSharp.CsharpEditor);
            }

            if (fileName.EndsWith(EditorNames.VBScript, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.VBCode_16x16;
                return typeof(Cymevio.Database.Scripting.Editor.VBNet.VBEditor);
            }

            if (fileName.EndsWith(EditorNames.FSharpScript, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.FSharp_16x16;
                return typeof(Cymevio.Database.Scripting.Editor.FSharp.FSharpEditor);
            }

            if (fileName.EndsWith(EditorNames.TxtExtension, StringComparison.OrdinalIgnoreCase)) {
                editorIcon = Images.sql_script_new16;
                return typeof(Cymevio.Database.Scripting.Editor.Plain.TxtEditor);
            }
            return null;
        }

        public BaseWorkControl CreateEditor(Type type, Form parentForm, object hint) {
            // type must derive from BaseWorkControl; otherwise the as-cast yields null and the
            // InitEditor call throws.
            var baseEditor = Activator.CreateInstance(type) as BaseWorkControl;
            baseEditor.InitEditor(AppHost.GetMainService<ApplicationManager>(), parentForm, serviceProvider, hint);
            return baseEditor;
        }

        /// <summary>
        /// Forwards to the full overload with a null hint.
        /// </summary>
        [Obsolete]
        public Control CreateEditor(Type type, Form parentForm, Image img, string name, string title, bool canAddMore) {
            return CreateEditor(type, parentForm, img, name, title, canAddMore, null);
        }

        /// <summary>
        /// Reads editorIcon right after GetEditorType, so the icon matches the chosen editor. If no
        /// suffix matched, no editor is opened and null is returned. A missing script file gives an
        /// empty editor. The title argument is not passed on; fileName is used as the title instead.
        /// </summary>
        public Control CreateEditor(Form parentForm, string fileName, string scriptPath, string title,object hint) {
            Type controlType = GetEditorType(fileName);
            if (controlType == null) return null;
            var content = string.Empty;
            if (File.Exists(scriptPath)) content = File.ReadAllText(scriptPath);
            // queryType is passed as "", so the new tab's Name is empty and the Name checks in
            // OnConnection and SaveQueryDocument do not match it.
            return AddQueryEditor(parentForm, controlType, fileName, "", scriptPath, content, editorIcon);
        }

        /// <summary>
        /// Creates the control through the Type-based CreateEditor, then adds it as a tab through
        /// AddControl, so this tab is tracked in docs.
        /// </summary>
        public Control CreateEditor(Type type, Form parentForm, Image img, string name, string title, bool canAddMore,
            object hint) {
            var baseEditor = CreateEditor(type, parentForm, hint);
            AddControl(baseEditor, parentForm, img, name, title, canAddMore);
            return baseEditor;
        }

        public void AddControl(BaseWorkControl baseEditor, Form parentForm, Image img, string name, string title,
            bool canAddMore) {
            // The first argument becomes the tab's Name, which OnConnection and SaveQueryDocument
            // compare against editor names; the second is the visible text.
            var item = new DevComponents.DotNetBar.DockContainerItem(name, title);
            item.AccessibleRole = AccessibleRole.Document;
            item.Image = img;
            item.Control = baseEditor;
            // Back-reference so the editor can reach its own tab.
            baseEditor.docItem = item;
            mainBar.Items.Add(item);
            docs.Add(item);
            // A hidden bar is shown again when a tab is added; the new tab is then selected and
            // the layout recalculated so it appears at once.
            if (!mainBar.Visible) mainBar.Visible = true;
            mainBar.SelectedDockContainerItem = item;
            mainBar.RecalcLayout();
        }

        #endregion IEditorServiceAddorRemove implement

        #region Add DataViewEditor

        public Control AddQueryEditor(Form parent, Type editorType, string title, string queryType, string filePath,
            string content, Image img) {
            var itemTitle = string.Empty;
            // filePath must not be null. With a path, the file name plus "*" is used, e.g.
            // "C:\q\a.sql" gives "a.sql*". Without one, the counter goes before the extension:
            // title "Query.sql" with documentCounter 3 gives "Query3.sql", and the counter becomes
            // 4.
            if (filePath.Length > 0) itemTitle = Path.GetFileName(filePath) + "*";
            else {
                itemTitle = Path.GetFileNameWithoutExtension(title) + documentCounter + Path.GetExtension(title);
                documentCounter++;
            }
            // A direct cast, so an editorType that is not a BaseWorkControl throws
            // InvalidCastException here.
            var baseEditor = (BaseWorkControl)Activator.CreateInstance(editorType);
            // queryType becomes the tab's Name.
            var item = new DockContainerItem(queryType, itemTitle);
            item.Image = img;
            item.AccessibleRole = AccessibleRole.Document;
            // The editor gets this manager and its own tab, so it can call back into the
            // workbench.
            baseEditor.Init(parent, AppHost.GetMainService<ApplicationManager>(), this, item, serviceProvider, filePath, content);
            baseEditor.Dock = DockStyle.Fill;
            baseEditor.BorderStyle = BorderStyle.None;
            item.Control = baseEditor;
            // Not added to docs.
            mainBar.Items.Add(item);

            //add callback to set focus when they get selected.
            if (baseEditor is IQueryEditor) {
                // BeginInvoke moves focus to the editor's first child after the Enter event has
                // finished rather than inside it; the editor must have at least one child control.
                baseEditor.Enter += (e, a) => ((UserControl)e).BeginInvoke((Action<UserControl>)
                    (e2 => ((UserControl)e2).Controls[0].Focus()), e);
            }

            if (!mainBar.Visible) mainBar.Visible = true;
            mainBar.SelectedDockContainerItem = item;
            mainBar.RecalcLayout();
            return baseEditor;
        }

        public void AddDataViewEditor(object data, DbBaseData dbdata, List<DbBaseData> items, string msg, int total,
            bool value, string name, bool dataEdit, int pagingCount, bool supportsPaging, DataViewType viewType) {
            // Tabs are keyed by name and reused: a second call with the same name only updates the
            // text, e.g. name "Orders" shows as "Db (Orders)".
            var itemName = FormatDataViewTitle(name);
            DockContainerItem item;
            if (!mainBar.Items.Contains(name)) {
                item = new DockContainerItem(EditorNames.DataView, itemName);
                item.Name = name;
                item.AccessibleRole = AccessibleRole.Document;
                mainBar.Items.Add(item);
                docs.Add(item);
                if (!mainBar.Visible) mainBar.Visible = true;
            }
            else {
                item = mainBar.Items[name] as DockContainerItem;
                item.Text = itemName;
            }
            // Any previous view in a reused tab is disposed before the new one is built, so each
            // call replaces its content.
            if (item.Control != null) {
                item.Control.Dispose();
                item.Control = null;
            }
            // AdvancedDataView builds a DefaultDataView, SuperDataView builds an AdvancedDataView,
            // and any other value falls through to the tree view.
            if (viewType == DataViewType.AdvancedDataView) {
                //get the table.
                DataTable table = null;
                Guid queryId = Guid.Empty;
                // data may be a DataSelectResult, which carries a query Id and a table, or a plain
                // DataTable; for any other object the table stays null and the Id stays
                // Guid.Empty.
                if (data is DataSelectResult) {
                    var r = (DataSelectResult)data;
                    queryId = r.Id;
                    table = r.Data;
                }
                else if (data is DataTable) table = (DataTable)data;
               var pagingLimit = AppHost.Config.GeneralSettings.SqlPagingCount;
                var ctrl = new DefaultDataView(iapp, AppHost.GetMainService<ApplicationManager>(), item, serviceProvider, supportsPaging,
                     pagingLimit,dbdata, items);
                ctrl.DataAdapterId = queryId;
                ctrl.PopulateData(table, msg, dataEdit, 1, pagingCount);
                item.Control = ctrl;
            }
            else if (viewType == DataViewType.SuperDataView) {
                DataTable table = null;
                Guid queryId = Guid.Empty;
                if (data is DataSelectResult) {
                    var r = (DataSelectResult)data;
                    queryId = r.Id;
                    table = r.Data;
                }
                else if (data is DataTable) table = (DataTable)data;
                // Dock width and page size both come from the general settings.
                var dockWidth = AppHost.Config.GeneralSettings.SuperDataViewDockWidth;
                var pagingLimit = AppHost.Config.GeneralSettings.SqlPagingCount;
                var ctrl = new AdvancedDataView(iapp, AppHost.GetMainService<ApplicationManager>(), item,serviceProvider, AppHost.UserSettings.VisSettings,
                    pagingLimit, MainFrom.AppGuiStyle, supportsPaging, dockWidth,dbdata, items);
                ctrl.DataAdapterId = queryId;
                ctrl.PopulateData(table, msg, dataEdit, 1, pagingCount);
                item.Control = ctrl;
            }
            else {
                DataTable table = null;
                // tree view
                if (data is DataSelectResult) table = ((DataSelectResult)data).Data;
                else if (data is DataTable) table = (DataTable)data;
                // This branch passes name where the others pass msg, so msg is not shown in the
                // tree view.
                var ctrl = new TreeAdvancedDataView(AppHost.GetMainService<ApplicationManager>(),serviceProvider, supportsPaging, AppHost.Config.GeneralSettings);
                ctrl.PopulateData(table, name, dataEdit, 1, pagingCount);
                item.Control = ctrl;
            }
            // Every branch ends by selecting the tab and recalculating the layout.
            mainBar.SelectedDockContainerItem = item;
            mainBar.RecalcLayout();
        }

        #endregion Add DataViewEditor

        #region IEditWorkbenchService Members

        public string FormatDataViewTitle(string name) {
            return "Db (" + name + ")";
        }

        public void ChangeTitle(string title) {
        }


        public Form ParentFrame {
            get { return MainForm; }
        }

        public string AppPath {
            get { return ApplicationManager.AppPath; }
        }

        public eStyle AppGuiStyle {
            get { return MainFrom.AppGuiStyle; }
        }

        public DevComponents.DotNetBar.eTabStripStyle TabStripStyle {
            get { return MainFrom.TabStripStyle; }
        }

        public EditorSettings EditorSettings {
            get { return AppHost.Config.EditorSettings; }
        }

        /// <summary>
        /// qtype is not used; the directory is created if missing, so callers always get a path
        /// that exists.
        /// </summary>
        public string GetSnippetPath(QueryType qtype, string name) {
            string filePath = AppManager.GetSnippetPath(name);
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);
            return filePath;
        }

        #endregion IEditWorkbenchService Members

        #region Saving Document Methods

        /// <summary>
        /// A true result from SaveQueryDocument aborts the close; otherwise the control and the
        /// item are disposed and the tab is removed. The item is not taken out of docs here.
        /// </summary>
        internal void OnDockTabClosing(object sender, DockTabClosingEventArgs e) {
            e.Cancel = SaveQueryDocument(e.DockContainerItem, e.DockContainerItem.Name);
            if (!e.Cancel) {
                if (e.DockContainerItem.Control != null) {
                    e.DockContainerItem.Control.Dispose();
                    e.DockContainerItem.Control = null;
                }
                e.DockContainerItem.Dispose();
                e.RemoveDockTab = true;
            }
        }

        /// <summary>
        /// Returns true only when the close should be aborted. Unchanged documents and "No" both
        /// return false. When the editor has no file yet, the save path comes from a dialog chosen
        /// by the query control's type or by editorName; if that picks nothing, the result counts
        /// as a cancel.
        /// </summary>
        public bool SaveQueryDocument(DockContainerItem item, string editorName) {
            // The as-casts leave null for other control types; ContentChanged is read from the
            // first non-null one, checked SQL, then JSON, then LINQ.
            SqlQueryControl squery = item.Control as SqlQueryControl;
            JsonQueryControl jsquery = item.Control as JsonQueryControl;
            BaseLinqQueryControl linqQuery = item.Control as BaseLinqQueryControl;
            var changed = false;

            if (squery != null) changed = squery.ContentChanged;
            else if (jsquery != null) changed = jsquery.ContentChanged;
            else if (linqQuery != null) changed = linqQuery.ContentChanged;

            if (!changed) return false;

            var result = MessageBox.Show(item.Text + "\n File has been modified. Save it?", "Database Explorer",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                var filePath = string.Empty;
                // An existing CurrentFile is reused only for SQL and JSON controls; every other
                // case goes to a save dialog.
                if ((squery != null) && squery.CurrentFile.Length > 0) {
                    filePath = squery.CurrentFile;
                }
                else if (jsquery != null && jsquery.CurrentFile.Length > 0) {
                    filePath = jsquery.CurrentFile;
                }
                else {
                    // SQL and JSON dialogs are chosen by control type, the rest by editorName; an
                    // editorName matching none of these leaves filePath empty, which then aborts
                    // the close.
                    if (squery != null)
                        filePath = GuiUtil.SaveFile("Sql", "SQL files (*.sql)|*.sql");
                    else if (jsquery != null)
                        filePath = GuiUtil.SaveFile("Json", "JSON files (*.json)|*.json");
                    else if (editorName.Equals(EditorNames.Diagram))
                        filePath = GuiUtil.SaveFile("Diagram", "All well-formed XML files (*.xml)|*.xml");
                    else if (editorName.Equals(EditorNames.LinqQueryEditor)) {
                        filePath = GuiUtil.SaveFile("Linq", "All well-formed XML files (*.xml)|*.xml");
                    }
                    else if (editorName.Equals(EditorNames.RulesEditorExtensions)) {
                        filePath = GuiUtil.SaveFile("Rules",
                            "Rules File (*." + EditorNames.RulesEditorExtension + ")|*." +
                            EditorNames.RulesEditorExtension);
                    }
                }

                // Only SQL, JSON and LINQ controls have their QueryText written.
                if (filePath.Length > 0) {
                    if (squery != null) FileUtility.SaveFile(filePath, squery.QueryText);
                    else if (jsquery != null) FileUtility.SaveFile(filePath, jsquery.QueryText);
                    else if (linqQuery != null) FileUtility.SaveFile(filePath, linqQuery.QueryText);
                } else return true;
            }
            else if (result == DialogResult.Cancel) return true;
            // Reached for "No" and after a successful save, so the close goes ahead.
            return false;
        }

        /// <summary>
        /// Each item must be a DockContainerItem, or the cast throws. A tab named as an SQL, JSON
        /// or LINQ editor must hold the matching control, or the as-cast yields null and the
        /// OnConnection call throws.
        /// </summary>
        public void OnConnection(DatabaseProvider provider) {
            foreach (var item in mainBar.Items) {
                if (((DockContainerItem)item).Name == Names.SqlEditor) {
                    var query = ((DockContainerItem)item).Control as SqlQueryControl;
                    query.OnConnection(provider);
                }
                else if (((DockContainerItem)item).Name == Names.JsonEditor) {
                    var jsonQuery = ((DockContainerItem)item).Control as JsonQueryControl;
                    jsonQuery.OnConnection(provider);
                }
                else if (((DockContainerItem)item).Name == Names.LinqEditor) {
                    var linqQuery = ((DockContainerItem)item).Control as BaseLinqQueryControl;
                    linqQuery.OnConnection(provider);
                }
            }
        }

      

        /// <summary>
        /// Closes the selected tab and removes it from docs.
        /// </summary>
        public void closeBarItem() {
            CloseItem(mainBar.SelectedDockContainerItem);
        }

        public void closeAllBarItems() {
            CloseAllItems(null);
        }

        /// <summary>
        /// Closes every tab in docs first, then runs the save prompts over what is left on mainBar;
        /// the prompt result is ignored here.
        /// </summary>
        public void closeAllAppItems() {
            CloseAllItems(null);
            CloseAllItemsOnAppClosing();
        }

        /// <summary>
        /// Closes every tracked tab when the bar's auto-hide state changes.
        /// </summary>
        private void mainBar_AutoHiddenChange(object sender, EventArgs e) {
            CloseAllItems(null);
        }

        public void CloseAllItems() {
            CloseAllItems(null);
        }

        /// <summary>
        /// Closes every tracked tab except the Tables tab, found by comparing Name with
        /// Names.Tables.ToString(). Errors are swallowed per tab so one failed close does not stop
        /// the loop, and docs is then rebuilt to hold only the Tables tab.
        /// </summary>
        public void CloseAllItemsOnDatabaseChange() {
            DockContainerItem tablesItem = null;
            foreach (var item in docs) {
                try {
                    if (item.Name != Names.Tables.ToString()) mainBar.CloseDockTab(item);
                    else tablesItem = item;
                }
                catch (Exception e) {
                }
            }
            docs.Clear();
            if (tablesItem != null) docs.Add(tablesItem);
        }

        /// <summary>
        /// Closes every tracked tab, ignoring errors from single tabs, and empties docs.
        /// </summary>
        public void CloseItemsOnDisConnect() {
            foreach (var item in docs) {
                try {
                    mainBar.CloseDockTab(item);
                }
                catch (Exception e) {
                }
            }
            docs.Clear();
        }

        /// <summary>
        /// itemNotClose stays open, but docs is cleared anyway, so that tab is no longer tracked
        /// afterwards.
        /// </summary>
        public void CloseAllItems(DockContainerItem itemNotClose) {
            foreach (var item in docs) RemoveItem(item, itemNotClose);
            docs.Clear();
        }

        /// <summary>
        /// Returns true when the tab was closed, and false when it is the excluded item or
        /// CloseDockTab threw; CloseAllItems ignores the result.
        /// </summary>
        private bool RemoveItem(DockContainerItem item, DockContainerItem removeItem) {
            try {
                if (removeItem == null) {
                    mainBar.CloseDockTab(item);
                    return true;
                }
                if (item != removeItem) {
                    mainBar.CloseDockTab(item);
                    return true;
                }
            }
            catch (Exception e) {
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any document's save prompt is cancelled or its save fails (the
        /// error is shown), so the caller can stop the app from closing. Tabs after that one are
        /// not asked. This works on a copy of the items, not on docs.
        /// </summary>
        public bool CloseAllItemsOnAppClosing() {
            var items = GetItems();
            foreach (var item in items) {
                try {
                    var result = SaveQueryDocument(item, item.Name);
                    if (result) return result;
                }
                catch (Exception e) {
                    AppManager.ShowErrorDialog(MainForm, e.Message, e);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// If CloseDockTab throws, docs.Remove is skipped and the tab stays tracked.
        /// </summary>
        public void CloseItem(DockContainerItem item) {
            try {
                mainBar.CloseDockTab(item);
                docs.Remove(item);
            }
            catch (Exception e) {
            }
        }

        /// <summary>
        /// Copies mainBar.Items into a new list; each item must be a DockContainerItem, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private List<DockContainerItem> GetItems() {
            var items = new List<DockContainerItem>();
            foreach (var item in mainBar.Items) items.Add((DockContainerItem)item);
            return items;
        }

        #endregion Saving Document Methods
    }
}
