/*
 * Shows the motif bitmap in a scrolling picture box and, on a click, turns the clicked motif point
 * into a pattern tiled over the canvas. A click is converted from display to motif pixels and
 * handed through Compose1 to FormMain's synthImg. Compose1 registers the motif, single-pattern and
 * canvas bitmaps, builds one pattern with Mirror8P, then tiles it with SimpleTile. Both windows
 * are then redrawn, the motif with a red cross and a green direction line at the clicked point.
 * All the bitmaps live on FormMain.frmMain and are shared with the canvas form; zooming and sizing
 * work as in FormCanvas, but with ten steps up to 500%.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// FormMotif の概要の説明です。
	/// </summary>
	public class FormMotif : System.Windows.Forms.Form
	{
		// 最大矩形数（最大パターン数）
		private const int MAXELEM = 100;

		// デフォルトのモチーフ領域のサイズ
		public const int WIDTH_DEFAULTMOTIF = 560;
		public const int HEIGHT_DEFAULTMOTIF = 400;
		// 最大のモチーフ領域のサイズ
		public const int WIDTH_MAXMOTIF = 1600;
		public const int HEIGHT_MAXMOTIF = 1600;
		// 最小のモチーフ領域のサイズ
		public const int WIDTH_MINMOTIF = 10;
		public const int HEIGHT_MINMOTIF = 10;


		public System.Windows.Forms.PictureBox pbMotif;

		// 拡大・縮小
		public int    ZoomLevel;
		public float  zoomRatio;
		/// <summary>
		/// Ten zoom steps in percent, up to 500%. ZoomLevel 3 is 100%, the level at which
		/// DisplayImage copies the motif instead of scaling it.
		/// </summary>
		public int[]  ZoomVal = new int[10];

		private System.ComponentModel.Container components;

		// 一時ファイル が持つ設定
		private Color[] ElemColor = new Color[MAXELEM];	// 各矩形の色
		private int[]  LineWidth = new int[MAXELEM];		// 各矩形の線幅
		private int[]  Xbgn = new int[MAXELEM];			// 各矩形の始点(x)
		private int[]  Ybgn = new int[MAXELEM];			// 各矩形の始点(y)
		private int[]  Xend = new int[MAXELEM];			// 各矩形の終点(x)
		private int[]  Yend = new int[MAXELEM];			// 各矩形の終点(y)
		private int[]  FlagFill = new int[MAXELEM];		// 各矩形の塗りつぶし指示フラグ

		public string curUnit;				// モチーフ画像の単位系
		public string newUnit;				// モチーフ画像の新単位系
		public float  curReso;				// モチーフ画像の解像度：dpi(dot per inch)
		public float prnResoH;				// プリンタの解像度：dpi(dot per inch)
		public float prnResoV;				// プリンタの解像度：dpi(dot per inch)
		public int    curSizeX;				// モチーフ領域の横サイズ：pixel
		public int    curSizeY;				// モチーフ領域の縦サイズ：pixel
		public int    newSizeX;				// モチーフ領域の横サイズ(dialog box 設定)：pixel
		public int    newSizeY;				// モチーフ領域の縦サイズ(dialog box 設定)：pixel

		public int    mandalaDivA;			// マンダラの分割数（内側）
		public int    mandalaDivB;			// マンダラの分割数（外側）


		public FormMotif()
		{
			InitializeComponent();

			// 拡大・縮小に関する初期化
			ZoomVal[0] = 25;
			ZoomVal[1] = 50;
			ZoomVal[2] = 75;
			ZoomVal[3] = 100;
			ZoomVal[4] = 125;
			ZoomVal[5] = 150;
			ZoomVal[6] = 175;
			ZoomVal[7] = 200;
			ZoomVal[8] = 400;
			ZoomVal[9] = 500;
			ZoomLevel = 3;
			zoomRatio = 1.0f;
			this.Text = "モチーフ" + " :" + "100" + "%";

			// プリンタの解像度に関する初期化
			curReso = 96;				// モチーフ画像の解像度＝96dpi
			prnResoH = 96;				// プリンタの解像度を取り敢えず96dpi以下に設定する
			prnResoV = 96;				// プリンタの解像度を取り敢えず96dpi以下に設定する
		}


		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMotif));
			this.pbMotif = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbMotif)).BeginInit();
			this.SuspendLayout();
			// 
			// pbMotif
			// 
			this.pbMotif.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbMotif.Location = new System.Drawing.Point(0, 0);
			this.pbMotif.Name = "pbMotif";
			this.pbMotif.Size = new System.Drawing.Size(302, 276);
			this.pbMotif.TabIndex = 0;
			this.pbMotif.TabStop = false;
			this.pbMotif.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMotif_MouseDown);
			// 
			// FormMotif
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(302, 276);
			this.Controls.Add(this.pbMotif);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMotif";
			this.Text = "モチーフ";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMotif_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMotif_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pbMotif)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		
		// モチーフ上を押した時にキャンバスに漣を生成する
		private void pbMotif_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// 表示領域からモチーフ画像への変換
			int Xorg, Yorg;
			// The click is in scaled display pixels, and dividing by zoomRatio gives motif pixels:
			// a click at x = 300 with zoomRatio 2 maps to x = 150, truncated toward zero.
			Xorg = (int)(e.X / zoomRatio);
			Yorg = (int)(e.Y / zoomRatio);
			// 表示領域の中心位置を記録する
			FormMain.frmMain.synthImg.xd = e.X;
			FormMain.frmMain.synthImg.yd = e.Y;

			// モチーフ用のビットマップとモチーフ展開後のビットマップを退避しておく
			Bitmap	bmpMotifBackup = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			Bitmap	bmpCanvasBackup = new Bitmap(FormMain.frmMain.bmpPrimeCanvas);

			// The mark is placed at e.X, e.Y because DisplayImage draws it on the already scaled
			// image, where display coordinates apply directly.
			DisplayImage(bmpMotifBackup, e.X, e.Y);
			bmpMotifBackup.Dispose();

			// 入力をorgで受け取る
			this.Cursor = Cursors.WaitCursor;
			// Composition runs on the UI thread, so the wait cursor stays up until Default is
			// restored after the canvas is redrawn.
			Compose1(Xorg, Yorg);
			// キャンバス画像を呼び出す
			FormMain.frmCanvas.DisplayImage(bmpCanvasBackup, 0, 0);
			bmpCanvasBackup.Dispose();
			this.Cursor = Cursors.Default;

			// プログラムの稼働状況を表示
			FormMain.frmMain.OperateInformation("キャンバスを保存する場合は「キャンバスの保存」ボタンをクリックします． また，キャンバスを印刷する場合は「キャンバスの印刷」ボタンをクリックします．");
		}
		

		/// <summary>
		/// The order is fixed: the point is set on synthImg first, the single pattern is built
		/// next, and tiling runs only after that build.
		/// </summary>
		public void Compose1(int X, int Y)
		{
				// synthImg が持つ画像を更新
				FormMain.frmMain.synthImg.SetPoint(X, Y);

				// 単位パターンを生成
				ComposeSinglePattern();
				// 単位パターンをキャンバスに敷き詰める
				PlacePatterns();
		}


		/// <summary>
		/// Draws a red circle of radius 4 and a 24-pixel cross at (X, Y), plus a green line of
		/// length zoomRatio × (sizeRepeatX + sizeRepeatY) / 4 at synthImg.phase degrees. For
		/// example, repeats of 200 and 200 at zoomRatio 1 and phase 90 give a 100-pixel line;
		/// because Y grows downward, it points straight down.
		/// </summary>
		public void MarkPoint(Bitmap bmpMon, int X, int Y)
		{// 押下箇所のマーク
			Pen			pn1;
			Graphics	pg1;
			int MarkSize1 = 4;
			int MarkSize2 = 12;
			int Xp1, Yp1;
			double  angRad, rad;

			angRad = FormMain.frmMain.synthImg.phase * System.Math.PI / 180.0;
			rad = (zoomRatio * ((double)FormMain.frmMain.synthImg.sizeRepeatX + (double)FormMain.frmMain.synthImg.sizeRepeatY) / 4);
			Xp1 = (int)(rad * System.Math.Cos(angRad)) + X;
			Yp1 = (int)(rad * System.Math.Sin(angRad)) + Y;
			

			pg1 = Graphics.FromImage(bmpMon);
			pn1 = new Pen(Color.Red, 1);
			pg1.DrawEllipse(pn1 , X - MarkSize1 , Y - MarkSize1 , 2*MarkSize1 , 2*MarkSize1);
			pg1.DrawLine(pn1 , X - MarkSize2 , Y , X + MarkSize2 , Y );
			pg1.DrawLine(pn1 , X , Y - MarkSize2 , X , Y + MarkSize2 );
			pn1.Dispose();
			pn1 = new Pen(Color.LimeGreen, 1);
			pg1.DrawLine(pn1 , X , Y , Xp1 , Yp1 );
			pn1.Dispose();
			pg1.Dispose();
		}



		/// <summary>
		/// Rebuilds the displayed motif from bmpPrimeMotif at zoomRatio, then updates the title
		/// from ZoomVal[ZoomLevel] and the scroll area. Unlike DisplayImage, it draws no point
		/// mark.
		/// </summary>
		public void ZoomMotif()
		{// モチーフ画像を拡大・縮小する
			Bitmap		bmpOut;
			int			Xdst, Ydst;
			Rectangle	rtSrc,rtDst;

			// 拡大・縮小領域の設定
			Xdst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeMotif.Width);
			Ydst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeMotif.Height);

			// 拡大・縮小
			rtSrc = new Rectangle(0,0,FormMain.frmMain.bmpPrimeMotif.Width,FormMain.frmMain.bmpPrimeMotif.Height);
			rtDst = new Rectangle(0,0,Xdst,Ydst);
			bmpOut = new Bitmap(Xdst,Ydst);
			FormMain.frmMain.ZoomImage(FormMain.frmMain.bmpPrimeMotif,bmpOut,rtSrc,rtDst);

			// モチーフ表示先に転送
			Image imgOld = pbMotif.Image;
			pbMotif.Image = bmpOut;
			if(imgOld != null && imgOld != FormMain.frmMain.bmpPrimeMotif) imgOld.Dispose();

			// 拡大・縮小率を表示
			this.Text = "モチーフ" + " :" + ZoomVal[ZoomLevel]+ "%";

			// スクロールバーの位置を設定する
			SetScrollBorder(Xdst, Ydst);
		}

		
		
		/// <summary>
		/// Sets the motif as synthImg's source, bmpSinglePattern as its middle bitmap and the
		/// canvas as its destination, with direction 0, then calls Mirror8P with 0.
		/// </summary>
		public void ComposeSinglePattern()
		{// 単位パターンの生成

			// synthImgに画像を登録する
			FormMain.frmMain.synthImg.SetSrcBmp(FormMain.frmMain.bmpPrimeMotif);
			FormMain.frmMain.synthImg.SetMidBmp(FormMain.frmMain.bmpSinglePattern);
			FormMain.frmMain.synthImg.SetDstBmp(FormMain.frmMain.bmpPrimeCanvas);
			FormMain.frmMain.synthImg.SetDirection(0);

			// 合成
			FormMain.frmMain.synthImg.Mirror8P(0);

		}
		
		
		public void PlacePatterns()
		{// ビットマップ上にパターンを配置する

			// パターンを敷き詰める
			FormMain.frmMain.bmpSecondCanvas.Dispose();
			FormMain.frmMain.bmpSecondCanvas = new Bitmap(FormMain.frmMain.bmpPrimeCanvas); // 敷き詰め済みの図
			FormMain.frmMain.synthImg.SimpleTile();
		}
		
		
		/// <summary>
		/// Unlike closing the canvas window, closing this one also clears flagMotifBuilt on the
		/// main form.
		/// </summary>
		private void FormMotif_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			FormMain.frmMain.CloseFormMotif();

			FormMain.frmMain.flagMotifBuilt = false;

			FormMain.frmMain.OperateInformation("モチーフを再度表示する場合は、「モチーフを表示」ボタンをクリックします．");
		}

		
		
		/// <summary>
		/// Performs the same stretch as the canvas ExpandImage, but on the motif: the old bitmap is
		/// kept as bmpSecondMotif, and the new expW×expH bitmap is shown unscaled.
		/// </summary>
		public void ExpandImage(int orgW, int orgH, int expW, int expH)
		{// 画素サイズを拡大する
			Rectangle rOrg = new Rectangle(0, 0, orgW, orgH);
			Rectangle rExp = new Rectangle(0, 0, expW, expH);
			Graphics  g;

			// ビットマップを退避して、新規にビットマップを作成する
			FormMain.frmMain.bmpSecondMotif = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			FormMain.frmMain.bmpPrimeMotif = new Bitmap(expW,expH);

			// 退避させたビットマップの図を拡大して新しいビットマップに転送する
			g = Graphics.FromImage(FormMain.frmMain.bmpPrimeMotif);
			g.DrawImage(FormMain.frmMain.bmpSecondMotif, rExp, rOrg, GraphicsUnit.Pixel);
			g.Dispose();

			// モチーフ表示先に転送
			FormMain.frmMotif.pbMotif.Image = FormMain.frmMain.bmpPrimeMotif;

		}
		
				
		/// <summary>
		/// Converts size to pixels as the canvas SetImageParms does: 5 cm at 96 dpi gives 96 × 5 /
		/// 2.54 = 188.98, truncated to 188. An unknown unit yields 100×100.
		/// </summary>
		public void SetImageParms(string unit, float reso, int width, int height)
		{// モチーフのビットマップ画像のサイズを設定
			int newW, newH;

			newW = 100;
			newH = 100;

			switch (unit)
			{
				case "pix(ピクセル)":
					newW = width;
					newH = height;
					break;
				case "mm(ミリ)":
					newW = (int)(reso * width / 25.4);
					newH = (int)(reso * height / 25.4);
					break;
				case "cm(センチ)":
					newW = (int)(reso * width / 2.54);
					newH = (int)(reso * height / 2.54);
					break;
				case "inch(インチ)":
					newW = (int)(reso * width);
					newH = (int)(reso * height);
					break;
			}

			FormMain.frmMain.bmpPrimeMotif = new Bitmap(newW, newH);	// ビットマップ用の器を用意する
			Graphics		pg1 = Graphics.FromImage(FormMain.frmMain.bmpPrimeMotif);
			pg1.Clear(Color.White);
			pg1.Dispose();
			pbMotif.Image = FormMain.frmMain.bmpPrimeMotif;


			// モチーフ画像の設定を保存しておく
			curReso = reso;
			curSizeX = newW;
			curSizeY = newH;

		}
		
		
		/// <summary>
		/// The scroll area follows the displayed, zoomed size, so at 200% a 560×400 motif scrolls
		/// over 1120×800.
		/// </summary>
		public void SetScrollBorder(int borderW, int borderH)
		{// スクロールバーの表示範囲を設定する
			Size borderSz = new Size();
			borderSz.Width =  borderW;
			borderSz.Height = borderH;
			this.AutoScrollMinSize = borderSz;
		}
		
		
		/// <summary>
		/// Builds the shown motif image as a new bitmap: a scaled copy when zoomed, or a plain copy
		/// at 100%. Either way, the red and green mark never lands on bmpPrimeMotif. The bitmap
		/// passed in is not read, because the parameter is reassigned.
		/// </summary>
		public void DisplayImage(Bitmap bmpMon, int Xmark, int Ymark)
		{

			int			Xdst, Ydst;
			Rectangle	rtSrc, rtDst;


			// モチーフ拡大・縮小領域の設定
			Xdst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeMotif.Width);
			Ydst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeMotif.Height);

			// 拡大・縮小
			rtSrc = new Rectangle(0,0,FormMain.frmMain.bmpPrimeMotif.Width,FormMain.frmMain.bmpPrimeMotif.Height);
			rtDst = new Rectangle(0,0,Xdst,Ydst);
			
			if(this.ZoomLevel!=3)
			{
				bmpMon = new Bitmap(Xdst,Ydst);
				FormMain.frmMain.ZoomImage(FormMain.frmMain.bmpPrimeMotif, bmpMon, rtSrc, rtDst);
			}
			else
			{
				bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			}

			MarkPoint(bmpMon, Xmark, Ymark);
			// The marked copy shown last time is let go; the motif bitmap itself stays.
			Image imgOld = pbMotif.Image;
			pbMotif.Image = bmpMon;
			if(imgOld != null && imgOld != FormMain.frmMain.bmpPrimeMotif) imgOld.Dispose();
		}

		
		
		/// <summary>
		/// Pressing Ctrl while this form has focus activates the main form.
		/// </summary>
		private void FormMotif_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{// キーイベント	
			if(e.KeyCode == Keys.ControlKey)
			{
				FormMain.frmMain.Activate();
			}
		}
		

	}
}
