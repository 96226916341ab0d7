// Stand-in for the GMap.NET map control (not served by the package registry here): the types and
// members that 001_ATL's map window (Zentatec.GMapMDT) calls, with the Web Mercator maths between
// latitude/longitude and pixels. No tiles are fetched, cached or drawn; the providers are told
// apart by their names.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public double Lat;
        public double Lng;

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public override string ToString()
        {
            return "{Lat=" + Lat + ", Lng=" + Lng + "}";
        }
    }

    public struct GPoint
    {
        public long X;
        public long Y;

        public GPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    public enum AccessMode { ServerOnly, ServerAndCache, CacheOnly }

    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }

    public delegate void TileLoadStart();

    public delegate void TileLoadComplete(long ElapsedMilliseconds);

    public delegate void MapZoomChanged();

    public delegate void MapTypeChanged(GMapProvider type);

    /// <summary>The tile manager: here it only keeps the access mode.</summary>
    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode = AccessMode.ServerAndCache;
    }

    /// <summary>
    /// Spherical (Web) Mercator on a square world of 256 * 2^zoom pixels, origin at the top left
    /// (longitude -180, latitude 85.0511).
    /// </summary>
    public class MercatorProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();

        public const double MinLatitude = -85.05112878;
        public const double MaxLatitude = 85.05112878;
        public const int TileSize = 256;

        public static double MapSize(double zoom)
        {
            return TileSize * Math.Pow(2.0, zoom);
        }

        /// <summary>Pixel (x, y) of a point at the zoom, as doubles.</summary>
        public void FromLatLngToPixel(double lat, double lng, double zoom, out double x, out double y)
        {
            lat = Math.Min(Math.Max(lat, MinLatitude), MaxLatitude);
            lng = Math.Min(Math.Max(lng, -180.0), 180.0);
            double size = MapSize(zoom);
            double sinLat = Math.Sin(lat * Math.PI / 180.0);
            x = (lng + 180.0) / 360.0 * size;
            y = (0.5 - Math.Log((1.0 + sinLat) / (1.0 - sinLat)) / (4.0 * Math.PI)) * size;
        }

        public PointLatLng FromPixelToLatLng(double x, double y, double zoom)
        {
            double size = MapSize(zoom);
            double lng = x / size * 360.0 - 180.0;
            double lat = 90.0 - 360.0 * Math.Atan(Math.Exp(-(0.5 - y / size) * 2.0 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, lng);
        }

        /// <summary>Metres on the ground per pixel at the latitude and zoom (WGS84 equator).</summary>
        public double GetGroundResolution(double zoom, double lat)
        {
            return Math.Cos(lat * Math.PI / 180.0) * 2.0 * Math.PI * 6378137.0 / MapSize(zoom);
        }
    }
}

namespace GMap.NET.MapProviders
{
    /// <summary>A tile source, known by its name; all of them use the Mercator projection.</summary>
    public abstract class GMapProvider
    {
        public readonly string Name;

        protected GMapProvider(string name)
        {
            Name = name;
        }

        public MercatorProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class EmptyProvider : GMapProvider
    {
        public static readonly EmptyProvider Instance = new EmptyProvider();
        private EmptyProvider() : base("None") { }
    }

    public sealed class ArcGIS_StreetMap_World_2D_MapProvider : GMapProvider
    {
        public static readonly ArcGIS_StreetMap_World_2D_MapProvider Instance = new ArcGIS_StreetMap_World_2D_MapProvider();
        private ArcGIS_StreetMap_World_2D_MapProvider() : base("ArcGIS_StreetMap_World_2D_Map") { }
    }

    public sealed class ArcGIS_World_Topo_MapProvider : GMapProvider
    {
        public static readonly ArcGIS_World_Topo_MapProvider Instance = new ArcGIS_World_Topo_MapProvider();
        private ArcGIS_World_Topo_MapProvider() : base("ArcGIS_World_Topo_Map") { }
    }

    public sealed class BingHybridMapProvider : GMapProvider
    {
        public static readonly BingHybridMapProvider Instance = new BingHybridMapProvider();
        private BingHybridMapProvider() : base("BingHybridMap") { }
    }

