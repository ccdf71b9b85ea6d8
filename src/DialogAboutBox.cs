/*
 * Shows a fixed-size dialog whose single label copies the main form's title text once, at
 * construction, and closes with DialogResult.OK from its OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// バージョン情報：メインフォームのタイトルにある名前とバージョンを表示する
	/// </summary>
	public class DialogAboutBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Button btnOK;

		public DialogAboutBox()
		{
			InitializeComponent();

			// Needs FormMain.frmMain to be set before this dialog is built; later title changes
			// are not reflected.
			lblProduct.Text = FormMain.frmMain.Text;
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Location = new System.Drawing.Point(16, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(280, 40);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// DialogAboutBox
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(312, 108);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogAboutBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
