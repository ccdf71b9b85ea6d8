/*
 * Builds and owns the shared motif and canvas bitmaps for a main MDI window, opens child forms for
 * the motif, the canvas and a button panel, and routes clicks to file, zoom, undo and rotation
 * actions. The Load handler runs first: it publishes the instance in the static frmMain, creates
 * the SynthImage helper and a 1200x900 canvas, shows the child forms, then loads a starting JPEG.
 * Child forms and rotation code reach this state through the static fields, so frmMotif and
 * frmCanvas must exist before most methods run. Undo keeps one earlier copy per image in the
 * Second bitmaps. A timer repeats a motif rotation step in a chosen direction. A key routine
 * compares a four-value code read from a file beside the executable with one the user enters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace Real_Designer_Light
{
	public class FormMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;

		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.Windows.Forms.Timer tmrRotation;
		private System.ComponentModel.IContainer components;
		private System.Drawing.Printing.PrintDocument printDocument1;

		// 下はプログラムで作成した部品
		private FormPanel frmPanel;
		/// <summary>
		/// Created anew by ShowDialogInputKeyCode each time a code is requested.
		/// </summary>
		public static DialogInputKeyCode dlgInputKeyCode;

		/// <summary>
		/// Working motif image; OpenMotif and OpenInitialMotif replace it, rotation steps copy from
		/// it, and UndoMotif rebuilds it from bmpSecondMotif.
		/// </summary>
		public Bitmap bmpPrimeMotif;
		/// <summary>
		/// One-step undo copy of the motif, taken only by ClearMotif before it paints over the
		/// image, so UndoMotif needs an earlier ClearMotif to have something to restore.
		/// </summary>
		public Bitmap bmpSecondMotif;
		public Bitmap bmpMotifMonitor;

		/// <summary>
		/// Working canvas image that is printed and saved as is; created at 1200x900 on load and
		/// replaced at the file's own size by OpenCanvas.
		/// </summary>
		public Bitmap  bmpPrimeCanvas;
		/// <summary>
		/// One-step undo copy of the canvas, refreshed by BuidCanvas and by ClearCanvas before they
		/// change anything.
		/// </summary>
		public Bitmap  bmpSecondCanvas;

		/// <summary>
		/// 200x200 bitmap handed to synthImg by BuidCanvas.
		/// </summary>
		public Bitmap bmpSinglePattern;

		public SynthImage synthImg;

		/// <summary>
		/// Set in frmMain_Load; the rotation methods read the motif through this reference.
		/// </summary>
		public static FormMain  frmMain;

		public static FormCanvas frmCanvas;
		public static FormMotif  frmMotif;

		public static DialogNotice dlgNotice;

		public string motifFileName;
		public float zoomCanvas;
		public float zoomMotif;
		/// <summary>
		/// Guards for ShowFormMotif and ShowFormCanvas: while true, no new child form is created,
		/// and CloseFormMotif or CloseFormCanvas clear them.
		/// </summary>
		public bool  flagMotifBuilt;
		public bool  flagCanvasBuilt;

		public int  numSinglePattern;

		public Color CmnBackColor;
		
		public FormMain()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// 使用するリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		
		/// <summary>
		/// Direction for timer ticks: true steps the phase by +5, false by -5; set by AutoRotaion_R
		/// and AutoRotation_L.
		/// </summary>
		bool direction;


		/// <summary>
		/// Both codes hold four values compared one by one in CheckPermission; UserKeyCode is
		/// filled through SetUserKeyCode, TrueKeyCode from the key file.
		/// </summary>
		private short[] UserKeyCode;
		private short[] TrueKeyCode;

		public ScrollType ScrollDirection;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tmrRotation = new System.Windows.Forms.Timer(components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Name = "toolBarButton2";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Name = "toolBarButton3";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Name = "toolBarButton4";
			// 
			// tmrRotation
			// 
			this.tmrRotation.Tick += new System.EventHandler(this.tmrRotation_Tick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 708);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1012, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 16;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(150, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// FormMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1012, 730);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Realtime Designer Light 3.0";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run blocks in the message loop until the main form closes or
			// Application.Exit is called.
			Application.Run(new FormMain());
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Must come first, because the child forms and the rotation methods reach this form
			// through the static reference.
			frmMain = this;

			// メインフォーム上のマルチウインドウを有効とする
			
			UserKeyCode = new short[4];
			// Allocated on load so SetUserKeyCode has a four-slot array to copy into.
			TrueKeyCode = new short[4];

			// Has to be set before any child form is given MdiParent = this, or WinForms throws.
			IsMdiContainer = true;

			// SynthImage Class の生成
			synthImg = new SynthImage();

			// キャンバス用イメージ
			bmpPrimeCanvas = new Bitmap(1200,900);

			// BuidCanvas copies bmpPrimeCanvas, so the 1200x900 bitmap must exist before this
			// call.
			BuidCanvas();

			// キャンバス用フォームを表示						
			ShowFormCanvas();
			// モチーフ用フォームを表示
			ShowFormMotif();

			// キャンバスをクリア
			ClearCanvas(Color.White);

			// Both windows start with a 400x400 scroll area; loading the motif afterwards resizes
			// the motif window's area to the image.
			frmMotif.SetScrollBorder(400, 400);
			frmCanvas.SetScrollBorder(400,400);
			zoomCanvas = 1.0f;
			zoomMotif  = 1.0f;
			// Timerコンポーネントの周期を設定
			tmrRotation.Interval = 1050;

			// 付属のモチーフ基本イメージの読み込み
			OpenInitialMotif("SN122_L.jpg");
			OperateInformation("Realtime Designer Light の世界にようこそ!! まずはモチーフのお好きな位置をクリックしてみてください．別のモチーフを用いる場合は、「モチーフを開く」ボタンをクリックします．");

			// The panel is shown last, after frmMotif and frmCanvas exist.
			ShowFormPanel();

		}

		// ボタンパネルを表示する
		private void ShowFormPanel()
		{
			frmPanel     = new FormPanel(this);
			IsMdiContainer = true;
			frmPanel.MdiParent = this;
			frmPanel.Show();
			// Position is set after Show so it replaces the placement applied when the child is
			// shown.
			frmPanel.Top  = 200;
			frmPanel.Left = 20;

		}
		public void OperateInformation(string str)
		{
			toolStripStatusLabel1.Text = str;
		}
// 初期モチーフ画像の読み込み
		private void OpenInitialMotif(string filename)
		{
			// The relative name resolves against the working directory. Image.FromFile keeps the
			// file locked while the Image lives, so the pixels are copied into a new Bitmap and
			// fileImg is disposed, leaving bmpPrimeMotif independent of the file.
			Image fileImg = Image.FromFile(filename);
			Rectangle recImg = new Rectangle(0, 0, fileImg.Width, fileImg.Height);
			bmpPrimeMotif    = new Bitmap(fileImg.Width, fileImg.Height);
			Graphics gphInit = Graphics.FromImage(bmpPrimeMotif);
			// Equal source and target rectangles give a 1:1 pixel copy.
			gphInit.DrawImage(fileImg, recImg, recImg, GraphicsUnit.Pixel);
			gphInit.Dispose();
			// モチーフ用フォームに画像を表示
			frmMotif.SetScrollBorder(fileImg.Width, fileImg.Height);
			fileImg.Dispose();
			frmMotif.pbMotif.Image = bmpPrimeMotif;
			// The title shows the current zoom percent, looked up in frmMotif.ZoomVal by
			// ZoomLevel.
			frmMotif.Text = "モチーフ :" + frmMotif.ZoomVal[frmMotif.ZoomLevel] + "%";

			flagMotifBuilt = true;

		}

// モチーフ基本画像の選択
		public void OpenMotif()
		{
			openFileDialog1.Filter = "JPEG(*.jpg)|*.jpg";
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				motifFileName = openFileDialog1.FileName;

				// Same copy-then-dispose steps as OpenInitialMotif, so the chosen file is not left
				// locked.
				Image fileImg = Image.FromFile(motifFileName);
				Rectangle recImg = new Rectangle(0, 0, fileImg.Width, fileImg.Height);
				bmpPrimeMotif    = new Bitmap(fileImg.Width, fileImg.Height);
				Graphics gphInit = Graphics.FromImage(bmpPrimeMotif);
				gphInit.DrawImage(fileImg, recImg, recImg, GraphicsUnit.Pixel);
				gphInit.Dispose();
				// モチーフ用フォームに画像を表示
				frmMotif.SetScrollBorder(fileImg.Width, fileImg.Height);
				fileImg.Dispose();
				frmMotif.pbMotif.Image = bmpPrimeMotif;
				frmMotif.Text = "モチーフ :" + frmMotif.ZoomVal[frmMotif.ZoomLevel] + "%";
				flagMotifBuilt = true;

				OperateInformation("モチーフのお好きな位置をクリックします．必要に応じて「モチーフの拡大」，「モチーフの縮小」または，「キャンバスの拡大」，「キャンバスの縮小」ボタンをクリックします．");
				// Choosing a motif starts a new blank 1200x900 canvas bitmap.
				bmpPrimeCanvas = new Bitmap(1200,900);

			}
		}
// キャンバスを開く
		private void menuFileOpenCanvas_Click(object sender, System.EventArgs e)
		{
			OpenCanvas();
		}
// 画像の保存
		private void menuFileSaveCanvas_Click(object sender, System.EventArgs e)
		{
			OpenCanvas();
		}
// 画像の印刷
		private void menuFilePrintCanvas_Click(object sender, System.EventArgs e)
		{
			PrintCanvas();
		}

		// 印刷イベントの取得
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws the canvas at its physical size from the page's top-left corner; since callers
			// set 100 dpi first and print units are hundredths of an inch, a 1200-pixel-wide
			// canvas prints 12 inches wide.
			e.Graphics.DrawImageUnscaled(bmpPrimeCanvas, 0, 0);
		}

//キャンバスを見る
		private void viewCanvas_Click(object sender, System.EventArgs e)
		{
			ShowFormCanvas();
			bmpPrimeCanvas = new Bitmap(1200,900);

		}
// モチーフを見る
		private void viewMotif_Click(object sender, System.EventArgs e)
		{
			ShowFormMotif();
			bmpPrimeMotif = new Bitmap(400,400);
		}

	// リソース中のユーザ情報を確認
		private void CheckPermission()
		{
			// ファイルパスの取得
			string filename = null;
			// Only FileNotFoundException is caught here; other I/O errors, such as a key file
			// shorter than DetectKeyCode reads, pass to the caller.
			try{
                // パスの取得
                string[] fileEntries = Directory.GetFiles(Application.StartupPath);
                string ext;
 				for (int i = 0, n= fileEntries.Length; i<n; i++){
                    ext = Path.GetExtension(fileEntries[i]);
					if(ext == ".rtd") {
						filename = fileEntries[i];
						break;
					}
				}
				if(filename == null) {
					ExitNoPermisson();
					return;
				}
				BinaryReader inBinFile = new BinaryReader(
				    new FileStream(filename, FileMode.Open, FileAccess.Read));
				

				// A null result means the file's flag is set, so no prompt is shown.
				TrueKeyCode = DetectKeyCode(inBinFile);
				inBinFile.Close();

				// 正規版の場合
				if(TrueKeyCode == null) {
					return; // ユーザ登録されている場合は何もしない
				}
				dlgNotice = new DialogNotice();
				dlgNotice.ShowDialog();
				// ShowDialog blocks, so UserKeyCode is compared only after the input dialog has
				// closed.
				ShowDialogInputKeyCode();


				// フォームの入力キーコードのチェックルーチン
				if(TrueKeyCode[0] == UserKeyCode[0] && 
					TrueKeyCode[1] == UserKeyCode[1] && 
					TrueKeyCode[2] == UserKeyCode[2] && 
					TrueKeyCode[3] == UserKeyCode[3]) {
					// ここでリソース情報を書き換える
					UpdatePermission(filename);
				}

				else {
					NotPermitted();
				}

			}
			catch(FileNotFoundException err){
				ErrPermissonNotFound(err);
			} 
		}
		// key code の読み込み
		private short[] DetectKeyCode(BinaryReader br)
		{
			// Reads a fixed layout: 503 skipped bytes, a bool at offset 503, then four
			// little-endian Int16 values at offsets 504 to 511.
			int i;
			short[] keycode = new short[4];
			for(i = 0; i<503; i++){
				br.ReadByte();
			}
			bool flagComl = br.ReadBoolean();
			// When the flag is true the four values are not read and null is returned.
			if(flagComl == true) return null;
			for(i = 0; i<4; i++){
				keycode[i] = br.ReadInt16();
			}
			return keycode;
		}
		/// <summary>
		/// Copies exactly four entries, so key must hold at least four or an
		/// IndexOutOfRangeException is thrown.
		/// </summary>
		public void SetUserKeyCode(short[] key)
		{
			for(short i = 0; i<4; i++){
				this.UserKeyCode[i] = key[i];
			}
		}
		// アプリケーション情報の書き換え
		private void UpdatePermission(string filename)
		{
			// ファイルを開く
			// 最初の503バイトの空書き
			// ランダム化bool値の書き込み
			// ランダム化coresumeNoの空書き
			Random random = new Random();
			// FileMode.Create truncates the file; the new content keeps the shape DetectKeyCode
			// reads, 503 filler bytes, a true flag, then 8 filler bytes, so the next read returns
			// null.
			BinaryWriter bw = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
			
			int i;
			for(i = 0; i<503; i++){
				// Next(255) yields 0 to 254, so each filler byte is below 255.
				bw.Write((byte) random.Next(255));
			}
			bool flagComplete = true;
			bw.Write(flagComplete);
			for(i = 0; i<8; i++){
				bw.Write((byte) random.Next(255));
			}
			
			bw.Close();
		}
		// キーコード入力のダイアログを生成
		private void ShowDialogInputKeyCode()
		{
			dlgInputKeyCode = new DialogInputKeyCode();
			dlgInputKeyCode.ShowDialog();
			dlgInputKeyCode.Top  =100;
			dlgInputKeyCode.Left = 100;
		}
// キャンバスを開く
		public void OpenCanvas()
		{
			openFileDialog1.Filter = "JPEG(*.jpg)|*.jpg";
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				
				frmCanvas.Show();
				// Same copy-then-dispose steps as the motif loaders; the canvas takes the file's
				// pixel size.
				Image fileImg = Image.FromFile(openFileDialog1.FileName);
				Rectangle recImg = new Rectangle(0, 0, fileImg.Width, fileImg.Height);
				Rectangle recMon = new Rectangle(0, 0, frmCanvas.pbCanvas.Width, frmCanvas.pbCanvas.Height);
				bmpPrimeCanvas   = new Bitmap(fileImg.Width, fileImg.Height);
				Graphics gphCanvas = Graphics.FromImage(bmpPrimeCanvas);
				gphCanvas.DrawImage(fileImg, recImg, recImg, GraphicsUnit.Pixel);
				gphCanvas.Dispose();
				fileImg.Dispose();
				frmCanvas.pbCanvas.Image = bmpPrimeCanvas;
			}
		}
// モチーフを保存
		private void SaveMotif()
		{
			saveFileDialog1.Filter = "JPEG(*.jpg)|*.jpg";
			if(saveFileDialog1.ShowDialog() == DialogResult.OK){
				// 出力先のモチーフ画像解像度変更
				bmpPrimeMotif.SetResolution(frmMotif.prnResoH, frmMotif.prnResoV);

				string filename = saveFileDialog1.FileName;
				string ext = Path.GetExtension(filename);		// 拡張子の取得
				bmpPrimeMotif.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
		}

		// キャンバスを保存
		public void SaveCanvas()
		{
			saveFileDialog1.Filter = "JPEG(*.jpg)|*.jpg";
			if(saveFileDialog1.ShowDialog() == DialogResult.OK){
				// 印刷時のために画像解像度変更
				bmpPrimeCanvas.SetResolution(100, 100);

				string filename = saveFileDialog1.FileName;
				string ext = Path.GetExtension(filename);		// 拡張子の取得
				bmpPrimeCanvas.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
		}
// キャンバスを印刷する
		public void PrintCanvas()
		{
			if(printDialog1.ShowDialog() == DialogResult.OK){
				bmpPrimeCanvas.SetResolution(100, 100);

				// A new PrintDocument is built each time from the dialog's printer settings and
				// reuses printDocument1_PrintPage, printing one landscape page because
				// HasMorePages is never set.
				PrintDocument docPrint = new PrintDocument();
				docPrint.PrinterSettings = printDialog1.PrinterSettings;
				docPrint.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
				docPrint.DefaultPageSettings.Landscape = true;
				docPrint.Print();
			}
		}
// ペイントテストメニュー
		private void setInitColorPallet_Click(object sender, System.EventArgs e)
		{
		}
// モチーフをクリアする
		private void setClearMotif_Click(object sender, System.EventArgs e)
		{
			ClearMotif(CmnBackColor);
		}
// キャンバスをクリアする
		private void setClearCanvas_Click(object sender, System.EventArgs e)
		{
			ClearCanvas(CmnBackColor);
		}

// モチーフの処理を一つ戻す
		private void setUndoMotif_Click(object sender, System.EventArgs e)
		{
			UndoMotif();
		}
// キャンバスの処理を一つ戻す
		private void setUndoCanvas_Click(object sender, System.EventArgs e)
		{
			UndoCanvas();
		}


// モチーフフォームの表示
		public void ShowFormMotif()
		{
			// Returns early while the flag is set, so repeated calls reuse the existing window.
			if(flagMotifBuilt)	return;
			frmMotif = new FormMotif();
			frmMotif.MdiParent = this;
			frmMotif.Show();
			frmMotif.Top = 0;
			frmMotif.Left = 695;
			flagMotifBuilt = true;
		}
// モチーフをクリア
		public void ClearMotif(Color backColor)
		{
			// 取りあえず今の画像を保存
			bmpSecondMotif = new Bitmap(bmpPrimeMotif);
			
			Graphics gph = Graphics.FromImage(bmpPrimeMotif);
			gph.Clear(backColor);
			frmMotif.pbMotif.Image = bmpPrimeMotif;
			gph.Dispose();
		}
// モチーフフォームを閉じる
		public void CloseFormMotif()
		{
			flagMotifBuilt = false;
		}
// キャンバスフォームの表示


		public void ShowFormCanvas()
		{
			if(flagCanvasBuilt)	return;
		
			frmCanvas = new FormCanvas();
			frmCanvas.MdiParent = this;
			frmCanvas.Show();
			frmCanvas.Top = 310;
			frmCanvas.Left = 695;
			// The canvas window shows the current bmpPrimeCanvas object directly, so drawing into
			// that bitmap changes what it shows.
			frmCanvas.pbCanvas.Image = bmpPrimeCanvas;
			flagCanvasBuilt = true;
		}


// キャンバス
		private void ClearCanvas(Color backColor)
		{
			// 取りあえず今の画像を保存
			bmpSecondCanvas = new Bitmap(bmpPrimeCanvas);

			Graphics gph = Graphics.FromImage(bmpPrimeCanvas);
			gph.Clear(backColor);
			frmCanvas.pbCanvas.Image = bmpPrimeCanvas;
			gph.Dispose();
		}
		public void CloseFormCanvas()
		{
			flagCanvasBuilt = false;
		}

// SynthImage 内の bmpPrimeMid にキャンバス画像を転写する
		public void BuidCanvas()
		{
			// Takes the current canvas as the undo baseline, then gives synthImg a fresh 200x200
			// pattern bitmap.
			bmpSecondCanvas = new Bitmap(bmpPrimeCanvas);
			int w = 200;
			int h = 200;

			bmpSinglePattern = new Bitmap(w, h);
			synthImg.SetMidBmp(bmpSinglePattern);
		}

		// Undo 機能
		public void UndoMotif()
		{
			// The saved copy is duplicated, not swapped, so repeated undos keep restoring the same
			// image.
			bmpPrimeMotif = new Bitmap(bmpSecondMotif);
			frmMotif.DisplayImage(bmpPrimeMotif, 0, 0);
			frmMotif.curSizeX = bmpPrimeMotif.Width;
			frmMotif.curSizeY = bmpPrimeMotif.Height;
			// Scroll bounds follow the restored image's size, which can differ from the one on
			// screen.
			frmMotif.SetScrollBorder(frmMotif.curSizeX, frmMotif.curSizeY);
		}

		// Undo機能
		public void UndoCanvas()
		{
			// Same copy rule as UndoMotif; bmpSecondCanvas itself is left unchanged.
			bmpPrimeCanvas = new Bitmap(bmpSecondCanvas);
			frmCanvas.DisplayImage(bmpPrimeCanvas, 0, 0);
			frmCanvas.curSizeX = bmpPrimeCanvas.Width;
			frmCanvas.curSizeY = bmpPrimeCanvas.Height;
			frmCanvas.SetScrollBorder(frmCanvas.curSizeX, frmCanvas.curSizeY);
		}

// モチーフを比例拡大または縮小するメソッド
		public  void ZoomImage(Bitmap bmpSrc, Bitmap bmpZoom,	Rectangle rectSrc, Rectangle rectZoom)
		{
			Graphics gph = Graphics.FromImage(bmpZoom);
			// Scales by drawing the rectSrc part of bmpSrc into the rectZoom part of bmpZoom.
			gph.DrawImage(bmpSrc, rectZoom, rectSrc, GraphicsUnit.Pixel);
			gph.Dispose();
		}

		internal void btnOpenMotif_Click(object sender, System.EventArgs e)
		{
			OpenMotif();
		}

		internal void btnOpenCanvas_Click(object sender, System.EventArgs e)
		{
			OpenCanvas();
		}

		internal void btnSaveCanvas_Click(object sender, System.EventArgs e)
		{
			SaveCanvas();
		}

		internal void btnPrintCanvas_Click(object sender, System.EventArgs e)
		{
			PrintCanvas();
		}

		internal void btnExit_Click(object sender, System.EventArgs e)
		{
			ExitApplication();
		}

		internal void btnShowMotif_Click(object sender, System.EventArgs e)
		{
			ShowMotif();
		}

		internal void btnShowCanvas_Click(object sender, System.EventArgs e)
		{
			ShowCanvas();
		}

		internal void btnAbout_Click(object sender, System.EventArgs e)
		{
			ShowAbout();
		}

		internal void btnMotif_L_Click(object sender, System.EventArgs e)
		{
			MotifLarger();
		}

		internal void btnMotif_S_Click(object sender, System.EventArgs e)
		{
			MotifSmaller();
		}

		internal void btnCanvas_L_Click(object sender, System.EventArgs e)
		{
			CanvasLarger();
		}

		internal void btnCanvas_S_Click(object sender, System.EventArgs e)
		{
			CanvasSmaller();
		}

		internal void btnGoToWeb_Click(object sender, System.EventArgs e)
		{
			GoToWebSite();
		}

		internal void btnRotate_Click(object sender, System.EventArgs e)
		{
			AutoRotaion_R();
		}

		internal void btnRotateRev_Click(object sender, System.EventArgs e)
		{
			AutoRotation_L();
		}

		internal void btnStep_Click(object sender, System.EventArgs e)
		{
			StepRotation_R();
		}

		internal void btnStepRev_Click(object sender, System.EventArgs e)
		{
			StepRotation_L();
		}

		internal void btnStop_Click(object sender, System.EventArgs e)
		{
			StopRotation();
		}

		public void AutoRotation_L()
        {
			direction = false;
			// Starts repeated steps; each tick then calls RotateMotif with the direction stored
			// here.
			tmrRotation.Enabled = true;
		}

		public void AutoRotaion_R()
        {
			direction = true;
			tmrRotation.Enabled = true;
		}

		public void StepRotation_L()
        {
			tmrRotation.Enabled = false;
			// Each step works on a fresh copy of the motif rather than on bmpPrimeMotif, and stops
			// any running timer first.
			Bitmap bmpRot = new Bitmap(frmMain.bmpPrimeMotif);
			RotateMotif(bmpRot, false);
			bmpRot.Dispose();
		}

		public void StepRotation_R()
        {
			tmrRotation.Enabled = false;
			Bitmap bmpRot = new Bitmap(frmMain.bmpPrimeMotif);
			RotateMotif(bmpRot, true);
			bmpRot.Dispose();
		}


		private void tmrRotation_Tick(object sender, System.EventArgs e)
		{
			// Runs every Interval ms while the timer is enabled, using the last direction chosen.
			Bitmap bmpRot = new Bitmap(frmMain.bmpPrimeMotif);
			RotateMotif(bmpRot, direction);
			bmpRot.Dispose();
		}


// 最終ルーチン
		public void ExitApplication()
		{
			Application.Exit();
		}
// モチーフを表示する
		public void ShowMotif()
		{
			ShowFormMotif();
			frmMotif.pbMotif.Image = bmpPrimeMotif;
			OperateInformation("お好きなモチーフを開くかまたは、モチーフのお好きな位置をクリックしてください．");
		}

// キャンバスを表示する
		public void ShowCanvas()
		{
			ShowFormCanvas();
			OperateInformation("引き続き、モチーフのお好きな位置をクリックしてみてください．");
		}

// バージョン情報ボックスを表示

		public void ShowAbout()
		{
			DialogAboutBox ob = new DialogAboutBox();
			ob.ShowDialog(FormMain.frmMain);
		}


// モチーフを大きくします
		public void MotifLarger()
		{
			// ZoomLevel is held within 0 to 9 and zoomRatio is ZoomVal at that level divided by
			// 100, so an entry of 150 gives 1.5.
			if(frmMotif.ZoomLevel<9)	frmMotif.ZoomLevel++;
			else				frmMotif.ZoomLevel = 9;
			frmMotif.zoomRatio = frmMotif.ZoomVal[frmMotif.ZoomLevel] / 100f;
			frmMotif.ZoomMotif();
			
		}

// モチーフを小さくします
		public void MotifSmaller()
		{
			if(frmMotif.ZoomLevel>0)	frmMotif.ZoomLevel--;
			else				frmMotif.ZoomLevel = 0;
			frmMotif.zoomRatio = frmMotif.ZoomVal[frmMotif.ZoomLevel] / 100f;
			frmMotif.ZoomMotif();
		}
// キャンバスを大きくします
		public void CanvasLarger()
		{
			// The canvas range is 0 to 7, narrower than the motif's 0 to 9.
			if(frmCanvas.ZoomLevel<7)	frmCanvas.ZoomLevel++;
			else				frmCanvas.ZoomLevel = 7;
			frmCanvas.zoomRatio = frmCanvas.ZoomVal[frmCanvas.ZoomLevel] / 100f;
			frmCanvas.ZoomCanvas();
		}

		// キャンバスを小さくします
		public void CanvasSmaller()
		{
			if(frmCanvas.ZoomLevel>0)	frmCanvas.ZoomLevel--;
			else				frmCanvas.ZoomLevel = 0;
			frmCanvas.zoomRatio = frmCanvas.ZoomVal[frmCanvas.ZoomLevel] / 100f;
			frmCanvas.ZoomCanvas();
		}

		// モチーフを回転する

		public void RotateMotif(Bitmap bmpMon, bool direc)
		{
			// Each call moves the phase by a fixed 5 in SynthImage's units, positive for true.
			if(direc) {
				synthImg.SetDeltaPhase(5);
			}
			else {
				synthImg.SetDeltaPhase(-5);
			}
			// Order matters: the motif is shown at synthImg's xd and yd offsets, the single
			// pattern is composed, the patterns are placed, and only then is the canvas redrawn.
			frmMotif.DisplayImage(bmpMon, synthImg.xd, synthImg.yd);
			frmMotif.ComposeSinglePattern();
			frmMotif.PlacePatterns();
			frmCanvas.DisplayImage(bmpMon,0,0);
		}

		// HPメニュー
		public void GoToWebSite()
		{
			 System.Diagnostics.Process.Start("http://www.pattern-studio.example/");
		}

		// ImageBank メニュー
		public void DownloadImages()
		{
			System.Diagnostics.Process.Start("http://images.pattern-studio.example/Realtime_Designer/Default.aspx");
		}

		// RotateOne
		public void StepRotation()
        {
			// Does the same as StepRotation_R.
			tmrRotation.Enabled = false;
			Bitmap bmpRot = new Bitmap(frmMain.bmpPrimeMotif);
			RotateMotif(bmpRot, true);
			bmpRot.Dispose();
		}
		public void StopRotation()
        {
			tmrRotation.Enabled = false;
		}
		public void SetRotationSpeed(int val)
        {
			// Value is in milliseconds; a WinForms Timer throws for values below 1.
			tmrRotation.Interval = val;
		}
		private void ErrPermissonNotFound(FileNotFoundException err)
		{
			ExitNoPermisson();
		}
		private void ExitNoPermisson()
		{
			// The application exits only once the message box returns OK.
			if(MessageBox.Show("使用許諾が見つかりません. アプリケーションを終了します.",
				"使用許諾不在",
				MessageBoxButtons.OK,MessageBoxIcon.Asterisk) == DialogResult.OK){
				Application.Exit();
			}
		}
		// keycode 不正時のメッセージ
		private void NotPermitted()
		{
			if(MessageBox.Show("キーコードが不正です. アプリケーションを終了します.",
				"不正入力",
				MessageBoxButtons.OK,MessageBoxIcon.Asterisk) == DialogResult.OK){
				Application.Exit();
			}
		}
		// スクロール情報などの定数
		public enum ScrollType
		{
			/// <summary>
			/// Directions for ScrollDirection.
			/// </summary>
			LEFT,
			RIGHT,
			UP,
			DOWN
		} ;
	}
}
