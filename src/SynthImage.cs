/*
 * Builds symmetric pattern tiles by sampling a source bitmap, and tiles a single pattern over an
 * output bitmap. Each Mirror and Mandala method reads bmpSrc around the extraction point (Xc, Yc),
 * rotating every local offset by phase degrees, and writes the picked colours into bmpMid under
 * its own reflection or rotation scheme. These methods therefore depend on state set beforehand
 * through SetSrcBmp, SetMidBmp, SetPoint and SetPhase. MoveHorizontal and MoveVertical step the
 * extraction point across the size of FormMain.frmMotif in raster order. SimpleTile instead
 * repeats FormMain.frmMain.bmpSinglePattern across bmpDst, which SetDstBmp must have set.
 */
using System;
using System.Drawing;
namespace Real_Designer_Light
{
	public class SynthImage
	{
		//クラス変数の定義
		Bitmap bmpSrc, bmpMid, bmpDst;
		/// <summary>
		/// Xc, Yc is the extraction point in bmpSrc pixels. sizeRepeatX and sizeRepeatY give the
		/// pattern area the Mirror methods fill in bmpMid. numRepeatX, numRepeatY, tileXo, tileYo,
		/// OffsetX and OffsetY drive SimpleTile.
		/// </summary>
		public int Xc, Yc, xd, yd, OffsetX, OffsetY, tileXo, tileYo, sizeRepeatX, sizeRepeatY, numRepeatX, numRepeatY;
		public int IntervalX, IntervalY;//タイリングのインターバルX,Y
		public int direction;					//対象モード	
		/// <summary>
		/// Held in degrees; every sampling method converts it to radians and rotates its source
		/// offsets by it.
		/// </summary>
		public double phase;					//対象模様の方向	

		/// <summary>
		/// Defaults give a 200 by 200 pattern tiled 12 across and 9 down. Xc, Yc and phase keep
		/// their default of 0, and no bitmap is set yet.
		/// </summary>
		public SynthImage()
		{
			//変数の初期化
			OffsetX = 0;
			OffsetY = 0;
			tileXo = 0;
			tileYo = 0;
			sizeRepeatX = 200;
			sizeRepeatY = 200;
			numRepeatX = 12;
			numRepeatY = 9;
			IntervalX = 0;
			IntervalY = 0;
			direction = 0;
		}
		//変数の設定：出力イメージ変数
		public void SetDstBmp(Bitmap bitmap)
		{
			bmpDst = bitmap;
		}

		//変数の設定：中間イメージ変数
		public void SetMidBmp(Bitmap bitmap)
		{
			bmpMid = bitmap;
		}

		//変数の設定：ソースイメージ変数
		public void SetSrcBmp(Bitmap bitmap)
		{
			bmpSrc = bitmap;
		}

		//変数の設定：対象モード
		public void SetDirection(int valDirec)
		{
			direction = valDirec;
		}

		//変数の設定：繰り返し回数
		public void SetNumRepeat(int valNumRepeatX, int valNumRepeatY)
		{
			numRepeatX = valNumRepeatX;
			numRepeatY = valNumRepeatY;
		}

		//変数の設定：繰り返しサイズ
		public void SetSizeRepeat(int valSizeRepeatX, int valSizeRepeatY)
		{
			sizeRepeatX = valSizeRepeatX;
			sizeRepeatY = valSizeRepeatY;
		}

		//変数の設定：タイリングオフセット
		public void SetOffset(int offsetX, int offsetY)
		{
			OffsetX = offsetX;
			OffsetY = offsetY;
		}

		//変数の設定：シングルパターンのタイル間隔
		public void SetInterval(int offsetX, int offsetY)
		{
			IntervalX = offsetX;
			IntervalY = offsetY;
		}

		//変数の設定：抽出位相
		public void SetPhase(double valPhase)
		{
			phase = valPhase;
		}

