/*
 * Tests the program's SynthImage through the shared main instance. Most facts build a 200×200 unit
 * from the 400×400 source with Unit and then check pixel equalities that express the expected
 * symmetry, exact ones through AssertAll and rotation ones through Turn and AssertMapsOntoItself.
 * The tiling and move facts use the same instance with a destination bitmap and the motif form's
 * size. Unit resets the bitmaps and point on every call, but settings such as SetSizeRepeat,
 * SetInterval and SetOffset stay on the instance until changed.
 */
using System;
using System.Drawing;
using Real_Designer_Light;
using Xunit;

// The program's SynthImage transforms, each checked for its own symmetry and for taking its colours
// from the source around the extraction point (200, 200) at phase 0.
public class SynthImageTests : App
{
	readonly Bitmap src = Gradient(400, 400);

	/// <summary>
	/// Gives every transform the same start: the shared source, a fresh 200×200 mid bitmap and the
	/// point (200, 200). The filled mid bitmap is returned.
	/// </summary>
	Bitmap Unit(Action<SynthImage> transform)
	{
		var mid = new Bitmap(200, 200);
		main.synthImg.SetSrcBmp(src);
		main.synthImg.SetMidBmp(mid);
		main.synthImg.SetPoint(200, 200);
		transform(main.synthImg);
		return mid;
	}

	/// <summary>
	/// xy is read as x, y pairs, so AssertAll(c, bmp, 1, 2, 3, 4) checks pixels (1, 2) and (3, 4)
	/// against the one colour.
	/// </summary>
	void AssertAll(Color expected, Bitmap bmp, params int[] xy)
	{
		for (int k = 0; k < xy.Length; k += 2)
			Assert.Equal(expected, bmp.GetPixel(xy[k], xy[k + 1]));
	}

	[Fact]
	public void MirrorPlainCopiesAndFlips()
	{
		// Mode 0 is expected to copy the source window 100..299 on both axes. Modes 1 and 2 are
		// then checked as left-right and up-down flips of that copy.
		Bitmap plain = Unit(s => s.MirrorPlain(0)), lr = Unit(s => s.MirrorPlain(1)), ud = Unit(s => s.MirrorPlain(2));
		for (int j = 0; j < 200; j += 7)
			for (int i = 0; i < 200; i += 5)
				AssertAll(src.GetPixel(100 + i, 100 + j), plain, i, j);
		for (int j = 0; j < 200; j += 7)
			for (int i = 0; i < 200; i += 5)
			{
				AssertAll(plain.GetPixel(i, j), lr, 199 - i, j);
				AssertAll(plain.GetPixel(i, j), ud, i, 199 - j);
			}
	}

	[Fact]
	public void TwoFoldMirrorsReflectAcrossTheirAxis()
	{
		Bitmap lr = Unit(s => s.Mirror2P_LR(0)), ud = Unit(s => s.Mirror2P_UD(0)), diagonal = Unit(s => s.Mirror2P_45deg(1));
		for (int j = 0; j < 200; j += 3)
			for (int i = 0; i < 100; i += 4)
			{
				// For LR mode 0, source column 200 + i is expected at unit columns 100 + i and 99
				// - i, so i = 0 fills columns 100 and 99.
				AssertAll(src.GetPixel(200 + i, 100 + j), lr, 100 + i, j, 99 - i, j);
				AssertAll(src.GetPixel(100 + j, 200 + i), ud, j, 100 + i, j, 99 - i);
			}
		// Starting i at j samples only the triangle with x ≥ y. Each sample and its transpose (j,
		// i) must match the source at (200 + i, 200 + j).
		for (int j = 0; j < 200; j += 3)
			for (int i = j; i < 200; i += 4)
				AssertAll(src.GetPixel(200 + i, 200 + j), diagonal, i, j, j, i);
	}