    public sealed class BingMapProvider : GMapProvider
    {
        public static readonly BingMapProvider Instance = new BingMapProvider();
        private BingMapProvider() : base("BingMap") { }
    }

    public sealed class BingSatelliteMapProvider : GMapProvider
    {
        public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider();
        private BingSatelliteMapProvider() : base("BingSatelliteMap") { }
    }

    public sealed class GoogleChinaMapProvider : GMapProvider
    {
        public static readonly GoogleChinaMapProvider Instance = new GoogleChinaMapProvider();
        private GoogleChinaMapProvider() : base("GoogleChinaMap") { }
    }

    public sealed class GoogleChinaTerrainMapProvider : GMapProvider
    {
        public static readonly GoogleChinaTerrainMapProvider Instance = new GoogleChinaTerrainMapProvider();
        private GoogleChinaTerrainMapProvider() : base("GoogleChinaTerrainMap") { }
    }

    public sealed class GoogleMapProvider : GMapProvider
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();
        private GoogleMapProvider() : base("GoogleMap") { }
    }

    public sealed class GoogleTerrainMapProvider : GMapProvider
    {
        public static readonly GoogleTerrainMapProvider Instance = new GoogleTerrainMapProvider();
        private GoogleTerrainMapProvider() : base("GoogleTerrainMap") { }
    }

    public sealed class OpenCycleMapProvider : GMapProvider
    {
        public static readonly OpenCycleMapProvider Instance = new OpenCycleMapProvider();
        private OpenCycleMapProvider() : base("OpenCycleMap") { }
    }

    public sealed class OpenStreetMapProvider : GMapProvider
    {
        public static readonly OpenStreetMapProvider Instance = new OpenStreetMapProvider();
        private OpenStreetMapProvider() : base("OpenStreetMap") { }
    }

    public sealed class OviHybridMapProvider : GMapProvider
    {
        public static readonly OviHybridMapProvider Instance = new OviHybridMapProvider();
        private OviHybridMapProvider() : base("OviHybridMap") { }
    }

    public sealed class OviMapProvider : GMapProvider
    {
        public static readonly OviMapProvider Instance = new OviMapProvider();
        private OviMapProvider() : base("OviMap") { }
    }

    public sealed class OviSatelliteMapProvider : GMapProvider
    {
        public static readonly OviSatelliteMapProvider Instance = new OviSatelliteMapProvider();
        private OviSatelliteMapProvider() : base("OviSatelliteMap") { }
    }

    public sealed class OviTerrainMapProvider : GMapProvider
    {
        public static readonly OviTerrainMapProvider Instance = new OviTerrainMapProvider();
        private OviTerrainMapProvider() : base("OviTerrainMap") { }
    }

    public sealed class YahooMapProvider : GMapProvider
    {
        public static readonly YahooMapProvider Instance = new YahooMapProvider();
        private YahooMapProvider() : base("YahooMap") { }
    }

    public sealed class YandexMapProvider : GMapProvider
    {
        /// <summary>
        /// This stub gives the provider the base class's shared spherical Mercator projection.
        /// GMap.NET's Yandex provider uses its own ellipsoidal Mercator, so points converted here
        /// can land elsewhere than in the real control at the same zoom.
        /// </summary>
        public static readonly YandexMapProvider Instance = new YandexMapProvider();
        private YandexMapProvider() : base("YandexMap") { }
    }
}

namespace GMap.NET.WindowsForms
{
    /// <summary>A marker at a point; the map draws nothing here.</summary>
    public abstract class GMapMarker : IDisposable
    {
        public PointLatLng Position;

        /// <summary>
        /// Nothing in this stub sets it, so adding a marker to an overlay's Markers list leaves it
        /// null. GMap.NET's overlay assigns itself to each marker it receives.
        /// </summary>
        public GMapOverlay Overlay;

