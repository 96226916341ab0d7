/*
 * GMapMDT is a user control that fills itself with a GMapControl and keeps native pointers, UTM
 * and height values, and a set of overlays for other code to use. The constructor sets the native
 * pointers and numbers to zero or null, builds the map through InitializeComponent and only then
 * sets the tile cache mode. Map events either switch the cargandoTiles flag or call
 * CalculaUnPixelGeograficas. DameProveedor turns an integer into a tile provider.
 * PrintPreviewZentaTec is a separate control whose preview is tied to a PrintDocument that draws
 * one fixed page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Zentatec;
using ATL;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;

namespace Zentatec {
    public partial class GMapMDT : UserControl
    {
        /// <summary>
        /// A map marker that carries a blue pen of width 5 and a size boxed as ValueType.
        /// </summary>
        protected class GMapMarkerCruz : GMapMarker, IDisposable
        {
            public Pen Pen;

            /// <summary>
            /// Because Size is boxed as ValueType, DisposeMembers tests it for IDisposable at run
            /// time. A System.Drawing.Size does not implement that interface, so only the pen is
            /// disposed.
            /// </summary>
            public ValueType Size;

            public GMapMarkerCruz(PointLatLng p) : base(p)
            {
                Color blue = Color.Blue;
                this.Pen = new Pen(blue, 5f);
                // default(Size) is 0 by 0.
                ValueType size = default(Size);
                this.Size = size;
            }

            private void DisposeMembers()
            {
                IDisposable disposable = this.Pen as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                IDisposable disposable2 = this.Size as IDisposable;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }

            /// <summary>
            /// With disposing false nothing is released, because a Pen should not be touched from a
            /// finalizer.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.DisposeMembers();
                }
            }

            /// <summary>
            /// Dispose(true) runs before GC.SuppressFinalize, so the pen is released before
            /// finalization is skipped.
            /// </summary>
            public sealed override void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public unsafe CVoronoi* Voronoi;

        public unsafe CVoronoi* SrtmVoronoi;

        public unsafe CWnd* Papa;

        public unsafe CDefectoMDT* DefectoMdt;

        public unsafe NativePointer* stringEstado;

        public unsafe int* tabActivo;

        public bool PuntoInicialPinchado;

        public int modoEdicion;

        public bool cargandoTiles;

        public double xUTM;

        public double yUTM;

        public double rx;

        public double ry;

        public double zSRTM;

        public double zMDT;

        public int localX;

        public int localY;

        public double unPixelGeograficas;

        public unsafe _PUNTOS* Ptr1;

        public unsafe _PUNTOS* Ptr2;

        public GMapOverlay puntosOverlay;

        public GMapOverlay lineasOverlay;

        public GMapOverlay sinadyOverlay;

        public GMapOverlay roturaOverlay;

        public GMapOverlay curvasOverlay;

        public GMapOverlay maestrasOverlay;

        public GMapOverlay contornosOverlay;

        public GMapOverlay seleccionOverlay;

        public GMapOverlay gomaOverlay;

        public GMapOverlay curvasOverlaySRTM;

        public GMapOverlay maestrasOverlaySRTM;

        public GMapControl gMapControl1;

        private Container components;

        /// <summary>
        /// If anything in the try block throws, initialized stays false, and the finally block
        /// disposes the base control before the exception leaves the constructor.
        /// </summary>
        public unsafe GMapMDT()
        {
            bool initialized = false;
            try
            {
                this.SrtmVoronoi = null;
                this.Voronoi = null;
                this.Papa = null;
                this.DefectoMdt = null;
                this.stringEstado = null;
                this.tabActivo = null;
                this.unPixelGeograficas = 0.0;
                this.xUTM = 0.0;
                this.rx = 0.0;
                this.yUTM = 0.0;
                this.ry = 0.0;
                this.zMDT = 0.0;
                this.zSRTM = 0.0;
                this.localY = 0;
                this.localX = 0;
                this.Ptr2 = null;
                this.Ptr1 = null;
                this.modoEdicion = 0;
                this.PuntoInicialPinchado = false;
                this.cargandoTiles = false;
                this.InitializeComponent();
                // Must follow InitializeComponent, which creates gMapControl1. ServerAndCache lets
                // tiles come from the server and also from the local cache.
                this.gMapControl1.Manager.Mode = AccessMode.ServerAndCache;
                // These two SRTM overlays are set to null explicitly; the other overlay fields
                // keep their default null.
                this.maestrasOverlaySRTM = null;
                this.curvasOverlaySRTM = null;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                IDisposable disposable = this.components;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps 0 to 17 onto fixed provider singletons. For example, 8 gives GoogleMapProvider and
        /// 0 gives the empty provider. Any other value, such as -1 or 18, falls to
        /// BingHybridMapProvider, the same as 3.
        /// </summary>
        public GMapProvider DameProveedor(int proveedor)
        {
            GMapProvider result;
            switch (proveedor)
            {
            case 0:
                result = EmptyProvider.Instance;
                break;
            case 1:
                result = ArcGIS_StreetMap_World_2D_MapProvider.Instance;
                break;
            case 2:
                result = ArcGIS_World_Topo_MapProvider.Instance;
                break;
            case 3:
                result = BingHybridMapProvider.Instance;
                break;
            case 4:
                result = BingMapProvider.Instance;
                break;
            case 5:
                result = BingSatelliteMapProvider.Instance;
                break;
            case 6:
                result = GoogleChinaMapProvider.Instance;
                break;
            case 7:
                result = GoogleChinaTerrainMapProvider.Instance;
                break;
            case 8:
                result = GoogleMapProvider.Instance;
                break;
            case 9:
                result = GoogleTerrainMapProvider.Instance;
                break;
            case 10:
                result = OpenCycleMapProvider.Instance;
                break;
            case 11:
                result = OpenStreetMapProvider.Instance;
                break;
            case 12:
                result = OviHybridMapProvider.Instance;
                break;
            case 13:
                result = OviMapProvider.Instance;
                break;
            case 14:
                result = OviSatelliteMapProvider.Instance;
                break;
            case 15:
                result = OviTerrainMapProvider.Instance;
                break;
            case 16:
                result = YahooMapProvider.Instance;
                break;
            case 17:
                result = YandexMapProvider.Instance;
                break;
            default:
                result = BingHybridMapProvider.Instance;
                break;
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.gMapControl1 = new GMapControl();
            this.SuspendLayout();

            // gMapControl1
            this.gMapControl1.Bearing = 0f;
            this.gMapControl1.CanDragMap = true;
            this.gMapControl1.Dock = DockStyle.Fill;
            this.gMapControl1.GrayScaleMode = false;
            this.gMapControl1.LevelsKeepInMemmory = 5;
            this.gMapControl1.Location = new Point(0, 0);
            this.gMapControl1.MarkersEnabled = true;
            this.gMapControl1.MaxZoom = 22;
            this.gMapControl1.MinZoom = 1;
            this.gMapControl1.MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            this.gMapControl1.Name = "gMapControl1";
            this.gMapControl1.NegativeMode = false;
            this.gMapControl1.PolygonsEnabled = true;
            this.gMapControl1.RetryLoadTile = 0;
            this.gMapControl1.RoutesEnabled = true;
            this.gMapControl1.ShowTileGridLines = false;
            this.gMapControl1.Size = new Size(716, 368);
            this.gMapControl1.TabIndex = 1;
            this.gMapControl1.Zoom = 12.0;
            this.gMapControl1.OnTileLoadComplete += new TileLoadComplete(this.gMapControl1_OnTileLoadComplete);
            this.gMapControl1.OnTileLoadStart += new TileLoadStart(this.gMapControl1_OnTileLoadStart);
            this.gMapControl1.OnMapZoomChanged += new MapZoomChanged(this.gMapControl1_OnMapZoomChanged);
            this.gMapControl1.OnMapTypeChanged += new MapTypeChanged(this.gMapControl1_OnMapTypeChanged);
            this.gMapControl1.MouseClick += new MouseEventHandler(this.gMapControl1_MouseClick);
            this.gMapControl1.MouseMove += new MouseEventHandler(this.gMapControl1_MouseMove);

            // GMapMDT
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gMapControl1);
            this.Name = "GMapMDT";
            this.Size = new Size(716, 368);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A change of provider and a change of zoom both lead to the same recalculation, so
        /// unPixelGeograficas follows either change.
        /// </summary>
        private void gMapControl1_OnMapTypeChanged(GMapProvider type)
        {
            this.CalculaUnPixelGeograficas();
        }

        private void gMapControl1_OnMapZoomChanged()
        {
            this.CalculaUnPixelGeograficas();
        }

        /// <summary>
        /// cargandoTiles stays true from the first start event to the next complete event; the
        /// elapsed time is ignored.
        /// </summary>
        private void gMapControl1_OnTileLoadComplete(long ElapsedMilliseconds)
        {
            this.cargandoTiles = false;
        }

        private void gMapControl1_OnTileLoadStart()
        {
            this.cargandoTiles = true;
        }

        /// <summary>
        /// The return inside try does not skip finally, so base.Dispose(true) runs even if
        /// DisposeComponents throws. base.Dispose(false) is reached only when disposing is false.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}

namespace Zentatec {
    public class PrintPreviewZentaTec : UserControl
    {
        public PrintPreviewControl printPreviewControl1;

        public PrintDocument printDocument1;

        private Container components;

        /// <summary>
        /// Same guard as GMapMDT's constructor: a failed InitializeComponent disposes the base
        /// control before the exception leaves.
        /// </summary>
        public PrintPreviewZentaTec()
        {
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                IDisposable disposable = this.components;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Setting the preview's Document means the preview renders by raising printDocument1's
        /// PrintPage event.
        /// </summary>
        private void InitializeComponent()
        {
            this.printPreviewControl1 = new PrintPreviewControl();
            this.printDocument1 = new PrintDocument();
            this.SuspendLayout();

            // printPreviewControl1
            this.printPreviewControl1.Dock = DockStyle.Fill;
            this.printPreviewControl1.Document = this.printDocument1;
            this.printPreviewControl1.Location = new Point(0, 0);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Size = new Size(545, 322);
            this.printPreviewControl1.TabIndex = 0;

            // printDocument1
            this.printDocument1.DocumentName = "c:\\trabajos\\mdt.txt";
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);

            // PrintPreviewZentaTec
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.printPreviewControl1);
            this.Name = "PrintPreviewZentaTec";
            this.Size = new Size(545, 322);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Draws "In docToPrint_PrintPage method." in 35 pt Arial at (10, 10) and a dark-red line
        /// of width 10 from (0, 0) to (100, 100). HasMorePages is left false, so exactly one page
        /// comes out.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            string text = null;
            Font font = null;
            Pen pen = null;
            text = "In docToPrint_PrintPage method.";
            font = new Font("Arial", 35f, FontStyle.Regular);
            e.Graphics.DrawString(text, font, Brushes.Black, 10f, 10f);
            pen = new Pen(Color.DarkRed, 10f);
            e.Graphics.DrawLine(pen, 0, 0, 100, 100);
            // The pen and font are created on every page, so they are disposed here each time.
            pen.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Same dispose order as GMapMDT: components first, then base.Dispose(true) in finally.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
