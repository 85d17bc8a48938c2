// Stand-in for the DevComponents DotNetBar UI library (not served by any package registry).
// Only the members FileMaster calls, built on plain Windows Forms: the Bar is a tab strip whose
// tabs are DockContainerItems, the Balloon a tool window with a gradient background.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2003, Office2007, StyleManagerControlled }

    public enum eTabStripStyle { Office2007Document }

    public enum eButtonColor { OrangeWithBackground }

    public enum eShortcut { None, F2 }

    /// <summary>
    /// One tab of a Bar: its caption, icon and the control it shows.
    /// </summary>
    public class DockContainerItem : TabPage
    {
        private System.Windows.Forms.Control control;

        public DockContainerItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public Image Image { get; set; }

        public System.Windows.Forms.Control Control
        {
            get { return control; }
            set
            {
                if (control != null && !control.IsDisposed) Controls.Remove(control);
                control = value;
                if (value == null) return;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
            }
        }
    }

    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item)
        {
            DockContainerItem = item;
        }

        public DockContainerItem DockContainerItem { get; private set; }
        public bool Cancel { get; set; }
        public bool RemoveDockTab { get; set; }
    }

    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

    /// <summary>
    /// A tab strip holding DockContainerItems.
    /// </summary>
    public class Bar : TabControl
    {
        public Bar()
        {
            Items = new BarItems(this);
            ImageList = new ImageList();
        }

        public event DockTabClosingEventHandler DockTabClosing;

        public BarItems Items { get; private set; }

        public DockContainerItem SelectedDockContainerItem
        {
            get { return SelectedTab as DockContainerItem; }
            set { SelectedTab = value; }
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }

        /// <summary>
        /// Asks the DockTabClosing handlers first; the tab goes unless one of them cancels.
        /// </summary>
        public void CloseDockTab(DockContainerItem item)
        {
            var args = new DockTabClosingEventArgs(item);
            if (DockTabClosing != null) DockTabClosing(this, args);
            if (!args.Cancel) TabPages.Remove(item);
        }

        public class BarItems : IEnumerable<DockContainerItem>
        {
            private readonly Bar bar;

            internal BarItems(Bar bar)
            {
                this.bar = bar;
            }

            public DockContainerItem this[string name] { get { return bar.TabPages[name] as DockContainerItem; } }

            public void Add(DockContainerItem item)
            {
                if (item.Image != null)
                {
                    bar.ImageList.Images.Add(item.Image);
                    item.ImageIndex = bar.ImageList.Images.Count - 1;
                }
                bar.TabPages.Add(item);
            }

            public bool Contains(string name)
            {
                return bar.TabPages.ContainsKey(name);
            }

            public IEnumerator<DockContainerItem> GetEnumerator()
            {
                foreach (TabPage page in bar.TabPages) yield return (DockContainerItem)page;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    /// <summary>
    /// A small tool window painted with a gradient from BackColor to BackColor2.
    /// </summary>
    public class Balloon : Form
    {
        private Color backColor2 = Color.Empty;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = SystemColors.Info;
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; Invalidate(); }
        }

        public int BackColorGradientAngle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backColor2.IsEmpty || ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (var brush = new LinearGradientBrush(ClientRectangle, BackColor, backColor2, BackColorGradientAngle))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    /// <summary>
    /// The checked-item colours of a DotNetBar style.
    /// </summary>
    public class ColorScheme
    {
        public ColorScheme(eDotNetBarStyle style)
        {
            ItemCheckedBackground = Color.FromArgb(255, 223, 154);
            ItemCheckedBackground2 = style == eDotNetBarStyle.Office2003 ? Color.FromArgb(255, 166, 76) : Color.FromArgb(255, 213, 140);
            ItemCheckedBackgroundGradientAngle = 90;
        }

        public Color ItemCheckedBackground { get; set; }
        public Color ItemCheckedBackground2 { get; set; }
        public int ItemCheckedBackgroundGradientAngle { get; set; }
    }

    public static class MessageBoxEx
    {
        /// <summary>
        /// This stub passes the call straight to the standard Windows Forms MessageBox, so the box
        /// looks like a plain system box, unlike DotNetBar's MessageBoxEx, which draws its own
        /// styled box.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// In this stub, ColorTable and Style are only stored and never read, so the control paints
        /// as a plain Windows Forms Button. DotNetBar's ButtonX draws itself according to these
        /// settings.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Black, Silver, VistaGlass }
}

namespace DevComponents.Editors
{
    /// <summary>
    /// An up-down box holding a whole number.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            // In this stub, BackgroundStyle and ButtonFreeText are only holders whose values
            // nothing reads, so setting Class or Shortcut changes neither the look nor the keys of
            // the box.
            BackgroundStyle = new ElementStyle();
            ButtonFreeText = new InputButtonSettings();
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public InputButtonSettings ButtonFreeText { get; private set; }
        public bool ShowUpDown { get; set; }

        public class ElementStyle
        {
            public string Class { get; set; }
        }

        public class InputButtonSettings
        {
            public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
        }
    }
}

namespace DevComponents.AdvTree
{
    public class Node
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
