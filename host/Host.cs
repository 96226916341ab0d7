// The program's start, standing in for the CAD host's loader (the host's part and no more): it loads
// the parts into an appdomain of their own, runs 001_ATL's module load with a language-support
// record, shows one window with the map, the print preview and the serial control, and unloads the
// appdomain when the window closes, which runs the module's exit list.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zentatec;

static class Host
{
	/// <summary>
	/// Arguments: the stored map provider index (0 to 17; none gives DameProveedor's own default)
	/// and the stored zoom (none keeps the map's own, 12).
	/// </summary>
	[STAThread]
	static int Main(string[] args)
	{
		AppDomain plugin = AppDomain.CreateDomain("ATL");
		plugin.SetData("proveedor", args.Length > 0 ? int.Parse(args[0]) : -1);
		plugin.SetData("zoom", args.Length > 1 ? double.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 0.0);
		plugin.DoCallBack(Run);
		AppDomain.Unload(plugin);
		return 0;
	}

	static unsafe void Run()
	{
		NativeCore.LanguageSupport* languageSupport = (NativeCore.LanguageSupport*)Marshal.AllocHGlobal(sizeof(NativeCore.LanguageSupport));
		Module1.InitNativeHandle(languageSupport);
		Module1.LoadNativeModule(languageSupport);
		// Registered after the module's own handler, so it reports once that handler has run.
		AppDomain.CurrentDomain.DomainUnload += (s, e) => Console.WriteLine("Module unloaded: its exit list ran " + Module1.DestroyModuleGlobalsRuns + " time(s).");

		var form = new Form { Text = "ATL", ClientSize = new Size(1000, 700) };
		var estado = new Label { Dock = DockStyle.Top, Height = 20 };
		var mapa = new GMapMDT { Dock = DockStyle.Fill };
		var abajo = new SplitContainer { Dock = DockStyle.Bottom, Height = 330, SplitterDistance = 700 };
		abajo.Panel1.Controls.Add(new PrintPreviewZentaTec { Dock = DockStyle.Fill });
		abajo.Panel2.Controls.Add(new IxleRia.Serial { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle });
		form.Controls.Add(mapa);
		form.Controls.Add(abajo);
		form.Controls.Add(estado);

		Action informa = () =>
		{
			estado.Text = string.Format("{0}  zoom {1}  unPixelGeograficas {2:G6}  ({3:F6}, {4:F6})",
				mapa.gMapControl1.MapProvider.Name, mapa.gMapControl1.Zoom, mapa.unPixelGeograficas, mapa.ry, mapa.rx);
			Console.WriteLine(estado.Text);
		};
		mapa.gMapControl1.OnMapZoomChanged += () => informa();
		mapa.gMapControl1.OnMapTypeChanged += p => informa();
		mapa.gMapControl1.MouseClick += (s, e) => informa();
		mapa.gMapControl1.MapProvider = mapa.DameProveedor((int)AppDomain.CurrentDomain.GetData("proveedor"));
		double zoom = (double)AppDomain.CurrentDomain.GetData("zoom");
		if (zoom != 0.0)
			mapa.gMapControl1.Zoom = zoom;
		Application.Run(form);
	}
}
