using System;
using System.Windows.Forms;
using GMap.NET;

namespace Zentatec {
    /// <summary>
    /// The map window's members that InitializeComponent wires to the map control.
    /// </summary>
    public partial class GMapMDT
    {
        /// <summary>
        /// Degrees of longitude that one pixel of the map spans at the current zoom and provider:
        /// the longitude under the pixel right of the control's origin minus that under the origin.
        /// </summary>
        public void CalculaUnPixelGeograficas()
        {
            PointLatLng origen = this.gMapControl1.FromLocalToLatLng(0, 0);
            PointLatLng siguiente = this.gMapControl1.FromLocalToLatLng(1, 0);
            this.unPixelGeograficas = Math.Abs(siguiente.Lng - origen.Lng);
        }

        /// <summary>
        /// Keeps the pointer's place: its pixel in localX and localY and the longitude and latitude
        /// under it in rx and ry.
        /// </summary>
        private void gMapControl1_MouseMove(object sender, MouseEventArgs e)
        {
            this.localX = e.X;
            this.localY = e.Y;
            PointLatLng punto = this.gMapControl1.FromLocalToLatLng(e.X, e.Y);
            this.rx = punto.Lng;
            this.ry = punto.Lat;
        }

        /// <summary>
        /// Keeps the clicked place as MouseMove does; in an edit mode a left click marks the initial
        /// point picked (PuntoInicialPinchado), and the next left click takes it back.
        /// </summary>
        private void gMapControl1_MouseClick(object sender, MouseEventArgs e)
        {
            this.gMapControl1_MouseMove(sender, e);
            if (this.modoEdicion != 0 && e.Button == MouseButtons.Left)
            {
                this.PuntoInicialPinchado = !this.PuntoInicialPinchado;
            }
        }
    }
}
