// Stand-ins for the editor controls of the Cymevio libraries (not served by any package
// registry): each editor is a plain text box holding the file's content; the query editors
// note an edit in ContentChanged and keep the provider they are connected to.
using System;
using System.IO;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Common.Framework.Controls
{
    /// <summary>
    /// A work tab's control: a text box showing its content, always its first child.
    /// </summary>
    public class BaseWorkControl : UserControl
    {
        public DockContainerItem docItem;
        private readonly TextBox editor;
        private bool loaded;

        public BaseWorkControl()
        {
            editor = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, HideSelection = false };
            editor.TextChanged += delegate { if (loaded) ContentChanged = true; };
            Controls.Add(editor);
            CurrentFile = string.Empty;
        }

        public bool ContentChanged { get; private set; }

        public string CurrentFile { get; private set; }

        public string QueryText
        {
            get { return editor.Text; }
        }

        public void Init(Form parent, IMessageService messageService, IEditorService editorService, DockContainerItem item,
            IFrameworkServiceProvider serviceProvider, string filePath, string content)
        {
            docItem = item;
            CurrentFile = filePath;
            editor.Text = content;
            loaded = true;
        }

        public void InitEditor(IMessageService messageService, Form parentForm, IFrameworkServiceProvider serviceProvider, object hint)
        {
            loaded = true;
        }
    }
}

namespace Cymevio.Common.Gui
{
    public static class GuiUtil
    {
        /// <summary>
        /// Asks for a file to save to; empty when cancelled.
        /// </summary>
        public static string SaveFile(string title, string filter)
        {
            using (var dialog = new SaveFileDialog { Title = title, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
        }
    }
}

namespace Cymevio.Common.IO
{
    public static class FileUtility
    {
        public static void SaveFile(string filePath, string text)
        {
            File.WriteAllText(filePath, text);
        }
    }
}

namespace Cymevio.Database.Shared.Win.Editor
{
    public static class EditorNames
    {
        public const string CsharpScript = ".script.cs";
        public const string CsharpScriptExtension = ".cs";
        public const string CsharpSynatexEditor = ".csx";
        public const string VBScript = ".vb";
        public const string FSharpScript = ".fsx";
        public const string TxtExtension = ".txt";
        public const string DataView = "DataView";
        public const string Diagram = "Diagram";
        public const string LinqQueryEditor = "LinqQueryEditor";
        public const string RulesEditorExtensions = "RulesEditor";
        public const string RulesEditorExtension = "rules";
    }

    public static class Names
    {
        public const string SqlEditor = "SqlEditor";
        public const string JsonEditor = "JsonEditor";
        public const string LinqEditor = "LinqEditor";
        public const string Tables = "Tables";
    }
}

namespace Cymevio.Database.Query.Editor
{
    using Cymevio.Common.Framework.Controls;

    public interface IQueryEditor
    {
    }

    public class QueryControl : BaseWorkControl, IQueryEditor
    {
        public DatabaseProvider Provider { get; private set; }

        public void OnConnection(DatabaseProvider provider)
        {
            Provider = provider;
        }
    }

    public class SqlQueryControl : QueryControl { }

    public class JsonQueryControl : QueryControl { }

    public class BaseLinqQueryControl : QueryControl { }
}

namespace Cymevio.Database.Scripting.Editor.CSharp
{
    public class CsharpEditor : Cymevio.Common.Framework.Controls.BaseWorkControl { }
}

namespace Cymevio.Database.Scripting.Editor.VBNet
{
    public class VBEditor : Cymevio.Common.Framework.Controls.BaseWorkControl { }
}

namespace Cymevio.Database.Scripting.Editor.FSharp
{
    public class FSharpEditor : Cymevio.Common.Framework.Controls.BaseWorkControl { }
}

namespace Cymevio.Database.Scripting.Editor.Plain
{
    public class TxtEditor : Cymevio.Common.Framework.Controls.BaseWorkControl { }
}

namespace Cymevio.Scripting.Editor.code
{
    public class CSharpCompilerControl : Cymevio.Common.Framework.Controls.BaseWorkControl { }
}