        protected GMapMarker(PointLatLng pos)
        {
            Position = pos;
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A named layer of markers.</summary>
    public class GMapOverlay
    {
        public readonly string Id;

        public readonly List<GMapMarker> Markers = new List<GMapMarker>();

        public GMapOverlay(string id)
        {
            Id = id;
        }
    }

    /// <summary>
    /// The map control: keeps the provider, the centre and the zoom, converts between the
    /// control's pixels and latitude/longitude, and raises the zoom, provider and tile-load events.
    /// </summary>
    public class GMapControl : UserControl
    {
        private GMapProvider mapProvider = EmptyProvider.Instance;
        private double zoom;
        private PointLatLng position;

        public float Bearing;
        public bool CanDragMap = true;
        public bool GrayScaleMode;
        public int LevelsKeepInMemmory = 5;
        public bool MarkersEnabled = true;
        public int MaxZoom = 17;
        public int MinZoom = 2;
        public MouseWheelZoomType MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
        public bool NegativeMode;
        public bool PolygonsEnabled = true;
        public int RetryLoadTile;
        public bool RoutesEnabled = true;
        public bool ShowTileGridLines;
        public readonly List<GMapOverlay> Overlays = new List<GMapOverlay>();

        public event TileLoadStart OnTileLoadStart;
        public event TileLoadComplete OnTileLoadComplete;
        public event MapZoomChanged OnMapZoomChanged;
        public event MapTypeChanged OnMapTypeChanged;

        public GMaps Manager
        {
            get { return GMaps.Instance; }
        }

        /// <summary>Setting another provider raises OnMapTypeChanged and reloads the map.</summary>
        public GMapProvider MapProvider
        {
            get { return mapProvider; }
            set
            {
                if (value == null || value == mapProvider)
                    return;
                mapProvider = value;
                OnMapTypeChanged?.Invoke(value);
                ReloadMap();
            }
        }

        /// <summary>Kept within MinZoom..MaxZoom; a change raises OnMapZoomChanged.</summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                double z = Math.Min(Math.Max(value, MinZoom), MaxZoom);
                if (z == zoom)
                    return;
                zoom = z;
                OnMapZoomChanged?.Invoke();
                ReloadMap();
            }
        }

        /// <summary>The latitude/longitude at the centre of the control.</summary>
        public PointLatLng Position
        {
            get { return position; }
            // In this stub, setting it only stores the point. GMap.NET's control also moves the
            // drawn map to it and raises OnPositionChanged.
            set { position = value; }
        }

        /// <summary>Latitude/longitude under the control pixel (x, y).</summary>
        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            // Bearing is ignored here. GMap.NET first rotates the point back by the bearing when
            // the map is rotated.
            double cx, cy;
            mapProvider.Projection.FromLatLngToPixel(position.Lat, position.Lng, zoom, out cx, out cy);
            return mapProvider.Projection.FromPixelToLatLng(cx - Width / 2.0 + x, cy - Height / 2.0 + y, zoom);
        }

        /// <summary>Control pixel of a latitude/longitude.</summary>
        public GPoint FromLatLngToLocal(PointLatLng point)
        {
            double cx, cy, px, py;
            mapProvider.Projection.FromLatLngToPixel(position.Lat, position.Lng, zoom, out cx, out cy);
            mapProvider.Projection.FromLatLngToPixel(point.Lat, point.Lng, zoom, out px, out py);
            return new GPoint((long)Math.Round(px - cx + Width / 2.0), (long)Math.Round(py - cy + Height / 2.0));
        }

        /// <summary>
        /// Starts a tile load: no tile is fetched here, so the load starts and completes at once.
        /// </summary>
        public void ReloadMap()
        {
            Stopwatch watch = Stopwatch.StartNew();
            OnTileLoadStart?.Invoke();
            OnTileLoadComplete?.Invoke(watch.ElapsedMilliseconds);
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    /// <summary>A plain marker at a point.</summary>
    public class GMarkerCross : GMap.NET.WindowsForms.GMapMarker
    {
        public GMarkerCross(PointLatLng p) : base(p)
        {
        }
    }
}

namespace GMap.NET.WindowsForms.ToolTips
{
    /// <summary>A marker's tooltip: keeps its text.</summary>
    public class GMapToolTip
    {
        public string Text;
    }
}
