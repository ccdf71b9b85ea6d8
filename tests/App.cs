using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Real_Designer_Light;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program as Main joins it: FormMain shown (its Load builds the windows), the panel's
// buttons pressed, the motif clicked, and modal dialogs answered from a timer.
public abstract class App : IDisposable
{
	protected readonly FormMain main;
	protected readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	protected App()
	{
		Directory.CreateDirectory(dir);
		// Mono's file dialog falls back to the desktop folder when the last folder it used is gone.
		Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
		main = new FormMain();
		main.Show();
		Application.DoEvents();
	}

	public void Dispose()
	{
		Application.Exit();
		Directory.Delete(dir, true);
	}

	protected string Status
	{
		get { return main.Controls.OfType<StatusStrip>().Single().Items[0].Text; }
	}

	protected static T Find<T>(Control root, Func<T, bool> match) where T : Control
	{
		foreach (Control c in root.Controls)
		{
			T hit = c as T;
			if (hit != null && match(hit)) return hit;
			hit = Find(c, match);
			if (hit != null) return hit;
		}
		return null;
	}

	protected void Press(string caption)
	{
		Find<Button>(main.MdiChildren.OfType<FormPanel>().Single(), b => b.Text == caption).PerformClick();
		Application.DoEvents();
	}

	// Answers the next modal dialog for which answer returns true.
	protected static void Answer(Func<Form, bool> answer)
	{
		var timer = new Timer { Interval = 300 };
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				if (f.Modal && answer(f)) { timer.Dispose(); return; }
		};
		timer.Start();
	}

	protected static bool ClickButton(Form f, string caption)
	{
		Button b = Find<Button>(f, x => x.Text == caption);
		if (b == null) return false;
		b.PerformClick();
		return true;
	}

	// Presses a panel button that opens a file dialog and answers it with path.
	protected void PressWithFile(string caption, string path, string dialogButton)
	{
		Answer(f =>
		{
			ComboBox name = Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown);
			if (name == null) return false;
			name.Text = path;
			return ClickButton(f, dialogButton);
		});
		Press(caption);
	}

	protected static bool PumpUntil(Func<bool> done, int ms)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
		return done();
	}

	protected static void ClickMotif(int x, int y)
	{
		typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(FormMain.frmMotif.pbMotif, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	// Colours that change with both x and y, so each pixel tells where it came from.
	protected static Bitmap Gradient(int w, int h)
	{
		var bmp = new Bitmap(w, h);
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
				bmp.SetPixel(x, y, Color.FromArgb(x * 255 / w, y * 255 / h, 128));
		return bmp;
	}

	protected string WriteMotif(string name, int w, int h)
	{
		string path = Path.Combine(dir, name);
		using (Bitmap bmp = Gradient(w, h))
			bmp.Save(path, ImageFormat.Jpeg);
		return path;
	}

	protected static void AssertSame(Bitmap expected, Bitmap actual)
	{
		Assert.Equal(expected.Size, actual.Size);
		for (int y = 0; y < expected.Height; y += 7)
			for (int x = 0; x < expected.Width; x += 7)
				Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
	}
}
