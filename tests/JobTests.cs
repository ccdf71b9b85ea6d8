/*
 * Drives the running program end to end through the App base class. Each test starts from a newly
 * shown FormMain, presses panel buttons by caption and answers file, print and about dialogs from
 * a timer. It clicks the motif and then checks the primary motif and canvas bitmaps, window
 * titles, status text and the synthesis phase. The static frmMotif and frmCanvas fields are
 * shared, so these tests depend on the assembly running them one at a time.
 */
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
		// Counts only the visible MDI children and sorts their names, so the order in which
		// MdiChildren lists them does not matter.
		Assert.Equal(new[] { "FormCanvas", "FormMotif", "FormPanel" },
			main.MdiChildren.Where(f => f.Visible).Select(f => f.GetType().Name).OrderBy(n => n));
		// The start-up motif must match SN122_L.jpg, which is read from the working directory and
		// compared at every seventh pixel.
		using (var initial = new Bitmap("SN122_L.jpg"))
			AssertSame(initial, main.bmpPrimeMotif);
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		// (600, 450) is the middle of the 1200 by 900 canvas, which starts white.
		Assert.Equal(Color.White.ToArgb(), main.bmpPrimeCanvas.GetPixel(600, 450).ToArgb());
		Assert.StartsWith("Realtime Designer Light の世界にようこそ", Status);
	}

	[Fact]
	public void ClickTilesTheEightFoldUnitFromThePoint()
	{
		// In the gradient file each pixel has a distinct colour, so a matching canvas colour shows
		// exactly which motif pixel was copied.
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 320, 300), "Open");
		string before = Status;
		ClickMotif(60, 50);

		Bitmap canvas = main.bmpPrimeCanvas, motif = main.bmpPrimeMotif;
		// Samples the wedge 0 <= i <= j < 100, one eighth of a square centred on canvas (100,
		// 100), where the clicked point lands.
		for (int j = 0; j < 100; j += 3)
			for (int i = 0; i <= j; i += 2)
			{
				Color c = motif.GetPixel(60 + i, 50 + j);
				// The five targets are the wedge itself and its mirror images across the main
				// diagonal, the vertical centre line, the other diagonal and the horizontal centre
				// line. For example, i=2 and j=6 take motif (62, 56) to (102, 106), (106, 102),
				// (97, 106), (93, 97) and (102, 93).
				foreach (Point p in new[] { new Point(100 + i, 100 + j), new Point(100 + j, 100 + i),
					new Point(99 - i, 100 + j), new Point(99 - j, 99 - i), new Point(100 + i, 99 - j) })
				{
					Assert.Equal(c, canvas.GetPixel(p.X, p.Y));
					// The same colours must recur 1000 pixels right and 600 down, so the unit
					// repeats across the canvas.
					Assert.Equal(c, canvas.GetPixel(p.X + 1000, p.Y + 600));
				}
			}
		var shown = (Bitmap)FormMain.frmMotif.pbMotif.Image;
		// At the starting phase the mark shows red 10 pixels above the click and lime green 50
		// pixels to its right.
		Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(60, 50 - 10).ToArgb());
		Assert.Equal(Color.LimeGreen.ToArgb(), shown.GetPixel(60 + 50, 50).ToArgb());
		Assert.NotEqual(before, Status);

		// The next click shows a new copy of the canvas and lets the shown one go.
		Image shownCanvas = FormMain.frmCanvas.pbCanvas.Image;
		// A second click must dispose the previously shown canvas image, so reading its Width
		// throws. bmpPrimeCanvas stays the same 1200-wide object, updated in place.
		ClickMotif(70, 50);
		Assert.Throws<ArgumentException>(() => shownCanvas.Width);
		Assert.Same(canvas, main.bmpPrimeCanvas);
		Assert.Equal(1200, canvas.Width);
	}

	[Fact]
	public void OpenMotifShowsTheFile()
	{
		string path = WriteMotif("open.jpg", 240, 180);
		PressWithFile("モチーフを開く", path, "Open");
		using (var file = new Bitmap(path))
			AssertSame(file, main.bmpPrimeMotif);
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
		// A newly opened motif is shown at 100%, and the status asks for a click.
		Assert.Equal("モチーフ :100%", FormMain.frmMotif.Text);
		Assert.StartsWith("モチーフのお好きな位置をクリックします", Status);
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
		// The saved file must keep the full 1200 by 900 canvas size, and saving stamps 100 dpi on
		// bmpPrimeCanvas itself.
		PressWithFile("キャンバスの保存", path, "Save");
		using (var saved = new Bitmap(path))
			Assert.Equal(new Size(1200, 900), saved.Size);
		// Mono's JPEG encoder writes no density, so the dpi is read off the bitmap that was saved.
		Assert.Equal(100f, main.bmpPrimeCanvas.HorizontalResolution);
		Assert.Equal(100f, main.bmpPrimeCanvas.VerticalResolution);
	}

	// Printed on PDF2, the second PDF queue, picked in the print dialog in place of the default.
	[Fact]
	public void PrintCanvasLeavesOneLandscapePageOnThePickedPrinter()
	{
		// New PDFs are looked for in $HOME/PDF, so the files already there are listed first and
		// excluded.
		string outDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
		Directory.CreateDirectory(outDir);
		var before = Directory.GetFiles(outDir, "*.pdf");
		// The completed-job count is taken before printing so the wait below can tell that a new
		// job has finished.
		int jobs = CompletedJobs("PDF2");
		// Picks the print dialog by a combo box that lists PDF2, selects that queue and presses
		// OK.
		Answer(f =>
		{
			ComboBox printer = Find<ComboBox>(f, c => c.Items.Contains("PDF2"));
			if (printer == null) return false;
			printer.SelectedItem = "PDF2";
			return ClickButton(f, "OK");
		});
		Press("キャンバスの印刷");
		string pdf = null;
		Assert.True(PumpUntil(() => (pdf = Directory.GetFiles(outDir, "*.pdf").Except(before).FirstOrDefault()) != null, 30000));
		Assert.True(PumpUntil(() => CompletedJobs("PDF2") > jobs, 10000));
		string text = null;
		// The file may still be growing when first found, so it is reread until %%EOF appears;
		// this wait is not asserted.
		PumpUntil(() => (text = File.ReadAllText(pdf)).Contains("%%EOF"), 10000);
		Assert.Contains("/Count 1", text);
		var box = System.Text.RegularExpressions.Regex.Match(text, @"/MediaBox \[0 0 (\d+) (\d+)\]");
		// A MediaBox wider than it is tall means a landscape page. /Count 1 means one page, and
		// /Width 1200 means the full canvas width.
		Assert.True(int.Parse(box.Groups[1].Value) > int.Parse(box.Groups[2].Value));
		Assert.Contains("/Width 1200", text);
	}

	static int CompletedJobs(string queue)
	{
		// Runs lpstat for the queue's completed jobs and counts lines that begin with the CUPS job
		// id form, such as PDF2-17.
		var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W completed -o " + queue)
			{ UseShellExecute = false, RedirectStandardOutput = true });
		string lines = lpstat.StandardOutput.ReadToEnd();
		lpstat.WaitForExit();
		return lines.Split('\n').Count(l => l.StartsWith(queue + "-"));
	}

	[Fact]
	public void RotateTurnsFiveDegreesATickUntilStopped()
	{
		PressWithFile("モチーフを開く", WriteMotif("m.jpg", 320, 300), "Open");
		ClickMotif(150, 140);
		var before = new Bitmap(main.bmpPrimeCanvas);
		SynthImage s = main.synthImg;
		Press("回転");
		// The first tick must move the phase from 0 to 5 and change the canvas below the click.
		Assert.True(PumpUntil(() => s.phase != 0, 3000));
		Assert.Equal(5, s.phase);
		Assert.NotEqual(before.GetPixel(150, 190), main.bmpPrimeCanvas.GetPixel(150, 190));
		Assert.True(PumpUntil(() => s.phase != 5, 3000));
		Assert.Equal(10, s.phase);
		Press("停止");
		// Pumps 1.5 seconds with a condition that never holds, to show that Stop keeps the phase
		// at 10.
		PumpUntil(() => false, 1500);
		Assert.Equal(10, s.phase);
		Press("逆回転");
		Assert.True(PumpUntil(() => s.phase != 10, 3000));
		Assert.Equal(5, s.phase);
		// Stops the timer so it does not keep ticking after the test.
		Press("停止");
	}

	[Fact]
	public void StepsTurnFiveDegreesWrapAndStopTheTimer()
	{
		SynthImage s = main.synthImg;
		Press("ステップ逆回転");
		// Stepping back from the starting phase 0 wraps to exactly 355, not -5.
		Assert.Equal(355, s.phase);
		Press("ステップ回転");
		Press("回転");
		// A step pressed while rotating must also stop the timer. Forward steps past 355 are
		// checked only modulo 360.
		Press("ステップ回転");
		Assert.Equal(5, s.phase % 360);
		PumpUntil(() => false, 1500);
		Assert.Equal(5, s.phase % 360);
	}

	[Fact]
	public void MotifZoomStepsBetween25And500Percent()
	{
		// The start-up motif is 400 pixels square: 125% gives 500, 500% gives 2000 and 25% gives a
		// height of 100.
		Press("モチーフの拡大");
		Assert.Equal("モチーフ :125%", FormMain.frmMotif.Text);
		Assert.Equal(500, FormMain.frmMotif.pbMotif.Image.Width);
		for (int k = 0; k < 10; k++) Press("モチーフの拡大");
		// Further presses stop at 500%, and the shrink presses below stop at 25%.
		Assert.Equal("モチーフ :500%", FormMain.frmMotif.Text);
		Assert.Equal(2000, FormMain.frmMotif.pbMotif.Image.Width);
		for (int k = 0; k < 12; k++) Press("モチーフの縮小");
		Assert.Equal("モチーフ :25%", FormMain.frmMotif.Text);
		Assert.Equal(100, FormMain.frmMotif.pbMotif.Image.Height);
	}

	[Fact]
	public void CanvasZoomStepsBetween25And200PercentAndTakesTheMouseOnlyAt100()
	{
		Press("キャンバスの拡大");
		Assert.Equal("キャンバス :125%", FormMain.frmCanvas.Text);
		// At any zoom other than 100%, the canvas picture box is disabled and takes no mouse
		// input.
		Assert.False(FormMain.frmCanvas.pbCanvas.Enabled);
		for (int k = 0; k < 10; k++) Press("キャンバスの拡大");
		Assert.Equal("キャンバス :200%", FormMain.frmCanvas.Text);
		Assert.Equal(2400, FormMain.frmCanvas.pbCanvas.Image.Width);
		for (int k = 0; k < 12; k++) Press("キャンバスの縮小");
		Assert.Equal("キャンバス :25%", FormMain.frmCanvas.Text);
		ClickMotif(10, 10);
		// A click at 25% redraws the shown canvas at a quarter of 1200 by 900, which is 300 by
		// 225.
		Assert.Equal(new Size(300, 225), FormMain.frmCanvas.pbCanvas.Image.Size);
		for (int k = 0; k < 3; k++) Press("キャンバスの拡大");
		Assert.Equal("キャンバス :100%", FormMain.frmCanvas.Text);
		// Three presses from 25% return to 100%, and the canvas takes the mouse again.
		Assert.True(FormMain.frmCanvas.pbCanvas.Enabled);
	}

	[Fact]
	public void ClosedWindowsComeBackWithTheirButtons()
	{
		FormMotif motif = FormMain.frmMotif;
		motif.Close();
		Assert.StartsWith("モチーフを再度表示する場合は", Status);
		Press("モチーフを表示");
		// Reopening builds a new window instance that shows the same primary bitmap.
		Assert.NotSame(motif, FormMain.frmMotif);
		Assert.True(FormMain.frmMotif.Visible);
		Assert.Same(main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);

		FormCanvas canvas = FormMain.frmCanvas;
		canvas.Close();
		Assert.StartsWith("キャンバスを再度表示する場合は", Status);
		Press("キャンバスを表示");
		Assert.NotSame(canvas, FormMain.frmCanvas);
		Assert.True(FormMain.frmCanvas.Visible);
		Assert.Same(main.bmpPrimeCanvas, FormMain.frmCanvas.pbCanvas.Image);
	}

	[Fact]
	public void AboutBoxShowsTheTitleAndCloses()
	{
		string shown = null;
		Answer(f =>
		{
			// Leaves other modal dialogs alone and reads the about box's only label before OK
			// closes it.
			if (!(f is DialogAboutBox)) return false;
			shown = Find<Label>(f, l => true).Text;
			return ClickButton(f, "OK");
		});
		Press("バージョン情報");
		Assert.Equal(main.Text, shown);
		Assert.Empty(Application.OpenForms.OfType<DialogAboutBox>());
	}

	[Fact]
	public void ExitClosesTheProgram()
	{
		Press("終了");
		// Exit must dispose the main form and leave no form open.
		Assert.True(main.IsDisposed);
		Assert.Empty(Application.OpenForms);
	}

	// At 200 % a click maps back to half the display position, and the mark, drawn on the zoomed
	// picture, points along the phase: down at 90 degrees.
	[Fact]
	public void ZoomedClickSamplesTheMotifPointAndMarksThePhase()
	{
		// Four presses take the motif zoom from 100% to 200%.
		for (int k = 0; k < 4; k++) Press("モチーフの拡大");
		main.synthImg.SetPhase(90);
		ClickMotif(120, 100);
		// Xc and Yc hold motif coordinates, so display (120, 100) is stored as (60, 50).
		Assert.Equal(60, main.synthImg.Xc);
		Assert.Equal(50, main.synthImg.Yc);
		var shown = (Bitmap)FormMain.frmMotif.pbMotif.Image;
		Assert.Equal(800, shown.Width);
		// At phase 90 the lime-green arm lies 150 display pixels below the click and no longer to
		// its right.
		Assert.Equal(Color.LimeGreen.ToArgb(), shown.GetPixel(120, 100 + 150).ToArgb());
		Assert.NotEqual(Color.LimeGreen.ToArgb(), shown.GetPixel(120 + 50, 100).ToArgb());
	}
}
