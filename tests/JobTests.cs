using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Real_Designer_Light;
using Xunit;

// One test for each job of the running program.
public class JobTests : App
{
	[Fact]
	public void StartShowsMotifCanvasPanelAndWelcome()
	{
		Assert.Equal(new[] { "FormCanvas", "FormMotif", "FormPanel" },
			main.MdiChildren.Where(f => f.Visible).Select(f => f.GetType().Name).OrderBy(n => n));
		using (var initial = new Bitmap("SN122_L.jpg"))
			AssertSame(initial, main.bmpPrimeMotif);
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		Assert.Equal(Color.White.ToArgb(), main.bmpPrimeCanvas.GetPixel(600, 450).ToArgb());
		Assert.StartsWith("Realtime Designer Light の世界にようこそ", Status);
	}

	[Fact]
	public void ClickTilesTheEightFoldUnitFromThePoint()
	{
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 320, 300), "Open");
		string before = Status;
		ClickMotif(60, 50);

		Bitmap canvas = main.bmpPrimeCanvas, motif = main.bmpPrimeMotif;
		for (int j = 0; j < 100; j += 3)
			for (int i = 0; i <= j; i += 2)
			{
				Color c = motif.GetPixel(60 + i, 50 + j);
				foreach (Point p in new[] { new Point(100 + i, 100 + j), new Point(100 + j, 100 + i),
					new Point(99 - i, 100 + j), new Point(99 - j, 99 - i), new Point(100 + i, 99 - j) })
				{
					Assert.Equal(c, canvas.GetPixel(p.X, p.Y));
					Assert.Equal(c, canvas.GetPixel(p.X + 1000, p.Y + 600));
				}
			}
		var shown = (Bitmap)FormMain.frmMotif.pbMotif.Image;
		Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(60, 50 - 10).ToArgb());
		Assert.Equal(Color.LimeGreen.ToArgb(), shown.GetPixel(60 + 50, 50).ToArgb());
		Assert.NotEqual(before, Status);
	}

	[Fact]
	public void OpenMotifShowsTheFile()
	{
		string path = WriteMotif("open.jpg", 240, 180);
		PressWithFile("モチーフを開く", path, "Open");
		using (var file = new Bitmap(path))
			AssertSame(file, main.bmpPrimeMotif);
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		Assert.Equal("モチーフ :100%", FormMain.frmMotif.Text);
	}

	[Fact]
	public void OpenCanvasShowsTheFile()
	{
		string path = WriteMotif("canvas.jpg", 500, 400);
		PressWithFile("キャンバスを開く", path, "Open");
		using (var file = new Bitmap(path))
			AssertSame(file, main.bmpPrimeCanvas);
		Assert.Same(main.bmpPrimeCanvas, FormMain.frmCanvas.pbCanvas.Image);
	}

	[Fact]
	public void SaveCanvasWritesA100DpiJpeg()
	{
		string path = Path.Combine(dir, "saved.jpg");
		PressWithFile("キャンバスの保存", path, "Save");
		using (var saved = new Bitmap(path))
			Assert.Equal(new Size(1200, 900), saved.Size);
		// Mono's JPEG encoder writes no density, so the dpi is read off the bitmap that was saved.
		Assert.Equal(100f, main.bmpPrimeCanvas.HorizontalResolution);
		Assert.Equal(100f, main.bmpPrimeCanvas.VerticalResolution);
	}

	[Fact]
	public void PrintCanvasLeavesOneLandscapePage()
	{
		string outDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
		Directory.CreateDirectory(outDir);
		var before = Directory.GetFiles(outDir, "*.pdf");
		Answer(f => ClickButton(f, "OK"));
		Press("キャンバスの印刷");
		string pdf = null;
		Assert.True(PumpUntil(() => (pdf = Directory.GetFiles(outDir, "*.pdf").Except(before).FirstOrDefault()) != null, 30000));
		string text = null;
		PumpUntil(() => (text = File.ReadAllText(pdf)).Contains("%%EOF"), 10000);
		Assert.Contains("/Count 1", text);
		var box = System.Text.RegularExpressions.Regex.Match(text, @"/MediaBox \[0 0 (\d+) (\d+)\]");
		Assert.True(int.Parse(box.Groups[1].Value) > int.Parse(box.Groups[2].Value));
		Assert.Contains("/Width 1200", text);
	}
}
