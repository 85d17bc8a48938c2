/*
 * A fixed-border window with no control box and no taskbar entry, centred on the screen, that
 * shows three caller-given strings (product, build and licence) in labels; the constructor must
 * call InitializeComponent before setting their Text, because the labels are created there.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cymevio.FileMaster.Main.Dialogs
{
	/// <summary>
	/// Shown while the program starts, with the product, build and licence information, until
	/// the main window shows.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label buildLabel;
		private System.Windows.Forms.Label licenseLabel;

		public SplashScreen(string product, string buildInfo, string licenseInfo)
		{
			InitializeComponent();
			productLabel.Text = product;
			buildLabel.Text = buildInfo;
			licenseLabel.Text = licenseInfo;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.buildLabel = new System.Windows.Forms.Label();
			this.licenseLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
			this.productLabel.Location = new System.Drawing.Point(20, 30);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(340, 40);
			// 
			// buildLabel
			// 
			this.buildLabel.Location = new System.Drawing.Point(22, 90);
			this.buildLabel.Name = "buildLabel";
			this.buildLabel.Size = new System.Drawing.Size(340, 20);
			// 
			// licenseLabel
			// 
			this.licenseLabel.Location = new System.Drawing.Point(22, 115);
			this.licenseLabel.Name = "licenseLabel";
			this.licenseLabel.Size = new System.Drawing.Size(340, 20);
			// 
			// SplashScreen
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(380, 160);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.buildLabel);
			this.Controls.Add(this.licenseLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
