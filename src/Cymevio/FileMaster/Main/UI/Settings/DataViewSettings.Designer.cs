using System.ComponentModel;
using System.Windows.Forms;
using Cymevio.FileMaster.Main.Data.Settings;

namespace Cymevio.FileMaster.Main.UI.Settings
{
	public class DataViewSettings : UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DataViewSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			#region Suspend layout

			this.SuspendLayout();

			#endregion Suspend layout & Controls

			#region DataViewSettings

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			
			this.Name = "DataViewSettings";
			this.Size = new System.Drawing.Size(466, 395);

			#endregion DataViewSettings

			#region Resume layout

			this.ResumeLayout(false);

			#endregion Resume layout
		}

		#endregion Component Designer generated code
	}
}
