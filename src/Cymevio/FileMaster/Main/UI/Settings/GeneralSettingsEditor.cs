/*
 * Lets the user edit general options: list view mode, control sorting, SQL paging count and work
 * directory. The constructor builds the controls, then copies current values in from the
 * GeneralSettings object and AppHost. After that, each control's handler writes its change back at
 * once, with no separate apply step. View mode and work directory go to AppHost; paging count and
 * sorting go to _gs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cymevio.Common.Framework.Data;
using Cymevio.FileMaster.Main.Data.Settings;
using Cymevio.FileMaster.Launcher;
using DemoUtilities;

namespace Cymevio.FileMaster.Main.UI.Settings
{
    public class GeneralSettingsEditor : UserControl
    {
        private GeneralSettings _gs;

        public GeneralSettingsEditor(GeneralSettings gs)
        {
            InitializeComponent();
            // _gs is set before the controls are filled, because setting SelectedIndex below
            // raises controlComboBox_SelectedIndexChanged, which writes to _gs.
            _gs = gs;
            
            pagingTextBox.Text = gs.SqlPagingCount.ToString();
            dirTextBox.Text = AppHost.Config.WorkSpace;
            // The enum is cast straight to an index. The handler reads index 0 as Natural, 1 as
            // Alpha and any other index as Soundex.
            controlComboBox.SelectedIndex = (int)gs.ControlSorting;

            // Any view other than Details, LargeIcon or List, such as SmallIcon, falls to Details.
            // Checking a button raises its CheckedChanged handler, which writes a mode to AppHost.
            switch (AppHost.ListViewMode)
            {
                case View.Details:
                    detailRadioButton.Checked = true;
                    break;
                case View.LargeIcon:
                    largeRadioButton.Checked = true;
                    break;
                case View.List:
                    listRadioButton.Checked = true;
                    break;
                default:
                    detailRadioButton.Checked = true;
                    break;
            }
        }

        private void listRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AppHost.ListViewMode = View.List;
        }

        private void largeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AppHost.ListViewMode = View.LargeIcon;
        }

        private void detailRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            AppHost.ListViewMode = View.Details;
        }

        /// <summary>
        /// Reads the input's integer Value, so each change, including each up-down step, updates
        /// SqlPagingCount at once.
        /// </summary>
        private void pagingTextBox_ValueChanged(object sender, EventArgs e)
        {
            _gs.SqlPagingCount = pagingTextBox.Value;
        }

        private void dirButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dir = new FolderBrowserDialog())
            {         
                // The text box and the work directory change only on OK. Cancel leaves both as they
                // were.
                if (dir.ShowDialog(this) == DialogResult.OK)
                {
                    // dirTextBox has no change handler, so WorkSpace changes only through this
                    // dialog; text typed into the box is not copied.
                    dirTextBox.Text = dir.SelectedPath;
                    AppHost.Config.WorkSpace = dir.SelectedPath;
                }
            }
        }

        private void controlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (controlComboBox.SelectedIndex == 0)
                _gs.ControlSorting = Sorting.Natural;
            else if (controlComboBox.SelectedIndex == 1)            
                _gs.ControlSorting = Sorting.Alpha;            
            else            
                _gs.ControlSorting = Sorting.Soundex;           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Event handlers are attached here, so this must run before the constructor sets control
        /// values. Layout is suspended while the controls are built and nested into their group
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.listRadioButton = new System.Windows.Forms.RadioButton();
            this.largeRadioButton = new System.Windows.Forms.RadioButton();
            this.detailRadioButton = new System.Windows.Forms.RadioButton();
            this.viewGroupBox = new System.Windows.Forms.GroupBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.pagingLabel = new System.Windows.Forms.Label();
            this.pagingTextBox = new DevComponents.Editors.IntegerInput();
            this.pagingCountLabel = new System.Windows.Forms.Label();
            this.pagingUnitLabel = new System.Windows.Forms.Label();
            this.pagingGroupBox = new System.Windows.Forms.GroupBox();
            this.dirLabel = new System.Windows.Forms.Label();
            this.dirTextBox = new System.Windows.Forms.TextBox();
            this.dirButton = new DevComponents.DotNetBar.ButtonX();
            this.controlComboBox = new System.Windows.Forms.ComboBox();
            this.sortingGroupBox = new System.Windows.Forms.GroupBox();
            this.viewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagingTextBox)).BeginInit();
            this.pagingGroupBox.SuspendLayout();
            this.sortingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // listRadioButton
            // 
            this.listRadioButton.AutoSize = true;
            this.listRadioButton.Location = new System.Drawing.Point(13, 30);
            this.listRadioButton.Name = ProcessMemoryHelper.DecodeStringResource(3132);
            this.listRadioButton.Size = new System.Drawing.Size(67, 17);
            this.listRadioButton.TabIndex = 3;
            this.listRadioButton.TabStop = true;
            this.listRadioButton.Text = ProcessMemoryHelper.DecodeStringResource(3148);
            this.listRadioButton.UseVisualStyleBackColor = true;
            this.listRadioButton.CheckedChanged += new System.EventHandler(this.listRadioButton_CheckedChanged);
            // 
            // largeRadioButton
            // 
            this.largeRadioButton.AutoSize = true;
            this.largeRadioButton.Location = new System.Drawing.Point(13, 56);
            this.largeRadioButton.Name = ProcessMemoryHelper.DecodeStringResource(3170);
            this.largeRadioButton.Size = new System.Drawing.Size(78, 17);
            this.largeRadioButton.TabIndex = 4;
            this.largeRadioButton.TabStop = true;
            this.largeRadioButton.Text = ProcessMemoryHelper.DecodeStringResource(3188);
            this.largeRadioButton.UseVisualStyleBackColor = true;
            this.largeRadioButton.CheckedChanged += new System.EventHandler(this.largeRadioButton_CheckedChanged);
            // 
            // detailRadioButton
            // 
            this.detailRadioButton.AutoSize = true;
            this.detailRadioButton.Location = new System.Drawing.Point(13, 87);
            this.detailRadioButton.Name = ProcessMemoryHelper.DecodeStringResource(3212);
            this.detailRadioButton.Size = new System.Drawing.Size(78, 17);
            this.detailRadioButton.TabIndex = 5;
            this.detailRadioButton.TabStop = true;
            this.detailRadioButton.Text = ProcessMemoryHelper.DecodeStringResource(3232);
            this.detailRadioButton.UseVisualStyleBackColor = true;
            this.detailRadioButton.CheckedChanged += new System.EventHandler(this.detailRadioButton_CheckedChanged);
            // 
            // viewGroupBox
            // 
            this.viewGroupBox.Controls.Add(this.listRadioButton);
            this.viewGroupBox.Controls.Add(this.detailRadioButton);
            this.viewGroupBox.Controls.Add(this.largeRadioButton);
            this.viewGroupBox.Location = new System.Drawing.Point(15, 78);
            this.viewGroupBox.Name = ProcessMemoryHelper.DecodeStringResource(3258);
            this.viewGroupBox.Size = new System.Drawing.Size(157, 118);
            this.viewGroupBox.TabIndex = 6;
            this.viewGroupBox.TabStop = false;
            this.viewGroupBox.Text = ProcessMemoryHelper.DecodeStringResource(3280);
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font(ProcessMemoryHelper.DecodeStringResource(3320), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.titleLabel.Location = new System.Drawing.Point(3, 9);
            this.titleLabel.Name = ProcessMemoryHelper.DecodeStringResource(3364);
            this.titleLabel.Size = new System.Drawing.Size(444, 23);
            this.titleLabel.TabIndex = 8;
            this.titleLabel.Text = ProcessMemoryHelper.DecodeStringResource(3380);
            // 
            // pagingLabel
            // 
            this.pagingLabel.AutoSize = true;
            this.pagingLabel.Location = new System.Drawing.Point(8, 34);
            this.pagingLabel.Name = ProcessMemoryHelper.DecodeStringResource(3438);
            this.pagingLabel.Size = new System.Drawing.Size(105, 13);
            this.pagingLabel.TabIndex = 10;
            this.pagingLabel.Text = ProcessMemoryHelper.DecodeStringResource(3454);
            // 
            // pagingTextBox
            // 
            this.pagingTextBox.BackgroundStyle.Class = ProcessMemoryHelper.DecodeStringResource(3494);
            this.pagingTextBox.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.pagingTextBox.Location = new System.Drawing.Point(161, 31);
            this.pagingTextBox.Name = ProcessMemoryHelper.DecodeStringResource(3544);
            this.pagingTextBox.ShowUpDown = true;
            this.pagingTextBox.Size = new System.Drawing.Size(80, 20);
            this.pagingTextBox.TabIndex = 13;
            this.pagingTextBox.ValueChanged += new System.EventHandler(this.pagingTextBox_ValueChanged);
            // 
            // pagingCountLabel
            // 
            this.pagingCountLabel.AutoSize = true;
            this.pagingCountLabel.Location = new System.Drawing.Point(120, 35);
            this.pagingCountLabel.Name = ProcessMemoryHelper.DecodeStringResource(3574);
            this.pagingCountLabel.Size = new System.Drawing.Size(37, 13);
            this.pagingCountLabel.TabIndex = 14;
            this.pagingCountLabel.Text = ProcessMemoryHelper.DecodeStringResource(3590);
            // 
            // pagingUnitLabel
            // 
            this.pagingUnitLabel.AutoSize = true;
            this.pagingUnitLabel.Location = new System.Drawing.Point(253, 34);
            this.pagingUnitLabel.Name = ProcessMemoryHelper.DecodeStringResource(3604);
            this.pagingUnitLabel.Size = new System.Drawing.Size(87, 13);
            this.pagingUnitLabel.TabIndex = 15;
            this.pagingUnitLabel.Text = ProcessMemoryHelper.DecodeStringResource(3620);
            // 
            // pagingGroupBox
            // 
            this.pagingGroupBox.Controls.Add(this.pagingLabel);
            this.pagingGroupBox.Controls.Add(this.pagingUnitLabel);
            this.pagingGroupBox.Controls.Add(this.pagingTextBox);
            this.pagingGroupBox.Controls.Add(this.pagingCountLabel);
            this.pagingGroupBox.Location = new System.Drawing.Point(15, 202);
            this.pagingGroupBox.Name = ProcessMemoryHelper.DecodeStringResource(3656);
            this.pagingGroupBox.Size = new System.Drawing.Size(432, 65);
            this.pagingGroupBox.TabIndex = 16;
            this.pagingGroupBox.TabStop = false;
            this.pagingGroupBox.Text = ProcessMemoryHelper.DecodeStringResource(3678);
            // 
            // dirLabel
            // 
            this.dirLabel.AutoSize = true;
            this.dirLabel.Location = new System.Drawing.Point(24, 286);
            this.dirLabel.Name = ProcessMemoryHelper.DecodeStringResource(3720);
            this.dirLabel.Size = new System.Drawing.Size(79, 13);
            this.dirLabel.TabIndex = 17;
            this.dirLabel.Text = ProcessMemoryHelper.DecodeStringResource(3744);
            // 
            // dirTextBox
            // 
            this.dirTextBox.Location = new System.Drawing.Point(108, 283);
            this.dirTextBox.Name = ProcessMemoryHelper.DecodeStringResource(3776);
            this.dirTextBox.Size = new System.Drawing.Size(259, 20);
            this.dirTextBox.TabIndex = 18;
            // 
            // dirButton
            // 
            this.dirButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.dirButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.dirButton.Location = new System.Drawing.Point(373, 280);
            this.dirButton.Name = ProcessMemoryHelper.DecodeStringResource(3818);
            this.dirButton.Size = new System.Drawing.Size(75, 23);
            this.dirButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dirButton.TabIndex = 19;
            this.dirButton.Text = ProcessMemoryHelper.DecodeStringResource(3834);
            this.dirButton.Click += new System.EventHandler(this.dirButton_Click);
            // 
            // controlComboBox
            // 
            this.controlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controlComboBox.FormattingEnabled = true;
            this.controlComboBox.Items.AddRange(new object[] {
            ProcessMemoryHelper.DecodeStringResource(3856),
            ProcessMemoryHelper.DecodeStringResource(3878),
            ProcessMemoryHelper.DecodeStringResource(3902)});
            this.controlComboBox.Location = new System.Drawing.Point(17, 25);
            this.controlComboBox.Name = ProcessMemoryHelper.DecodeStringResource(3914);
            this.controlComboBox.Size = new System.Drawing.Size(141, 21);
            this.controlComboBox.TabIndex = 20;
            this.controlComboBox.SelectedIndexChanged += new System.EventHandler(this.controlComboBox_SelectedIndexChanged);
            // 
            // sortingGroupBox
            // 
            this.sortingGroupBox.Controls.Add(this.controlComboBox);
            this.sortingGroupBox.Location = new System.Drawing.Point(178, 78);
            this.sortingGroupBox.Name = ProcessMemoryHelper.DecodeStringResource(3936);
            this.sortingGroupBox.Size = new System.Drawing.Size(177, 118);
            this.sortingGroupBox.TabIndex = 21;
            this.sortingGroupBox.TabStop = false;
            this.sortingGroupBox.Text = ProcessMemoryHelper.DecodeStringResource(3958);
            // 
            // GeneralSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.sortingGroupBox);
            this.Controls.Add(this.dirButton);
            this.Controls.Add(this.dirTextBox);
            this.Controls.Add(this.dirLabel);
            this.Controls.Add(this.pagingGroupBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.viewGroupBox);
            this.Name = ProcessMemoryHelper.DecodeStringResource(3992);
            this.Size = new System.Drawing.Size(450, 350);
            this.viewGroupBox.ResumeLayout(false);
            this.viewGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pagingTextBox)).EndInit();
            this.pagingGroupBox.ResumeLayout(false);
            this.pagingGroupBox.PerformLayout();
            this.sortingGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton listRadioButton;
        private System.Windows.Forms.RadioButton largeRadioButton;
        private System.Windows.Forms.RadioButton detailRadioButton;
        private System.Windows.Forms.GroupBox viewGroupBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label pagingLabel;
        /// <summary>
        /// An integer input control despite its name: the constructor fills it through Text and the
        /// handler reads Value.
        /// </summary>
        private DevComponents.Editors.IntegerInput pagingTextBox;
        private System.Windows.Forms.Label pagingCountLabel;
        private System.Windows.Forms.Label pagingUnitLabel;
        private System.Windows.Forms.GroupBox pagingGroupBox;
        private System.Windows.Forms.Label dirLabel;
        private System.Windows.Forms.TextBox dirTextBox;
        private DevComponents.DotNetBar.ButtonX dirButton;
        private System.Windows.Forms.ComboBox controlComboBox;
        private System.Windows.Forms.GroupBox sortingGroupBox;
    }
}
