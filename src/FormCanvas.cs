/*
 * Shows the shared canvas bitmap held by FormMain in a scrolling picture box, scaled by the
 * current zoom ratio. SetImageParms and ExpandImage replace FormMain.frmMain.bmpPrimeCanvas and
 * show it directly in pbCanvas. ZoomCanvas and DisplayImage instead draw a scaled copy into
 * pbCanvas and dispose the copy they replace, but not the canvas bitmap itself. ZoomLevel picks
 * the percentage shown in the title from ZoomVal, while zoomRatio, which is set elsewhere, drives
 * the actual scaling, so callers must keep the two in step. ZoomCanvas ends by resizing the scroll
 * area to the scaled size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Real_Designer_Light
{
	/// <summary>
	/// Summary description for FormCanvas.
	/// </summary>
	public class FormCanvas : System.Windows.Forms.Form
	{
		public const int WIDTH_MAXCANVAS = 4000;
		public const int HEIGHT_MAXCANVAS = 4000;
		// 最小のキャンバス領域のサイズ
		public const int WIDTH_MINCANVAS = 10;
		public const int HEIGHT_MINCANVAS = 10;


		public System.Windows.Forms.PictureBox pbCanvas;

		private System.ComponentModel.Container components;

		// 拡大・縮小
		public int ZoomLevel;
		/// <summary>
		/// Zoom steps in percent. ZoomLevel indexes this array, and index 3 (100%) is the level at
		/// which ZoomCanvas leaves mouse input on pbCanvas enabled.
		/// </summary>
		public int[] ZoomVal = new int[8];

		public string curUnit;				// モチーフ画像の単位系
		public string newUnit;				// モチーフ画像の新単位系
		public float  curReso;				// モチーフ画像の解像度：dpi(dot per inch)
		public float prnResoH;				// プリンタの解像度：dpi(dot per inch)
		public float prnResoV;				// プリンタの解像度：dpi(dot per inch)
		public int    curSizeX;				// モチーフ領域の横サイズ：pixel
		public int    curSizeY;				// モチーフ領域の縦サイズ：pixel
		public int    newSizeX;				// モチーフ領域の横サイズ(dialog box 設定)：pixel
		public int    newSizeY;				// モチーフ領域の縦サイズ(dialog box 設定)：pixel

		/// <summary>
		/// Display scale factor applied to bitmap sizes; for example, 1.5 turns a 400×300 canvas
		/// into 600×450 on screen.
		/// </summary>
		public float  zoomRatio;
		public int Xo_dsp, Yo_dsp;			//表示領域とモチーフ座標の差分



		public FormCanvas()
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
			ZoomLevel = 3;
			zoomRatio = 1.0f;
			this.Text = "キャンバス" + " :" + ZoomVal[ZoomLevel].ToString() + "%";

			// プリンタの解像度に関する初期化
			curReso = 96;				// モチーフ画像の解像度＝96dpi
			prnResoH = 96;				// プリンタの解像度を取り敢えず96dpi以下に設定する
			prnResoV = 96;				// プリンタの解像度を取り敢えず96dpi以下に設定する

			// 拡大・縮小後の表示位置の初期化
			Xo_dsp=0;
			Yo_dsp=0;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCanvas));
			this.pbCanvas = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pbCanvas)).BeginInit();
			this.SuspendLayout();
			// 
			// pbCanvas
			// 
			this.pbCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbCanvas.Location = new System.Drawing.Point(0, 0);
			this.pbCanvas.Name = "pbCanvas";
			this.pbCanvas.Size = new System.Drawing.Size(302, 276);
			this.pbCanvas.TabIndex = 0;
			this.pbCanvas.TabStop = false;
			// 
			// FormCanvas
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(302, 276);
			this.Controls.Add(this.pbCanvas);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormCanvas";
			this.Text = "キャンバス";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCanvas_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCanvas_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pbCanvas)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Sizes come from Convert.ToInt32, which rounds halves to even, so 0.5 × 301 gives 150,
		/// not 151.
		/// </summary>
		public void ZoomCanvas()
		{// キャンバス画像を拡大・縮小する

			Bitmap		bmp1;
			int			Xdst, Ydst;
			Rectangle	rtSrc, rtDst;

			// 拡大・縮小領域の設定
			Xdst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Width);
			Ydst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Height);
			
			// 拡大・縮小
			bmp1 = new Bitmap(Xdst, Ydst);
			rtSrc = new Rectangle(0, 0, FormMain.frmMain.bmpPrimeCanvas.Width, FormMain.frmMain.bmpPrimeCanvas.Height);
			rtDst = new Rectangle(0, 0, Xdst, Ydst);
			FormMain.frmMain.ZoomImage(FormMain.frmMain.bmpPrimeCanvas, bmp1, rtSrc, rtDst);
			
			// キャンバス表示先に転送
			Image imgOld = FormMain.frmCanvas.pbCanvas.Image;
			FormMain.frmCanvas.pbCanvas.Image = bmp1;
			// Only the previous scaled copy is disposed. If pbCanvas was still showing
			// bmpPrimeCanvas itself, as it is after SetImageParms or ExpandImage, that bitmap is
			// left alive.
			if(imgOld != null && imgOld != FormMain.frmMain.bmpPrimeCanvas) imgOld.Dispose();

			// 拡大・縮小率を表示
			FormMain.frmCanvas.Text = "キャンバス" + " :" + ZoomVal[ZoomLevel].ToString() + "%";
			
			// キャンバスを拡大・縮小をした時には、表示領域のマウスイベントを無効にする
			if(ZoomLevel!=3)
			{
				pbCanvas.Enabled = false;
			}
			else
			{
				pbCanvas.Enabled = true;
			}

			// スクロールバーの位置を設定する
			SetScrollBorder(Xdst, Ydst);
		}

		
		/// <summary>
		/// Tells the main form the canvas window is gone and shows a hint on how to bring it back.
		/// </summary>
		private void FormCanvas_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			FormMain.frmMain.CloseFormCanvas();

			// キャンバス領域を隠していても作図フラグをfalseにはしない

			FormMain.frmMain.OperateInformation("キャンバスを再度表示する場合は、「キャンバスを表示」ボタンをクリックします．");
		}
		
		
		
		/// <summary>
		/// Stretches the top-left orgW×orgH area of the old canvas over a new expW×expH bitmap; for
		/// example, 100×100 into 200×200 doubles every pixel. The old pixels are kept as
		/// bmpSecondCanvas, and pbCanvas is pointed at the new bitmap unscaled, whatever the
		/// current zoom.
		/// </summary>
		public void ExpandImage(int orgW, int orgH, int expW, int expH)
		{// 画素サイズを拡大する
			Rectangle rOrg = new Rectangle(0, 0, orgW, orgH);
			Rectangle rExp = new Rectangle(0, 0, expW, expH);
			Graphics  g;

			// ビットマップを退避して、新規にビットマップを作成する
			FormMain.frmMain.bmpSecondCanvas = new Bitmap(FormMain.frmMain.bmpPrimeCanvas);
			FormMain.frmMain.bmpPrimeCanvas = new Bitmap(expW,expH);

			// 退避させたビットマップの図を拡大して新しいビットマップに転送する
			g = Graphics.FromImage(FormMain.frmMain.bmpPrimeCanvas);
			g.DrawImage(FormMain.frmMain.bmpSecondCanvas, rExp, rOrg, GraphicsUnit.Pixel);
			g.Dispose();

			// キャンバス表示先に転送
			FormMain.frmCanvas.pbCanvas.Image = FormMain.frmMain.bmpPrimeCanvas;

		}
		
		/// <summary>
		/// Converts the requested size to pixels at reso dpi, truncating the result: 100 mm at 96
		/// dpi is 96 × 100 / 25.4 = 377.95, so 377 pixels. A unit string that matches no case
		/// leaves the 100×100 default.
		/// </summary>
		public void SetImageParms(string unit, float reso, int width, int height)
		{// キャンバスのビットマップ画像のサイズを設定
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

			// The new bitmap replaces the shared canvas and is cleared to white, so earlier
			// drawing is dropped; curSizeX and curSizeY then record its pixel size.
			FormMain.frmMain.bmpPrimeCanvas = new Bitmap(newW, newH);	// ビットマップ用の器を用意する
			Graphics		pg1 = Graphics.FromImage(FormMain.frmMain.bmpPrimeCanvas);
			pg1.Clear(Color.White);
			pg1.Dispose();
			pbCanvas.Image = FormMain.frmMain.bmpPrimeCanvas;

			// キャンバス画像の設定を保存しておく
			curReso = reso;
			curSizeX = newW;
			curSizeY = newH;

		}
		
		/// <summary>
		/// Setting AutoScrollMinSize to the displayed image size makes the form show scroll bars
		/// whenever that image is larger than the client area.
		/// </summary>
		public void SetScrollBorder(int borderW, int borderH)
		{// スクロールバーの表示範囲を設定する
			Size borderSz = new Size();
			borderSz.Width =  borderW;
			borderSz.Height = borderH;
			this.AutoScrollMinSize = borderSz;
		}

		
		/// <summary>
		/// Scales the canvas, starting from (Xorg, Yorg), into a new bitmap sized for the whole
		/// canvas at zoomRatio and shows it in pbCanvas. The bitmap passed in is not read, because
		/// the parameter is reassigned to the new bitmap.
		/// </summary>
		public void DisplayImage(Bitmap bmpMon, int Xorg, int Yorg)
		{			
			int			Xdst, Ydst;
			Rectangle	rtSrc,rtDst;

			// 拡大・縮小領域の設定
			Xdst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Width);
			Ydst = System.Convert.ToInt32(zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Height);

			// 拡大・縮小
			rtSrc = new Rectangle(Xorg,Yorg,FormMain.frmMain.bmpPrimeCanvas.Width,FormMain.frmMain.bmpPrimeCanvas.Height);
			rtDst = new Rectangle(0,0,Xdst,Ydst);
			bmpMon = new Bitmap(Xdst,Ydst);
			FormMain.frmMain.ZoomImage(FormMain.frmMain.bmpPrimeCanvas, bmpMon, rtSrc, rtDst);
			// The shown copy made last time is let go; the canvas bitmap itself stays.
			Image imgOld = pbCanvas.Image;
			pbCanvas.Image = bmpMon;
			if(imgOld != null && imgOld != FormMain.frmMain.bmpPrimeCanvas) imgOld.Dispose();
		}

		
		
		/// <summary>
		/// Pressing Ctrl while this form has focus activates the main form.
		/// </summary>
		private void FormCanvas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{// キーイベント	
			if(e.KeyCode == Keys.ControlKey)
			{
				FormMain.frmMain.Activate();
            }
		}
		
	}
}
