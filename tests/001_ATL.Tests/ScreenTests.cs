using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zentatec;

/// <summary>The map window and the print preview, through their own controls (Windows Forms: run under Xvfb).</summary>
public class ScreenTests
{
	private static void Raise(Control control, string handler, MouseEventArgs e)
	{
		typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
	}

	// The provider by its stored index, degrees per pixel on provider and zoom change, the
	// tile-loading flag, and the mouse handlers driven by the control's own mouse events.
	[Fact]
	public void MapTakesProviderByIndexAndFollowsZoomAndMouse()
	{
		var mapa = new GMapMDT();
		var control = mapa.gMapControl1;
		bool cargandoAlEmpezar = false;
		control.OnTileLoadStart += () => cargandoAlEmpezar = mapa.cargandoTiles;
		control.MapProvider = mapa.DameProveedor(11);
		Assert.Equal("OpenStreetMap", control.MapProvider.Name);
		Assert.True(cargandoAlEmpezar);
		Assert.False(mapa.cargandoTiles);
		double zoom12 = mapa.unPixelGeograficas;
		Assert.Equal(360.0 / (256 << 12), zoom12, 9);

		control.Zoom = 13;
		Assert.Equal(zoom12 / 2, mapa.unPixelGeograficas, 12);
		control.MapProvider = mapa.DameProveedor(5);
		Assert.Equal("BingSatelliteMap", control.MapProvider.Name);

		int centroX = control.Width / 2, centroY = control.Height / 2;
		Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, centroX + 100, centroY, 0));
		Assert.Equal(centroX + 100, mapa.localX);
		Assert.InRange(mapa.rx, 99.5 * mapa.unPixelGeograficas, 100.5 * mapa.unPixelGeograficas);
		Assert.InRange(mapa.ry, -mapa.unPixelGeograficas, mapa.unPixelGeograficas);

		mapa.modoEdicion = 1;
		Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, centroX, centroY - 50, 0));
		Assert.True(mapa.PuntoInicialPinchado);
		Assert.True(mapa.ry > 0);
		Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, centroX, centroY, 0));
		Assert.True(mapa.PuntoInicialPinchado);
	}

	// Out of 0..17 the stored index falls back to Bing hybrid, as index 3 does; 0 is the empty map.
	[Theory]
	[InlineData(-1, "BingHybridMap")]
	[InlineData(18, "BingHybridMap")]
	[InlineData(0, "None")]
	public void MapProviderIndexOutOfRangeFallsBack(int indice, string nombre)
	{
		Assert.Equal(nombre, new GMapMDT().DameProveedor(indice).Name);
	}

	private sealed class BitmapPrintController : PrintController
	{
		internal readonly Bitmap Page = new Bitmap(850, 1100);
		public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
		{
			Graphics g = Graphics.FromImage(Page);
			g.Clear(Color.White);
			return g;
		}
	}

	// The preview's one page holds the text and the red line.
	[Fact]
	public void PrintPreviewPageHoldsTheTextAndTheRedLine()
	{
		var preview = new PrintPreviewZentaTec();
		var controller = new BitmapPrintController();
		int paginas = 0;
		preview.printDocument1.EndPrint += (s, e) => paginas++;
		preview.printDocument1.PrintController = controller;
		preview.printDocument1.Print();
		Assert.Equal(1, paginas);
		Assert.Equal(Color.DarkRed.ToArgb(), controller.Page.GetPixel(90, 90).ToArgb());
		int tinta = 0;
		for (int x = 120; x < 600; x++)
			for (int y = 15; y < 60; y++)
				if (controller.Page.GetPixel(x, y).GetBrightness() < 0.3f) tinta++;
		Assert.True(tinta > 500, "text pixels: " + tinta);
	}
}
