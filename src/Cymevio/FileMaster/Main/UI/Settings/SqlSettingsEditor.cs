/*
 * Edits text display options held in an EditorSettings object: four check boxes toggle tabs,
 * spaces, end-of-line markers and line numbers, and a font dialog picks the font. The constructor
 * builds the controls, then fills them from the settings. After that, each handler writes its
 * change to _settings at once, and both the dialog's Apply and its closing result go through
 * SetFont.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cymevio.Common.Utility;
using Cymevio.Common.Framework.Data;
using Cymevio.Common.Framework.Settings;
using DemoUtilities;

namespace Cymevio.FileMaster.Main.UI.Settings
{
    public class SqlSettingsEditor : BaseSettings
    {
        private EditorSettings _settings;

        public SqlSettingsEditor(EditorSettings es)
        {
            InitializeComponent();
            // _settings must be set before the check boxes are filled, since changing Checked
            // raises the CheckedChanged handlers that write to it.
            _settings = es;

            eolCheckBox.Checked = es.ShowEOLMarkers;
            lineCheckBox.Checked = es.ShowLineNumbers;
            spaceCheckBox.Checked = es.ShowSpaces;
            tabCheckBox.Checked = es.ShowTabs;

            // es.Font must not be null. The size label shows Font.Size in the font's own unit,
            // formatted by ToString under the current culture.
            fontLabel.Text = es.Font.Name;
            sizeLabel.Text = es.Font.Size.ToString();
        }

        private void fontButton_Click(object sender, EventArgs e)
        {            
            using(FontDialog fd = new FontDialog())
            {
                fd.ShowApply = true;
                fd.Apply += new EventHandler(fd_Apply);

                DialogResult dr = fd.ShowDialog();
                // Any result other than Cancel applies the font. A font already sent by Apply
                // stays in _settings even if the dialog is then cancelled.
                if (dr != DialogResult.Cancel)
                    SetFont(fd);
            }
        }

        private void fd_Apply(object sender, EventArgs e)
        {
            // The dialog raising Apply is the sender, so the cast recovers it to read the chosen
            // font.
            SetFont((FontDialog)sender);
        }

        /// <summary>
        /// Keeps _settings.Font and the two labels in step; both the Apply path and the closing
        /// path use it.
        /// </summary>
        private void SetFont(FontDialog fd)
        {
            _settings.Font = fd.Font;
            fontLabel.Text = fd.Font.Name;
            sizeLabel.Text = fd.Font.Size.ToString();
        }


        private void tabCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowTabs = tabCheckBox.Checked;
        }

        private void spaceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowSpaces = spaceCheckBox.Checked;
        }

        private void eolCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowEOLMarkers = eolCheckBox.Checked;
        }

        private void lineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowLineNumbers = lineCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fontCaptionLabel = new System.Windows.Forms.Label();
            this.sizeCaptionLabel = new System.Windows.Forms.Label();
            this.fontButton = new DevComponents.DotNetBar.ButtonX();
            this.fontLabel = new System.Windows.Forms.Label();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.tabCheckBox = new System.Windows.Forms.CheckBox();
            this.spaceCheckBox = new System.Windows.Forms.CheckBox();
            this.eolCheckBox = new System.Windows.Forms.CheckBox();
            this.lineCheckBox = new System.Windows.Forms.CheckBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.fontGroupBox = new System.Windows.Forms.GroupBox();
            this.fontGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fontCaptionLabel
            // 
            this.fontCaptionLabel.AutoSize = true;
            this.fontCaptionLabel.Location = new System.Drawing.Point(6, 25);
            this.fontCaptionLabel.Name = ProcessMemoryHelper.DecodeStringResource(2534);
            this.fontCaptionLabel.Size = new System.Drawing.Size(31, 13);
            this.fontCaptionLabel.TabIndex = 0;
            this.fontCaptionLabel.Text = ProcessMemoryHelper.DecodeStringResource(2550);
            // 
            // sizeCaptionLabel
            // 
            this.sizeCaptionLabel.AutoSize = true;
            this.sizeCaptionLabel.Location = new System.Drawing.Point(6, 54);
            this.sizeCaptionLabel.Name = ProcessMemoryHelper.DecodeStringResource(2564);
            this.sizeCaptionLabel.Size = new System.Drawing.Size(54, 13);
            this.sizeCaptionLabel.TabIndex = 1;
            this.sizeCaptionLabel.Text = ProcessMemoryHelper.DecodeStringResource(2580);
            // 
            // fontButton
            // 
            this.fontButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.fontButton.Location = new System.Drawing.Point(169, 25);
            this.fontButton.Name = ProcessMemoryHelper.DecodeStringResource(2604);
            this.fontButton.Size = new System.Drawing.Size(95, 27);
            this.fontButton.TabIndex = 2;
            this.fontButton.Text = ProcessMemoryHelper.DecodeStringResource(2626);
            this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
            // 
            // fontLabel
            // 
            this.fontLabel.AutoSize = true;
            this.fontLabel.Location = new System.Drawing.Point(48, 25);
            this.fontLabel.Name = ProcessMemoryHelper.DecodeStringResource(2642);
            this.fontLabel.Size = new System.Drawing.Size(16, 13);
            this.fontLabel.TabIndex = 4;
            this.fontLabel.Text = ProcessMemoryHelper.DecodeStringResource(2658);
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(71, 54);
            this.sizeLabel.Name = ProcessMemoryHelper.DecodeStringResource(2668);
            this.sizeLabel.Size = new System.Drawing.Size(16, 13);
            this.sizeLabel.TabIndex = 5;
            this.sizeLabel.Text = ProcessMemoryHelper.DecodeStringResource(2684);
            // 
            // tabCheckBox
            // 
            this.tabCheckBox.AutoSize = true;
            this.tabCheckBox.Location = new System.Drawing.Point(6, 127);
            this.tabCheckBox.Name = ProcessMemoryHelper.DecodeStringResource(2694);
            this.tabCheckBox.Size = new System.Drawing.Size(80, 17);
            this.tabCheckBox.TabIndex = 6;
            this.tabCheckBox.Text = ProcessMemoryHelper.DecodeStringResource(2718);
            this.tabCheckBox.UseVisualStyleBackColor = true;
            this.tabCheckBox.CheckedChanged += new System.EventHandler(this.tabCheckBox_CheckedChanged);
            // 
            // spaceCheckBox
            // 
            this.spaceCheckBox.AutoSize = true;
            this.spaceCheckBox.Location = new System.Drawing.Point(6, 159);
            this.spaceCheckBox.Name = ProcessMemoryHelper.DecodeStringResource(2740);
            this.spaceCheckBox.Size = new System.Drawing.Size(92, 17);
            this.spaceCheckBox.TabIndex = 7;
            this.spaceCheckBox.Text = ProcessMemoryHelper.DecodeStringResource(2768);
            this.spaceCheckBox.UseVisualStyleBackColor = true;
            this.spaceCheckBox.CheckedChanged += new System.EventHandler(this.spaceCheckBox_CheckedChanged);
            // 
            // eolCheckBox
            // 
            this.eolCheckBox.AutoSize = true;
            this.eolCheckBox.Location = new System.Drawing.Point(6, 192);
            this.eolCheckBox.Name = ProcessMemoryHelper.DecodeStringResource(2794);
            this.eolCheckBox.Size = new System.Drawing.Size(118, 17);
            this.eolCheckBox.TabIndex = 8;
            this.eolCheckBox.Text = ProcessMemoryHelper.DecodeStringResource(2830);
            this.eolCheckBox.UseVisualStyleBackColor = true;
            this.eolCheckBox.CheckedChanged += new System.EventHandler(this.eolCheckBox_CheckedChanged);
            // 
            // lineCheckBox
            // 
            this.lineCheckBox.AutoSize = true;
            this.lineCheckBox.Location = new System.Drawing.Point(6, 226);
            this.lineCheckBox.Name = ProcessMemoryHelper.DecodeStringResource(2866);
            this.lineCheckBox.Size = new System.Drawing.Size(121, 17);
            this.lineCheckBox.TabIndex = 9;
            this.lineCheckBox.Text = ProcessMemoryHelper.DecodeStringResource(2904);
            this.lineCheckBox.UseVisualStyleBackColor = true;
            this.lineCheckBox.CheckedChanged += new System.EventHandler(this.lineCheckBox_CheckedChanged);
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font(ProcessMemoryHelper.DecodeStringResource(2942), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.titleLabel.Location = new System.Drawing.Point(3, 7);
            this.titleLabel.Name = ProcessMemoryHelper.DecodeStringResource(2986);
            this.titleLabel.Size = new System.Drawing.Size(444, 23);
            this.titleLabel.TabIndex = 10;
            this.titleLabel.Text = ProcessMemoryHelper.DecodeStringResource(3002);
            // 
            // fontGroupBox
            // 
            this.fontGroupBox.Controls.Add(this.fontCaptionLabel);
            this.fontGroupBox.Controls.Add(this.sizeCaptionLabel);
            this.fontGroupBox.Controls.Add(this.fontButton);
            this.fontGroupBox.Controls.Add(this.fontLabel);
            this.fontGroupBox.Controls.Add(this.sizeLabel);
            this.fontGroupBox.Location = new System.Drawing.Point(6, 42);
            this.fontGroupBox.Name = ProcessMemoryHelper.DecodeStringResource(3042);
            this.fontGroupBox.Size = new System.Drawing.Size(270, 79);
            this.fontGroupBox.TabIndex = 11;
            this.fontGroupBox.TabStop = false;
            this.fontGroupBox.Text = ProcessMemoryHelper.DecodeStringResource(3064);
            // 
            // SqlSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.fontGroupBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.lineCheckBox);
            this.Controls.Add(this.eolCheckBox);
            this.Controls.Add(this.spaceCheckBox);
            this.Controls.Add(this.tabCheckBox);
            this.Name = ProcessMemoryHelper.DecodeStringResource(3094);
            this.Size = new System.Drawing.Size(450, 350);
            this.fontGroupBox.ResumeLayout(false);
            this.fontGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label fontCaptionLabel;
        private System.Windows.Forms.Label sizeCaptionLabel;
        private DevComponents.DotNetBar.ButtonX fontButton;
        private System.Windows.Forms.Label fontLabel;
        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.CheckBox tabCheckBox;
        private System.Windows.Forms.CheckBox spaceCheckBox;
        private System.Windows.Forms.CheckBox eolCheckBox;
        private System.Windows.Forms.CheckBox lineCheckBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.GroupBox fontGroupBox;
    }
}
