/*
 * Calls FormMain, FormMotif and FormCanvas methods directly on the running program. It checks the
 * primary bitmaps they replace or restore and that the picture boxes keep showing those same
 * bitmaps. It also checks the pixel sizes that follow from a unit and a resolution.
 */
using System;
using System.Drawing;
using Real_Designer_Light;
using Xunit;

// The public calls that no button reaches, made on the running program.
public class PublicCallTests : App
{
	[Fact]
	public void ClearMotifFillsItAndUndoMotifBringsItBack()
	{
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 200, 160), "Open");
		var before = new Bitmap(main.bmpPrimeMotif);
		main.ClearMotif(Color.Blue);
		Assert.Equal(Color.Blue.ToArgb(), main.bmpPrimeMotif.GetPixel(150, 100).ToArgb());
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		main.UndoMotif();
		AssertSame(before, main.bmpPrimeMotif);
		// A second UndoMotif must still give back the opened motif, not some other image.
		main.UndoMotif();
		AssertSame(before, main.bmpPrimeMotif);
	}

	[Fact]
	public void UndoCanvasBringsBackTheCanvasBeforeTheClick()
	{
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 200, 160), "Open");
		ClickMotif(40, 30);
		var before = new Bitmap(main.bmpPrimeCanvas);
		ClickMotif(120, 90);
		// The second click must change the canvas so the undo below has something to restore.
		Assert.NotEqual(before.GetPixel(100, 100), main.bmpPrimeCanvas.GetPixel(100, 100));
		main.UndoCanvas();
		AssertSame(before, main.bmpPrimeCanvas);
	}

	/// <summary>
	/// mm at 96 dpi gives 100 / 25.4 * 96 = 377.95, truncated to 377, and 50 mm gives 188. cm works
	/// the same after multiplying by 10, 3 inches at 100 dpi gives 300, and an unlisted unit such
	/// as px gives 100 by 100.
	/// </summary>
	[Theory]
	[InlineData("pix(ピクセル)", 96f, 300, 200, 300, 200)]
	[InlineData("mm(ミリ)", 96f, 100, 50, 377, 188)]
	[InlineData("cm(センチ)", 96f, 10, 5, 377, 188)]
	[InlineData("inch(インチ)", 100f, 3, 2, 300, 200)]
	[InlineData("px", 96f, 300, 200, 100, 100)]
	public void SetImageParmsSizesByUnit(string unit, float reso, int w, int h, int pixelsW, int pixelsH)
	{
		FormMain.frmMotif.SetImageParms(unit, reso, w, h);
		FormMain.frmCanvas.SetImageParms(unit, reso, w, h);
		foreach (Bitmap bmp in new[] { main.bmpPrimeMotif, main.bmpPrimeCanvas })
		{
			Assert.Equal(new Size(pixelsW, pixelsH), bmp.Size);
			// The bottom-right pixel must be white, which shows the new image is filled white.
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(pixelsW - 1, pixelsH - 1).ToArgb());
		}
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		Assert.Same(main.bmpPrimeCanvas, FormMain.frmCanvas.pbCanvas.Image);
		// curSizeX and curSizeY must follow the new pixel size.
		Assert.Equal(pixelsW, FormMain.frmMotif.curSizeX);
		Assert.Equal(pixelsH, FormMain.frmCanvas.curSizeY);
	}

	[Fact]
	public void ExpandImageScalesTheTopLeftRegion()
	{
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 200, 160), "Open");
		PressWithFile("キャンバスを開く", WriteMotif("c.jpg", 200, 160), "Open");
		Bitmap motif = main.bmpPrimeMotif, canvas = main.bmpPrimeCanvas;
		// Stretches the top-left 100 by 80 region to 400 by 320, a factor of 4. Source (x, y) is
		// sampled at (4x+2, 4y+2), the middle of its 4 by 4 block.
		FormMain.frmMotif.ExpandImage(100, 80, 400, 320);
		FormMain.frmCanvas.ExpandImage(100, 80, 400, 320);
		foreach (var pair in new[] { Tuple.Create(motif, main.bmpPrimeMotif), Tuple.Create(canvas, main.bmpPrimeCanvas) })
		{
			Assert.Equal(new Size(400, 320), pair.Item2.Size);
			for (int y = 0; y < 80; y += 9)
				for (int x = 0; x < 100; x += 9)
					AssertNear(pair.Item1.GetPixel(x, y), pair.Item2.GetPixel(4 * x + 2, 4 * y + 2));
		}
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		Assert.Same(main.bmpPrimeCanvas, FormMain.frmCanvas.pbCanvas.Image);
	}

	static void AssertNear(Color expected, Color actual)
	{
		// Compares only red and green, summed within 6, because the gradient keeps blue at 128 and
		// scaling can shift values slightly.
		Assert.True(Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) <= 6, expected + " " + actual);
	}
}
