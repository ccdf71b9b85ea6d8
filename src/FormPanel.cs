/*
 * Lays out eighteen buttons in a grid of six rows and three columns on a tool window with no
 * control box. Each button's Click is bound straight to a public handler on the FormMain passed to
 * the constructor, so the panel holds no behaviour of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// ボタンパネル：各ボタンはメインフォームの処理を呼び出す
	/// </summary>
	public class FormPanel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOpenMotif;
		private System.Windows.Forms.Button btnOpenCanvas;
		private System.Windows.Forms.Button btnSaveCanvas;
		private System.Windows.Forms.Button btnPrintCanvas;
		private System.Windows.Forms.Button btnShowMotif;
		private System.Windows.Forms.Button btnShowCanvas;
		private System.Windows.Forms.Button btnMotif_L;
		private System.Windows.Forms.Button btnMotif_S;
		private System.Windows.Forms.Button btnCanvas_L;
		private System.Windows.Forms.Button btnCanvas_S;
		private System.Windows.Forms.Button btnRotate;
		private System.Windows.Forms.Button btnRotateRev;
		private System.Windows.Forms.Button btnStep;
		private System.Windows.Forms.Button btnStepRev;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Button btnGoToWeb;
		private System.Windows.Forms.Button btnExit;

		private FormMain frmMain;

		public FormPanel(FormMain frmMain)
		{
			// Must come before InitializeComponent, which reads this.frmMain to bind every Click
			// handler; with the field still null, that binding would fail.
			this.frmMain = frmMain;
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.btnOpenMotif = new System.Windows.Forms.Button();
			this.btnOpenCanvas = new System.Windows.Forms.Button();
			this.btnSaveCanvas = new System.Windows.Forms.Button();
			this.btnPrintCanvas = new System.Windows.Forms.Button();
			this.btnShowMotif = new System.Windows.Forms.Button();
			this.btnShowCanvas = new System.Windows.Forms.Button();
			this.btnMotif_L = new System.Windows.Forms.Button();
			this.btnMotif_S = new System.Windows.Forms.Button();
			this.btnCanvas_L = new System.Windows.Forms.Button();
			this.btnCanvas_S = new System.Windows.Forms.Button();
			this.btnRotate = new System.Windows.Forms.Button();
			this.btnRotateRev = new System.Windows.Forms.Button();
			this.btnStep = new System.Windows.Forms.Button();
			this.btnStepRev = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnAbout = new System.Windows.Forms.Button();
			this.btnGoToWeb = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOpenMotif
			// 
			this.btnOpenMotif.Location = new System.Drawing.Point(8, 8);
			this.btnOpenMotif.Name = "btnOpenMotif";
			this.btnOpenMotif.Size = new System.Drawing.Size(132, 30);
			this.btnOpenMotif.TabIndex = 0;
			this.btnOpenMotif.Text = "モチーフを開く";
			this.btnOpenMotif.Click += new System.EventHandler(this.frmMain.btnOpenMotif_Click);
			// 
			// btnOpenCanvas
			// 
			this.btnOpenCanvas.Location = new System.Drawing.Point(148, 8);
			this.btnOpenCanvas.Name = "btnOpenCanvas";
			this.btnOpenCanvas.Size = new System.Drawing.Size(132, 30);
			this.btnOpenCanvas.TabIndex = 1;
			this.btnOpenCanvas.Text = "キャンバスを開く";
			this.btnOpenCanvas.Click += new System.EventHandler(this.frmMain.btnOpenCanvas_Click);
			// 
			// btnSaveCanvas
			// 
			this.btnSaveCanvas.Location = new System.Drawing.Point(288, 8);
			this.btnSaveCanvas.Name = "btnSaveCanvas";
			this.btnSaveCanvas.Size = new System.Drawing.Size(132, 30);
			this.btnSaveCanvas.TabIndex = 2;
			this.btnSaveCanvas.Text = "キャンバスの保存";
			this.btnSaveCanvas.Click += new System.EventHandler(this.frmMain.btnSaveCanvas_Click);
			// 
			// btnPrintCanvas
			// 
			this.btnPrintCanvas.Location = new System.Drawing.Point(8, 44);
			this.btnPrintCanvas.Name = "btnPrintCanvas";
			this.btnPrintCanvas.Size = new System.Drawing.Size(132, 30);
			this.btnPrintCanvas.TabIndex = 3;
			this.btnPrintCanvas.Text = "キャンバスの印刷";
			this.btnPrintCanvas.Click += new System.EventHandler(this.frmMain.btnPrintCanvas_Click);
			// 
			// btnShowMotif
			// 
			this.btnShowMotif.Location = new System.Drawing.Point(148, 44);
			this.btnShowMotif.Name = "btnShowMotif";
			this.btnShowMotif.Size = new System.Drawing.Size(132, 30);
			this.btnShowMotif.TabIndex = 4;
			this.btnShowMotif.Text = "モチーフを表示";
			this.btnShowMotif.Click += new System.EventHandler(this.frmMain.btnShowMotif_Click);
			// 
			// btnShowCanvas
			// 
			this.btnShowCanvas.Location = new System.Drawing.Point(288, 44);
			this.btnShowCanvas.Name = "btnShowCanvas";
			this.btnShowCanvas.Size = new System.Drawing.Size(132, 30);
			this.btnShowCanvas.TabIndex = 5;
			this.btnShowCanvas.Text = "キャンバスを表示";
			this.btnShowCanvas.Click += new System.EventHandler(this.frmMain.btnShowCanvas_Click);
			// 
			// btnMotif_L
			// 
			this.btnMotif_L.Location = new System.Drawing.Point(8, 80);
			this.btnMotif_L.Name = "btnMotif_L";
			this.btnMotif_L.Size = new System.Drawing.Size(132, 30);
			this.btnMotif_L.TabIndex = 6;
			this.btnMotif_L.Text = "モチーフの拡大";
			this.btnMotif_L.Click += new System.EventHandler(this.frmMain.btnMotif_L_Click);
			// 
			// btnMotif_S
			// 
			this.btnMotif_S.Location = new System.Drawing.Point(148, 80);
			this.btnMotif_S.Name = "btnMotif_S";
			this.btnMotif_S.Size = new System.Drawing.Size(132, 30);
			this.btnMotif_S.TabIndex = 7;
			this.btnMotif_S.Text = "モチーフの縮小";
			this.btnMotif_S.Click += new System.EventHandler(this.frmMain.btnMotif_S_Click);
			// 
			// btnCanvas_L
			// 
			this.btnCanvas_L.Location = new System.Drawing.Point(288, 80);
			this.btnCanvas_L.Name = "btnCanvas_L";
			this.btnCanvas_L.Size = new System.Drawing.Size(132, 30);
			this.btnCanvas_L.TabIndex = 8;
			this.btnCanvas_L.Text = "キャンバスの拡大";
			this.btnCanvas_L.Click += new System.EventHandler(this.frmMain.btnCanvas_L_Click);
			// 
			// btnCanvas_S
			// 
			this.btnCanvas_S.Location = new System.Drawing.Point(8, 116);
			this.btnCanvas_S.Name = "btnCanvas_S";
			this.btnCanvas_S.Size = new System.Drawing.Size(132, 30);
			this.btnCanvas_S.TabIndex = 9;
			this.btnCanvas_S.Text = "キャンバスの縮小";
			this.btnCanvas_S.Click += new System.EventHandler(this.frmMain.btnCanvas_S_Click);
			// 
			// btnRotate
			// 
			this.btnRotate.Location = new System.Drawing.Point(148, 116);
			this.btnRotate.Name = "btnRotate";
			this.btnRotate.Size = new System.Drawing.Size(132, 30);
			this.btnRotate.TabIndex = 10;
			this.btnRotate.Text = "回転";
			this.btnRotate.Click += new System.EventHandler(this.frmMain.btnRotate_Click);
			// 
			// btnRotateRev
			// 
			this.btnRotateRev.Location = new System.Drawing.Point(288, 116);
			this.btnRotateRev.Name = "btnRotateRev";
			this.btnRotateRev.Size = new System.Drawing.Size(132, 30);
			this.btnRotateRev.TabIndex = 11;
			this.btnRotateRev.Text = "逆回転";
			this.btnRotateRev.Click += new System.EventHandler(this.frmMain.btnRotateRev_Click);
			// 
			// btnStep
			// 
			this.btnStep.Location = new System.Drawing.Point(8, 152);
			this.btnStep.Name = "btnStep";
			this.btnStep.Size = new System.Drawing.Size(132, 30);
			this.btnStep.TabIndex = 12;
			this.btnStep.Text = "ステップ回転";
			this.btnStep.Click += new System.EventHandler(this.frmMain.btnStep_Click);
			// 
			// btnStepRev
			// 
			this.btnStepRev.Location = new System.Drawing.Point(148, 152);
			this.btnStepRev.Name = "btnStepRev";
			this.btnStepRev.Size = new System.Drawing.Size(132, 30);
			this.btnStepRev.TabIndex = 13;
			this.btnStepRev.Text = "ステップ逆回転";
			this.btnStepRev.Click += new System.EventHandler(this.frmMain.btnStepRev_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(288, 152);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(132, 30);
			this.btnStop.TabIndex = 14;
			this.btnStop.Text = "停止";
			this.btnStop.Click += new System.EventHandler(this.frmMain.btnStop_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Location = new System.Drawing.Point(8, 188);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(132, 30);
			this.btnAbout.TabIndex = 15;
			this.btnAbout.Text = "バージョン情報";
			this.btnAbout.Click += new System.EventHandler(this.frmMain.btnAbout_Click);
			// 
			// btnGoToWeb
			// 
			this.btnGoToWeb.Location = new System.Drawing.Point(148, 188);
			this.btnGoToWeb.Name = "btnGoToWeb";
			this.btnGoToWeb.Size = new System.Drawing.Size(132, 30);
			this.btnGoToWeb.TabIndex = 16;
			this.btnGoToWeb.Text = "ホームページ";
			this.btnGoToWeb.Click += new System.EventHandler(this.frmMain.btnGoToWeb_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(288, 188);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(132, 30);
			this.btnExit.TabIndex = 17;
			this.btnExit.Text = "終了";
			this.btnExit.Click += new System.EventHandler(this.frmMain.btnExit_Click);
			// 
			// FormPanel
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ClientSize = new System.Drawing.Size(428, 224);
			this.ControlBox = false;
			this.Controls.Add(this.btnOpenMotif);
			this.Controls.Add(this.btnOpenCanvas);
			this.Controls.Add(this.btnSaveCanvas);
			this.Controls.Add(this.btnPrintCanvas);
			this.Controls.Add(this.btnShowMotif);
			this.Controls.Add(this.btnShowCanvas);
			this.Controls.Add(this.btnMotif_L);
			this.Controls.Add(this.btnMotif_S);
			this.Controls.Add(this.btnCanvas_L);
			this.Controls.Add(this.btnCanvas_S);
			this.Controls.Add(this.btnRotate);
			this.Controls.Add(this.btnRotateRev);
			this.Controls.Add(this.btnStep);
			this.Controls.Add(this.btnStepRev);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.btnGoToWeb);
			this.Controls.Add(this.btnExit);
			this.Name = "FormPanel";
			this.Text = "ボタンパネル";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