		//変数の設定：抽出位相増分
		public void SetDeltaPhase(double valPhase)
		{
			// Only one correction is applied. For example, 350 + 20 gives 370 and then 10, and 10
			// - 30 gives -20 and then 340. Exactly 360 and exactly 0 are kept as they are, and a
			// step larger than 360 in size can leave the value outside 0 to 360.
			phase = phase + valPhase;

			//360度を超えたら360度を引く
			if (phase > 360)
			{
				phase = phase - 360;
			}
			//0度以下になったら360度を加える
			if (phase < 0)
			{
				phase = phase + 360;
			}
		}

		//変数の設定：抽出位置
		public void SetPoint(int X, int Y)
		{
			Xc = X;			//x座標
			Yc = Y;			//y座標
		}

		//抽出位置の移動：水平方向
		public void MoveHorizontal(bool scanDirection, int scanResolution)
		{
			//畳み込み積分における移動（水平方向）
			if (scanDirection == true)
			{
				// Row-by-row forward scan. With width 300 and step 10, Xc = 295 becomes 305, which
				// resets Xc to 0 and moves Yc down one step. Passing the bottom returns to (0, 0).
				Xc += scanResolution;
				if (Xc >= FormMain.frmMotif.Width)
				{
					Xc = 0;
					Yc += scanResolution;
					if (Yc >= FormMain.frmMotif.Height)
					{
						Xc = 0;
						Yc = 0;
					}
				}
			}
			else
			{
				// Backward scan. Reaching 0 already counts as passing the left edge, so Xc jumps
				// to Width - 1 and Yc moves up. Reaching Yc <= 0 restarts at the bottom-right
				// pixel.
				Xc -= scanResolution;
				if (Xc <= 0)
				{
					Xc = FormMain.frmMotif.Width - 1;
					Yc -= scanResolution;
					if (Yc <= 0)
					{
						Xc = FormMain.frmMotif.Width - 1;
						Yc = FormMain.frmMotif.Height - 1;
					}
				}
			}
		}

		//抽出位置の移動：垂直方向
		public void MoveVertical(bool scanDirection, int scanResolution)
		{
			//畳み込み積分における移動（垂直方向）
			if (scanDirection == true)
			{
				// Same scan as MoveHorizontal with the axes swapped. Yc runs down a column, and
				// overflow moves Xc one step right and restarts Yc at 0.
				Yc += scanResolution;
				if (Yc >= FormMain.frmMotif.Height)
				{
					Xc += scanResolution;
					Yc = 0;
					if (Xc >= FormMain.frmMotif.Width)
					{
						Xc = 0;
						Yc = 0;
					}
				}
			}
			else
			{
				// Reverse column scan. A value of 0 counts as passing the edge, as in
				// MoveHorizontal.
				Yc -= scanResolution;
				if (Yc <= 0)
				{
					Xc -= scanResolution;
					Yc = FormMain.frmMotif.Height - 1;
					if (Xc <= 0)
					{
						Xc = FormMain.frmMotif.Width - 1;
						Yc = FormMain.frmMotif.Height - 1;
					}
				}
			}
		}

		//画像抽出・変換：平面模様への変換
		public void MirrorPlain(int type)
		{
			int i, j;
			int widthSrc, heightSrc;
			double s, r;

			int hosei_x, hosei_y;
			Color color;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			// Centres the sampled square on (Xc, Yc). Output pixel (i, j) reads the source at the
			// rotated offset (i - hosei_x, j - hosei_y). With phase 90 this becomes s = Xc - (j -
			// hosei_y) and r = Yc + (i - hosei_x).
			hosei_x = sizeRepeatX / 2;
			hosei_y = sizeRepeatY / 2;

			for (j = 0; j < sizeRepeatY; j++)
			{
				for (i = 0; i < sizeRepeatX; i++)
				{
					s = Math.Cos(radian) * (i - hosei_x) - Math.Sin(radian) * (j - hosei_y) + Xc;
					r = Math.Sin(radian) * (i - hosei_x) + Math.Cos(radian) * (j - hosei_y) + Yc;

					// Pixels whose source point falls outside bmpSrc are skipped, so they keep
					// whatever bmpMid already held. The truncating cast is a floor here because s
					// and r are known to be non-negative.
					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						color = bmpSrc.GetPixel((int)s, (int)r);
						// Type 0 copies, type 1 flips left-right, type 2 flips top-bottom, and any
						// other type writes nothing. bmpMid must be at least sizeRepeatX by
						// sizeRepeatY, since the writes are not bounds-checked.
						switch (type)
						{
							case 0:
								bmpMid.SetPixel(i, j, color);
								break;
							case 1:
								bmpMid.SetPixel(sizeRepeatX - i - 1, j, color);
								break;
							case 2:
								bmpMid.SetPixel(i, sizeRepeatY - j - 1, color);
								break;
						}
					}
				}
			}
		}