	[Fact]
	public void FourAndEightFoldMirrorsReflectTheSampledQuarterAndEighth()
	{
		Bitmap four = Unit(s => s.Mirror4P(3)), eight = Unit(s => s.Mirror8P(1));
		// Mirror4P(3) is expected to sample up and to the left of the point, placing source (200 -
		// i, 200 - j) in all four quadrants around the centre.
		for (int j = 0; j < 100; j += 3)
			for (int i = 0; i < 100; i += 4)
				AssertAll(src.GetPixel(200 - i, 200 - j), four, 100 + i, 100 + j, 99 - i, 100 + j, 100 + i, 99 - j, 99 - i, 99 - j);
		// With i ≥ j one eighth is sampled, and the eight listed positions are its reflections
		// across both centre lines and both diagonals.
		for (int j = 0; j < 100; j += 3)
			for (int i = j; i < 100; i += 4)
				AssertAll(src.GetPixel(200 + i, 200 + j), eight, 100 + i, 100 + j, 100 + j, 100 + i, 99 - j, 100 + i,
					99 - i, 100 + j, 99 - i, 99 - j, 99 - j, 99 - i, 100 + j, 99 - i, 100 + i, 99 - j);
	}

	[Fact]
	public void SixteenFoldMirrorsAcrossBothAxes()
	{
		Bitmap unit = Unit(s => s.Mirror16P());
		// A 50×50 block from the point must appear at the centre, shifted by 50 on both axes, and
		// in two transposed spots. The whole unit must be symmetric about both centre lines.
		for (int j = 0; j < 50; j += 3)
			for (int i = 0; i < 50; i += 4)
				AssertAll(src.GetPixel(200 + i, 200 + j), unit, 100 + i, 100 + j, 150 + i, 150 + j, 100 + j, 150 + i, 150 + j, 100 + i);
		for (int y = 0; y < 200; y += 3)
			for (int x = 0; x < 200; x += 4)
				AssertAll(unit.GetPixel(x, y), unit, 199 - x, y, x, 199 - y);

		// A unit whose half is odd stays inside its own size.
		main.synthImg.SetSizeRepeat(198, 198);
		unit = Unit(s => s.Mirror16P());
		// With size 198 the centre pixel is 99 and the mirror pairs are x and 197 - x. Starting at
		// 1 keeps both in range.
		AssertAll(src.GetPixel(200, 200), unit, 99, 99);
		for (int y = 1; y < 197; y += 3)
			for (int x = 1; x < 197; x += 4)
				AssertAll(unit.GetPixel(x, y), unit, 197 - x, y, x, 197 - y);
	}

	// Rounding the turned coordinates moves a pixel by one or two, so colours are compared with a
	// small tolerance on the smooth source.
	static void AssertMapsOntoItself(Bitmap unit, Func<double, double, PointF> map, string what)
	{
		// Pixels that are transparent or land outside the unit are skipped. A pass needs over
		// 20000 compared pixels with over 97% of them within 4 in summed red and green difference.
		int same = 0, all = 0;
		for (int y = 0; y < 200; y++)
			for (int x = 0; x < 200; x++)
			{
				PointF p = map(x, y);
				int tx = (int)Math.Round(p.X), ty = (int)Math.Round(p.Y);
				if (unit.GetPixel(x, y).A == 0 || tx < 0 || ty < 0 || tx >= 200 || ty >= 200 || unit.GetPixel(tx, ty).A == 0) continue;
				Color c = unit.GetPixel(x, y), t = unit.GetPixel(tx, ty);
				all++;
				if (Math.Abs(c.R - t.R) + Math.Abs(c.G - t.G) <= 4) same++;
			}
		Assert.True(all > 20000 && same > all * 0.97, what + ": " + same + " of " + all);
	}

	static Func<double, double, PointF> Turn(double cx, double cy, int folds)
	{
		// The map rotates (x, y) about (cx, cy) by one fold step, so folds = 6 gives 60°.
		double a = 2 * Math.PI / folds;
		return (x, y) => new PointF((float)(cx + Math.Cos(a) * (x - cx) - Math.Sin(a) * (y - cy)),
			(float)(cy + Math.Sin(a) * (x - cx) + Math.Cos(a) * (y - cy)));
	}

