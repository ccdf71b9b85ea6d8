/*
 * Shows a fixed message saying a key code is required, with one OK button that closes the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// 未登録の通知：キーコードの入力を求める前に表示する
	/// </summary>
	public class DialogNotice : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNotice;
		private System.Windows.Forms.Button btnOK;

		public DialogNotice()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.lblNotice = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNotice
			// 
			this.lblNotice.Location = new System.Drawing.Point(16, 16);
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Size = new System.Drawing.Size(320, 48);
			this.lblNotice.TabIndex = 0;
			this.lblNotice.Text = "このソフトウェアはユーザ登録されていません．ご使用にはキーコードの入力が必要です．";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// DialogNotice
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(352, 112);
			this.Controls.Add(this.lblNotice);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogNotice";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ユーザ登録";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