		//平面模様から２回対称模様への変換（左右反転）
		public void Mirror2P_LR(int type)
		{
			int i, j;
			int width_half, height_half;
			int row1x, row2x;
			int widthSrc, heightSrc;
			double s, r;
			Color color;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			width_half = sizeRepeatX / 2;
			height_half = sizeRepeatY / 2;

			// For an even width of 200, row1x = 100 and row2x = 99, so the two halves fill columns
			// 100–199 and 99–0. For an odd width of 201, both are 100, width_half is 101, and
			// column 100 is written twice with the same colour.
			if (sizeRepeatX % 2 == 0)
			{
				width_half = sizeRepeatX / 2;
				row1x = width_half;
			}
			else
			{
				width_half = sizeRepeatX / 2 + 1;
				row1x = width_half - 1;
			}
			row2x = width_half - 1;

			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			for (j = 0; j < sizeRepeatY; j++)
			{
				for (i = 0; i < width_half; i++)
				{
					// The sample column i runs outward from Xc along the rotated x axis, so the
					// mirror axis lies on the extraction point. Rows are centred on Yc by
					// subtracting height_half.
					s = Math.Cos(radian) * i - Math.Sin(radian) * (j - height_half) + Xc;
					r = Math.Sin(radian) * i + Math.Cos(radian) * (j - height_half) + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						color = bmpSrc.GetPixel((int)s, (int)r);
						// Type 0 puts the samples taken at the axis in the middle columns. Type 1
						// reverses i, so those samples land on the outer edges instead.
						switch (type)
						{
							case 0:
								bmpMid.SetPixel(row1x + i, j, color);
								bmpMid.SetPixel(row2x - i, j, color);
								break;
							case 1:
								bmpMid.SetPixel(row1x + (width_half - i - 1), j, color);
								bmpMid.SetPixel(row2x - (width_half - i - 1), j, color);
								break;
						}
					}
				}
			}
		}

		//平面模様から２回対称模様への変換（上下反転）
		public void Mirror2P_UD(int type)
		{
			int i, j;
			int width_half, height_half;
			int row1, row2;
			int widthSrc, heightSrc;
			double s, r;
			Color color;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			width_half = sizeRepeatX / 2;
			height_half = sizeRepeatY / 2;

			// Vertical counterpart of Mirror2P_LR. For 200 rows, row1 = 100 and row2 = 99. For 201
			// rows, both are 100 and height_half is 101.
			if (sizeRepeatY % 2 == 0)
			{
				height_half = sizeRepeatY / 2;
				row1 = height_half;
			}
			else
			{
				height_half = sizeRepeatY / 2 + 1;
				row1 = height_half - 1;
			}
			row2 = height_half - 1;

			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			for (j = 0; j < height_half; j++)
			{
				for (i = 0; i < sizeRepeatX; i++)
				{
					// Rows run outward from Yc along the rotated y axis, and columns are centred
					// on Xc.
					s = Math.Cos(radian) * (i - width_half) - Math.Sin(radian) * j + Xc;
					r = Math.Sin(radian) * (i - width_half) + Math.Cos(radian) * j + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						color = bmpSrc.GetPixel((int)s, (int)r);
						// Type 0 places the axis samples at the middle rows, while type 1 places
						// them at the top and bottom edges. Other types write nothing.
						switch (type)
						{
							case 0:
								bmpMid.SetPixel(i, row1 + j, color);
								bmpMid.SetPixel(i, row2 - j, color);
								break;
							case 1:
								bmpMid.SetPixel(i, row1 + (height_half - j - 1), color);
								bmpMid.SetPixel(i, row2 - (height_half - j - 1), color);
								break;
						}
					}
				}
			}
		}

		//平面模様から２回対称模様への変換（４５度方向鏡映）
		public void Mirror2P_45deg(int type)
		{
			int i, j, start = 0;
			int widthSrc, heightSrc;
			double s, r;
			Color color;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			for (j = 0; j < sizeRepeatY; j++)
			{
				// Any type other than 0 or 1 leaves start at 0, so it behaves like type 0.
				switch (type)
				{
					case 0:
						start = 0;
						break;
					case 1:
						start = j;
						break;
				}
				for (i = start; i < sizeRepeatX; i++)
				{
					// Sampling is not centred: (Xc, Yc) is the corner of the sampled square, and
					// it lies on the mirror diagonal.
					s = Math.Cos(radian) * i - Math.Sin(radian) * j + Xc;
					r = Math.Sin(radian) * i + Math.Cos(radian) * j + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						color = bmpSrc.GetPixel((int)s, (int)r);
						// Each sample is also written transposed, so bmpMid must be at least
						// max(sizeRepeatX, sizeRepeatY) in both directions. Because later rows
						// overwrite earlier ones, type 0 ends with every pixel (x, y) taken from
						// source offset (min, max), the half where i <= j. Type 1 only samples i
						// >= j, so it mirrors that half instead.
						bmpMid.SetPixel(i, j, color);
						bmpMid.SetPixel(j, i, color);
					}
				}
			}
		}

		//平面模様から４回対称模様への変換
		public void Mirror4P(int type)
		{
			int widthSrc, heightSrc;
			int row1x, row2x, row1y, row2y;
			double s, r;
			int i, j, shiftx, shifty, width_half, height_half;
			Color color;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			shiftx = 0;
			shifty = 0;
			// The signs choose which quadrant around (Xc, Yc) is sampled. Any other type leaves
			// both factors at 0, so every sample reads the single pixel at (Xc, Yc).
			switch (type)
			{
				case 0:
					shiftx = 1;
					shifty = 1;
					break;
				case 1:
					shiftx = -1;
					shifty = 1;
					break;
				case 2:
					shiftx = 1;
					shifty = -1;
					break;
				case 3:
					shiftx = -1;
					shifty = -1;
					break;
			}

			// Same centre-line rule as Mirror2P_LR, applied to both axes. For 200 by 200, quadrant
			// copies fill columns and rows 100–199 and 99–0.
			if (sizeRepeatX % 2 == 0)
			{
				width_half = sizeRepeatX / 2;
				row1x = width_half;
			}
			else
			{
				width_half = sizeRepeatX / 2 + 1;
				row1x = width_half - 1;
			}
			row2x = width_half - 1;

			if (sizeRepeatY % 2 == 0)
			{
				height_half = sizeRepeatY / 2;
				row1y = height_half;
			}
			else
			{
				height_half = sizeRepeatY / 2 + 1;
				row1y = height_half - 1;
			}
			row2y = height_half - 1;

			for (j = 0; j < height_half; j++)
			{
				//パターンをコピーしながら変換
				for (i = 0; i < width_half; i++)
				{
					s = Math.Cos(radian) * i * shiftx - Math.Sin(radian) * j * shifty + Xc;
					r = Math.Sin(radian) * i * shiftx + Math.Cos(radian) * j * shifty + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						color = bmpSrc.GetPixel((int)s, (int)r);
						// The four writes reflect each sample across both centre lines, giving
						// four mirrored quadrants.
						bmpMid.SetPixel(row1x + i, row1y + j, color);
						bmpMid.SetPixel(row2x - i, row1y + j, color);
						bmpMid.SetPixel(row1x + i, row2y - j, color);
						bmpMid.SetPixel(row2x - i, row2y - j, color);
					}
				}
			}
		}

		//平面模様から６回対称模様への変換
		public void Mirror6P()
		{
			int i, j, row1x;
			double s, r, s1, r1, degree;
			Color color = Color.White;

			//ソース画像の大きさ
			int widthSrc = bmpSrc.Width;
			int heightSrc = bmpSrc.Height;
			int widthDst = bmpMid.Width;
			int heightDst = bmpMid.Height;
			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			// Unlike the other methods, row1x here is the half width rounded up: 100 for 200 and
			// 101 for 201.
			if (sizeRepeatX % 2 == 0)
			{
				row1x = sizeRepeatX / 2;
			}
			else
			{
				row1x = sizeRepeatX / 2 + 1;
			}

			//３０度傾いたところにある正三角形の右上
			int heightTriangle = (int)(row1x / Math.Sqrt(3));

			//パターンを繰り返して作る（上半分）
			for (j = 0; j < heightTriangle; j++)
			{
				// In the upper part the half width grows linearly from 0 at row 0 to row1x at row
				// heightTriangle, forming the top triangle of the rhombus with its apex at (row1x,
				// 0).
				int halfWidth = (int)((float)j * (float)row1x / heightTriangle);

				//右
				for (i = 0; i <= halfWidth; i++)
				{
					// Source rows run from 2*heightTriangle above Yc down to heightTriangle above
					// it. When the point falls outside bmpSrc, color keeps the previous sample, or
					// white at first, and is still written.
					s = Xc + Math.Cos(radian) * i - Math.Sin(radian) * (j - 2 * heightTriangle);
					r = Yc + Math.Sin(radian) * i + Math.Cos(radian) * (j - 2 * heightTriangle);
					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						color = bmpSrc.GetPixel((int)s, (int)r);
					}
					s1 = row1x + i;
					r1 = j;
					if (0 <= s1 && s1 < widthDst && 0 <= r1 && r1 < heightDst)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
					}
					
					//左
					s1 = row1x - i;
					r1 = j;
					if (0 <= s1 && s1 < widthDst && 0 <= r1 && r1 < heightDst)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
					}
					
					//１２０度
					degree = 120 * Math.PI / 180;
					// Rotates the right-half point by 120 degrees about the bottom corner (row1x,
					// 2*heightTriangle). Each rotated point is also written to its four neighbours
					// to cover the gaps left by rounding. The tighter 1 to size-1 test keeps those
					// neighbours inside bmpMid.
					s1 = Math.Cos(degree) * i + Math.Sin(degree) * (j - 2 * heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * i + Math.Cos(degree) * (j - 2 * heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//-１２０度（-２４０度）
					s1 = Math.Cos(degree) * -i + Math.Sin(degree) * (j - 2 * heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * -i + Math.Cos(degree) * (j - 2 * heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//２４０度
					degree = 240 * Math.PI / 180;
					s1 = Math.Cos(degree) * i + Math.Sin(degree) * (j - 2 * heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * i + Math.Cos(degree) * (j - 2 * heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//-２４０度（１２０度）
					s1 = Math.Cos(degree) * -i + Math.Sin(degree) * (j - 2 * heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * -i + Math.Cos(degree) * (j - 2 * heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
				}
				
				//下半分は９０度から２７０度まで回転の要素を取り除く
				halfWidth = (int)((float)(heightTriangle - j) * (float)row1x / heightTriangle);

				for (i = 0; i < halfWidth; i++)
				{
					s = Xc + Math.Cos(radian) * i - Math.Sin(radian) * (j - heightTriangle);
					r = Yc + Math.Sin(radian) * i + Math.Cos(radian) * (j - heightTriangle);
					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						color = bmpSrc.GetPixel((int)s, (int)r);
					}
					s1 = row1x + i;
					r1 = heightTriangle + j;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
					}
					
					//左
					s1 = row1x - i;
					r1 = heightTriangle + j;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
					}
					
					//１２０度
					degree = 120 * Math.PI / 180;
					// Both parts use the same rotation centre, so the lower triangle joins the
					// upper one in each rotated copy.
					s1 = Math.Cos(degree) * i + Math.Sin(degree) * (j - heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * i + Math.Cos(degree) * (j - heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//-１２０度（-２４０度）
					s1 = Math.Cos(degree) * -i + Math.Sin(degree) * (j - heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * -i + Math.Cos(degree) * (j - heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//２４０度
					degree = 240 * Math.PI / 180;
					s1 = Math.Cos(degree) * i + Math.Sin(degree) * (j - heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * i + Math.Cos(degree) * (j - heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
					
					//-２４０度（１２０度）
					s1 = Math.Cos(degree) * -i + Math.Sin(degree) * (j - heightTriangle) + row1x;
					r1 = -Math.Sin(degree) * -i + Math.Cos(degree) * (j - heightTriangle) + 2 * heightTriangle;
					if (1 <= s1 && s1 < widthDst - 1 && 1 <= r1 && r1 < heightDst - 1)
					{
						bmpMid.SetPixel((int)s1, (int)r1, color);
						bmpMid.SetPixel((int)s1 - 1, (int)r1, color);
						bmpMid.SetPixel((int)s1 + 1, (int)r1, color);
						bmpMid.SetPixel((int)s1, (int)r1 - 1, color);
						bmpMid.SetPixel((int)s1, (int)r1 + 1, color);
					}
				}
			}
		}

		//平面模様から８回対称模様への変換
		public void Mirror8P(int type)
		{
			// color starts white, but it is only written when the source point is inside bmpSrc.
			Color color = System.Drawing.Color.White;

			int i, j, row1y, height_half, start = 0, end = 0;
			int widthSrc, heightSrc;
			double s, r;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			//マッピングして繰り返し作る
			if (sizeRepeatY % 2 == 0)
			{
				height_half = sizeRepeatY / 2;
				row1y = height_half;
			}
			else
			{
				height_half = sizeRepeatY / 2 + 1;
				row1y = height_half - 1;
			}
			int row2y = height_half - 1;
			for (j = 0; j < height_half; j++)
			{
				// Type 0 samples the octant i <= j and type 1 the octant i >= j. Any other type
				// leaves start and end at 0, so nothing is drawn.
				switch (type)
				{
					case 0:
						start = 0;
						end = j + 1;
						break;
					case 1:
						start = j;
						end = height_half;
						break;
				}
				for (i = start; i < end; i++)
				{
					s = Math.Cos(radian) * i - Math.Sin(radian) * j + Xc;
					r = Math.Sin(radian) * i + Math.Cos(radian) * j + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						color = bmpSrc.GetPixel((int)s, (int)r);

						//ディスプレイ
						bmpMid.SetPixel(row1y + i, row1y + j, color);
						bmpMid.SetPixel(row1y + j, row1y + i, color);
						bmpMid.SetPixel(row2y - j, row1y + i, color);
						bmpMid.SetPixel(row2y - i, row1y + j, color);
						bmpMid.SetPixel(row2y - i, row2y - j, color);
						bmpMid.SetPixel(row2y - j, row2y - i, color);
						bmpMid.SetPixel(row1y + j, row2y - i, color);
						bmpMid.SetPixel(row1y + i, row2y - j, color);
					}
				}
			}
		}

		//平面模様から１６回対称模様への変換
		public void Mirror16P()
		{
			Color color = System.Drawing.Color.White;

			int i, j, row1y, row1xy;
			int widthSrc, heightSrc;
			double s, r;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			//マッピングして繰り返し作る
			if (sizeRepeatY % 2 == 0)
			{
				// row1y is half of sizeRepeatY rounded up: 100 for 200 and 101 for 201.
				row1y = sizeRepeatY / 2;
			}
			else
			{
				row1y = sizeRepeatY / 2 + 1;
			}

			// row1xy is row1y/2 rounded down. Writes reach from row1y - 2*row1xy to
			// row1y + 2*row1xy - 1 with no bounds test: 0 to 199 for size 200, 1 to 200 for size 201.
			row1xy = row1y / 2;

			// Samples a row1xy square cornered at (Xc, Yc). Out-of-range points reuse the last
			// colour, starting from white, and are still written.
			for (j = 0; j < row1xy; j++)
			{
				for (i = 0; i < row1xy; i++)
				{
					s = Math.Cos(radian) * i - Math.Sin(radian) * j + Xc;
					r = Math.Sin(radian) * i + Math.Cos(radian) * j + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						color = bmpSrc.GetPixel((int)s, (int)r);
					}

					//s,rはコピー元
					//ディスプレイ
					bmpMid.SetPixel(row1y + i, row1y + j, color);
					bmpMid.SetPixel(row1y + i, row1y - 1 - j, color);
					bmpMid.SetPixel(row1y - 1 - i, row1y - 1 - j, color);
					bmpMid.SetPixel(row1y - 1 - i, row1y + j, color);
					bmpMid.SetPixel(row1y + i + row1xy, row1y + j + row1xy, color);
					bmpMid.SetPixel(row1y + i + row1xy, row1y - 1 - j - row1xy, color);
					bmpMid.SetPixel(row1y - 1 - i - row1xy, row1y - 1 - j - row1xy, color);
					bmpMid.SetPixel(row1y - 1 - i - row1xy, row1y + j + row1xy, color);
					// The last eight writes swap i and j, placing transposed copies into the eight
					// edge squares between the corners.
					bmpMid.SetPixel(row1y + j, row1y + i + row1xy, color);
					bmpMid.SetPixel(row1y + j, row1y - 1 - i - row1xy, color);
					bmpMid.SetPixel(row1y - 1 - j, row1y - 1 - i - row1xy, color);
					bmpMid.SetPixel(row1y - 1 - j, row1y + i + row1xy, color);
					bmpMid.SetPixel(row1y + j + row1xy, row1y + i, color);
					bmpMid.SetPixel(row1y + j + row1xy, row1y - 1 - i, color);
					bmpMid.SetPixel(row1y - 1 - j - row1xy, row1y - 1 - i, color);
					bmpMid.SetPixel(row1y - 1 - j - row1xy, row1y + i, color);
				}
			}
		}

		//平面模様からマンダラ模様への変換
		public void Mandala(int type, int division)
		{
			int i, j, k, row1y;
			int widthSrc, heightSrc;
			int widthDst, heightDst;
			int ii = 0;
			double s, r, c1, c2, ss, rr;
			double alpha = 0, degree = 0;

			//ラジアンに変換
			double radian = phase * Math.PI / 180;


			//ソース画像の大きさ
			widthSrc = bmpSrc.Width;
			heightSrc = bmpSrc.Height;

			//表示画像の大きさ
			widthDst = bmpMid.Width;
			heightDst = bmpMid.Height;

			if (sizeRepeatY % 2 == 0)
			{
				row1y = sizeRepeatY / 2;
			}
			else
			{
				row1y = sizeRepeatY / 2 + 1;
			}
			//回転円を何回作るかを知るために
			int roundLine = (int)(2 * row1y * Math.PI / division);

			//ソースの半径を半分通過して小さな円を戻る（＋マッピング？）
			int roundHalfLine;
			if (roundLine % 2 == 0)
			{
				roundHalfLine = roundLine / 2;
			}
			else
			{
				roundHalfLine = roundLine / 2 + 1;
			}

			double sCrType = (1.0) / (row1y);
			double degreeLoop = (2 * Math.PI / division);
			// Type 0 samples the whole sector. Any other type samples only half of it, and type 1
			// alone then fills the other half by reflection.
			if (type == 0)
			{
				ii = roundLine;
			}
			else
			{
				ii = roundHalfLine;
			}

			for (k = 0; k < ii; k++)
			{
				alpha = k * sCrType;
				for (j = 0; j < row1y; j++)
				{
					//ソース座標変換
					c2 = j * Math.Cos(alpha);
					c1 = j * Math.Sin(alpha);

					s = Math.Cos(radian) * c2 - Math.Sin(radian) * c1 + Xc;
					r = Math.Sin(radian) * c2 + Math.Cos(radian) * c1 + Yc;

					if (0 <= s && s < widthSrc && 0 <= r && r < heightSrc)
					{
						//元色抽出
						Color color = bmpSrc.GetPixel((int)s, (int)r);

						// division must be at least 1. Each sample is repeated once per sector.
						for (i = 0; i < division; i++)
						{
							//表示対応座標
							ss = Math.Cos(i * degreeLoop) * c2 - Math.Sin(i * degreeLoop) * c1 + row1y;
							rr = Math.Sin(i * degreeLoop) * c2 + Math.Cos(i * degreeLoop) * c1 + row1y;

							//ディスプレイ
							if (1 <= ss && ss < widthDst - 1 && 1 <= rr && rr < heightDst - 1)
							{
								// Only the four diagonal neighbours of the mapped point are
								// painted, which spreads each sample so neighbouring samples leave
								// fewer gaps.
								bmpMid.SetPixel((int)ss - 1, (int)rr - 1, color);
								bmpMid.SetPixel((int)ss - 1, (int)rr + 1, color);
								bmpMid.SetPixel((int)ss + 1, (int)rr - 1, color);
								bmpMid.SetPixel((int)ss + 1, (int)rr + 1, color);
							}

							//反転計算（必要なときだけ！！）
							if (type == 1)
							{
								//反転
								degree = i * degreeLoop;

								//表示
								ss = Math.Cos(degree) * c2 - Math.Sin(degree) * -c1 + row1y;
								rr = Math.Sin(degree) * c2 + Math.Cos(degree) * -c1 + row1y;

								if (1 <= ss && ss < widthDst - 1 && 1 <= rr && rr < heightDst - 1)
								{
									bmpMid.SetPixel((int)ss - 1, (int)rr - 1, color);
									bmpMid.SetPixel((int)ss - 1, (int)rr + 1, color);
									bmpMid.SetPixel((int)ss + 1, (int)rr - 1, color);
									bmpMid.SetPixel((int)ss + 1, (int)rr + 1, color);
								}
							}
						}
					}
				}
			}
		}

		//シングルパターンをタイリングしたときの座標変換
		public void SimpleTile()
		{
			int m, n;
			int tileInterval_X, tileInterval_Y, tileX, tileY;

			// パターンをコピー
			System.Drawing.Graphics g = Graphics.FromImage(bmpDst);
			// CmnBackColor fills the areas between tiles and outside them.
			g.Clear(FormMain.frmMain.CmnBackColor);
			// The step uses the size of whatever bitmap bmpMid holds on entry, so bmpMid must
			// already be set before the call. The loop then points bmpMid at bmpSinglePattern.
			tileInterval_X = bmpMid.Width + IntervalX;
			tileInterval_Y = bmpMid.Height + IntervalY;
			for (n = 0; n < numRepeatY; n++)
			{
				for (m = 0; m < numRepeatX; m++)
				{
					this.SetMidBmp(FormMain.frmMain.bmpSinglePattern);
					// Precedence reads this as (n*OffsetX) % interval and
					// ((m*OffsetY)/interval)*OffsetX in integer arithmetic. With a 210 step,
					// OffsetX = 50 and OffsetY = 0, row n = 5 starts at 250 % 210 = 40, so each
					// row shifts right by OffsetX, wrapping within one step. C# % keeps the sign
					// of the left side, so negative offsets shift left.
					tileX = tileXo + m * tileInterval_X + n * OffsetX % tileInterval_X - m * OffsetY / tileInterval_Y * OffsetX;
					// Mirror of the tileX rule: columns are shifted down by OffsetY, wrapping
					// within one vertical step.
					tileY = tileYo + n * tileInterval_Y + m * OffsetY % tileInterval_Y - n * OffsetX / tileInterval_X * OffsetY;

					
					Rectangle rectCopyArea = new Rectangle(0, 0, bmpMid.Width, bmpMid.Height);
					Rectangle rectPasteArea = new Rectangle(tileX, tileY, bmpMid.Width, bmpMid.Height);
					// Source and target rectangles have the same size, so the pattern is copied
					// without scaling. Parts of tiles lying outside bmpDst are clipped by the
					// Graphics.
					g.DrawImage(bmpMid, rectPasteArea, rectCopyArea, GraphicsUnit.Pixel);
				}
			}
			g.Dispose();
		}
	}
}