	[Fact]
	public void SixFoldAndMandalaTurnIntoThemselves()
	{
		Bitmap six = Unit(s => s.Mirror6P());
		// The centre y is 2 * (int)57.73 = 114, and the 3-fold turn is 120°. The mirror maps x to
		// 200 - x.
		AssertMapsOntoItself(six, Turn(100, 2 * (int)(100 / Math.Sqrt(3)), 3), "6P turned");
		AssertMapsOntoItself(six, (x, y) => new PointF((float)(200 - x), (float)y), "6P mirrored");
		AssertMapsOntoItself(Unit(s => s.Mandala(0, 6)), Turn(100, 100, 6), "mandala 0");
		AssertMapsOntoItself(Unit(s => s.Mandala(1, 5)), Turn(100, 100, 5), "mandala 1");
	}

	[Fact]
	public void SimpleTileRepeatsWithIntervalsAndOffsets()
	{
		// The source is drawn scaled into main.bmpSinglePattern, the unit SimpleTile repeats.
		Bitmap unit = main.bmpSinglePattern, dst = new Bitmap(1200, 900);
		using (Graphics g = Graphics.FromImage(unit))
			g.DrawImage(src, new Rectangle(0, 0, 200, 200), new Rectangle(0, 0, 400, 400), GraphicsUnit.Pixel);
		SynthImage s = main.synthImg;
		Color back = main.CmnBackColor;
		// Rebuilding from ARGB makes Color equality compare only the value, not the colour's name
		// or known-colour state.
		back = Color.FromArgb(back.ToArgb());
		s.SetDstBmp(dst);
		// The pitch is 220 × 210. Point (210, 50) falls in a column gap and (50, 205) in a row
		// gap, so both are expected to show the background.
		s.SetInterval(20, 10);
		s.SimpleTile();
		for (int n = 0; n < 4; n++)
			for (int m = 0; m < 5; m++)
				AssertAll(unit.GetPixel(37, 151), dst, 220 * m + 37, 210 * n + 151);
		AssertAll(back, dst, 210, 50, 50, 205);

		s.SetInterval(0, 0);
		s.SetOffset(50, 0);
		s.SimpleTile();
		for (int n = 0; n < 4; n++)
			for (int m = 0; m < 5; m++)
				AssertAll(unit.GetPixel(37, 151), dst, 200 * m + n * 50 % 200 + 37, 200 * n + 151);
		AssertAll(back, dst, 20, 250);
	}

	[Fact]
	public void MovesScanTheMotifWindowAndWrapAtItsEdges()
	{
		SynthImage s = main.synthImg;
		int w = FormMain.frmMotif.Width, h = FormMain.frmMotif.Height;
		// Each case sets the start point, runs one step and compares Xc, Yc with the expected end.
		Action<Action, int, int, int, int> move = (step, x, y, endX, endY) =>
		{
			s.SetPoint(x, y);
			step();
			Assert.Equal(new Point(endX, endY), new Point(s.Xc, s.Yc));
		};
		move(() => s.MoveHorizontal(true, 5), 10, 20, 15, 20);
		// Passing the right edge is expected to wrap x to 0 and move y on by the step. At the last
		// corner both wrap to 0.
		move(() => s.MoveHorizontal(true, 5), w - 3, 20, 0, 25);
		move(() => s.MoveHorizontal(true, 5), w - 3, h - 3, 0, 0);
		move(() => s.MoveHorizontal(false, 5), 3, 20, w - 1, 15);
		move(() => s.MoveHorizontal(false, 5), 3, 3, w - 1, h - 1);
		move(() => s.MoveVertical(true, 5), 10, 20, 10, 25);
		move(() => s.MoveVertical(true, 5), 10, h - 3, 15, 0);
		move(() => s.MoveVertical(true, 5), w - 3, h - 3, 0, 0);
		move(() => s.MoveVertical(false, 5), 10, 3, 5, h - 1);
		move(() => s.MoveVertical(false, 5), 3, 3, w - 1, h - 1);
	}
}
