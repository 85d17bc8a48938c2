/*
 * Shows a small find balloon with a text box, a Find button and a link that switches its
 * background. Find passes the entered text to the owning main window's SearchActiveDocument. The
 * balloon drops to 75% opacity when it loses activation and returns to full opacity when activated
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Cymevio.FileMaster.Main;

namespace Notepad
{
	/// <summary>
	/// Searches the active document for a text
	/// </summary>
	public class BalloonSearch : Balloon
	{
		#region Private Variables
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors & Destructors
		public BalloonSearch()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BalloonSearch));
            this.txtFind = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblFind = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // txtFind
            // 
            this.txtFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFind.Location = new System.Drawing.Point(72, 48);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(160, 20);
            this.txtFind.TabIndex = 0;
            this.txtFind.Text = "";
            // 
            // btnFind
            // 
            this.btnFind.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFind.Location = new System.Drawing.Point(116, 72);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(72, 24);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "Find";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblFind
            // 
            this.lblFind.BackColor = System.Drawing.Color.Transparent;
            this.lblFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblFind.Location = new System.Drawing.Point(72, 32);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(112, 16);
            this.lblFind.TabIndex = 2;
            this.lblFind.Text = "Find what :";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(8, 88);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(61, 11);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "toggle opacity";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // BalloonSearch
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(240, 104);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.linkLabel1,
            this.pictureBox1,
            this.lblFind,
            this.btnFind,
            this.txtFind});
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "BalloonSearch";
            this.Activated += new System.EventHandler(this.BalloonSearch_Activated);
            this.Deactivate += new System.EventHandler(this.BalloonSearch_Deactivate);
            this.ResumeLayout(false);

        }
		#endregion

		#region Event Notification Overrides

        private void BalloonSearch_Deactivate(object sender, EventArgs e)
		{
            this.Opacity = 0.75;
		}

        private void BalloonSearch_Activated(object sender, EventArgs e)
		{
			this.Opacity = 1.0;
		}

        /// <summary>
        /// Without an owner nothing happens, not even the empty-text check. The owner must be a
        /// MainFrom, or the cast throws InvalidCastException.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
		{
		    if (this.Owner != null)
            {   
				if(txtFind.Text == "")
				{
					MessageBox.Show("Please enter a search statement.", "Invalid input", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
                ((MainFrom)Owner).SearchActiveDocument(txtFind.Text);
            }
        }

        /// <summary>
        /// Toggles between two looks: the plain SystemColors.Info background, and the Office 2003
        /// checked-item colors with their second color and gradient angle. Refresh repaints right
        /// away.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.BackColor == SystemColors.Info)
            {
                var colorScheme = new ColorScheme(eDotNetBarStyle.Office2003);
                this.BackColor = colorScheme.ItemCheckedBackground;
                this.BackColor2 = colorScheme.ItemCheckedBackground2;
                this.BackColorGradientAngle = colorScheme.ItemCheckedBackgroundGradientAngle;
                this.Refresh();
                return;
            }
            this.BackColor = SystemColors.Info;
            // Color.Empty clears the second color set by the other branch.
            this.BackColor2 = Color.Empty;
            this.Refresh();
        }


		#endregion
	}
}
