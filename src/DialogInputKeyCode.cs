/*
 * Collects four whole numbers in NumericUpDown boxes and, on OK, passes them as one array to the
 * main form's SetUserKeyCode before the dialog closes; Cancel closes without that call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// キーコードの入力：OKで入力された４つの値をメインフォームに渡す
	/// </summary>
	public class DialogInputKeyCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.NumericUpDown nudKeyCode1;
		private System.Windows.Forms.NumericUpDown nudKeyCode2;
		private System.Windows.Forms.NumericUpDown nudKeyCode3;
		private System.Windows.Forms.NumericUpDown nudKeyCode4;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public DialogInputKeyCode()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.nudKeyCode1 = new System.Windows.Forms.NumericUpDown();
			this.nudKeyCode2 = new System.Windows.Forms.NumericUpDown();
			this.nudKeyCode3 = new System.Windows.Forms.NumericUpDown();
			this.nudKeyCode4 = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nudKeyCode1
			// 
			this.nudKeyCode1.Location = new System.Drawing.Point(16, 16);
			this.nudKeyCode1.Maximum = 32767;
			this.nudKeyCode1.Minimum = -32768;
			this.nudKeyCode1.Name = "nudKeyCode1";
			this.nudKeyCode1.Size = new System.Drawing.Size(68, 22);
			this.nudKeyCode1.TabIndex = 0;
			// 
			// nudKeyCode2
			// 
			this.nudKeyCode2.Location = new System.Drawing.Point(92, 16);
			this.nudKeyCode2.Maximum = 32767;
			this.nudKeyCode2.Minimum = -32768;
			this.nudKeyCode2.Name = "nudKeyCode2";
			this.nudKeyCode2.Size = new System.Drawing.Size(68, 22);
			this.nudKeyCode2.TabIndex = 1;
			// 
			// nudKeyCode3
			// 
			this.nudKeyCode3.Location = new System.Drawing.Point(168, 16);
			this.nudKeyCode3.Maximum = 32767;
			this.nudKeyCode3.Minimum = -32768;
			this.nudKeyCode3.Name = "nudKeyCode3";
			this.nudKeyCode3.Size = new System.Drawing.Size(68, 22);
			this.nudKeyCode3.TabIndex = 2;
			// 
			// nudKeyCode4
			// 
			this.nudKeyCode4.Location = new System.Drawing.Point(244, 16);
			this.nudKeyCode4.Maximum = 32767;
			this.nudKeyCode4.Minimum = -32768;
			this.nudKeyCode4.Name = "nudKeyCode4";
			this.nudKeyCode4.Size = new System.Drawing.Size(68, 22);
			this.nudKeyCode4.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(104, 52);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 52);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "キャンセル";
			// 
			// DialogInputKeyCode
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 92);
			this.Controls.Add(this.nudKeyCode1);
			this.Controls.Add(this.nudKeyCode2);
			this.Controls.Add(this.nudKeyCode3);
			this.Controls.Add(this.nudKeyCode4);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogInputKeyCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "キーコードの入力";
			this.ResumeLayout(false);
		}
		#endregion

		// 入力されたキーコードをメインフォームに渡す
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Each box's minimum and maximum equal the short range, so every decimal Value casts
			// without overflow; the array follows the boxes left to right.
			FormMain.frmMain.SetUserKeyCode(new short[] {(short)nudKeyCode1.Value, (short)nudKeyCode2.Value,
				(short)nudKeyCode3.Value, (short)nudKeyCode4.Value});
		}
	}
}
