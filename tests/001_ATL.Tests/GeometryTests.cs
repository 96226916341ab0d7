/*
 * Checks the survey geometry routines on malloc'd double arrays in which each (x, y) pair takes
 * two slots, so a routine reads or writes a point through a pointer offset by two. Angles and
 * bearings are in gradians, 400 to the circle. The point-building routines return 5100 on the
 * cases accepted here and -5001 on the rejected arcs, which leave the output pair as it was.
 */
using Xunit;

public unsafe class GeometryTests
{
    /// <summary>
    /// One double per slot in xy.Length * 8 bytes, so p + 2k is the k-th pair; the caller frees the
    /// block with Module1.delete.
    /// </summary>
    private static double* Points(params double[] xy)
    {
        var p = (double*)Module1.malloc((ulong)(xy.Length * 8));
        for (int i = 0; i < xy.Length; i++)
        {
            p[i] = xy[i];
        }
        return p;
    }

    // Survey geometry through the joins to 002's distance, bearing, polar point and collinearity.
    [Fact]
    public void SurveyGeometryThroughTheJoins()
    {
        var g = (CGeometria*)Module1.malloc(8);
        // Pairs (0,0), (3,0) and (0,4), plus a fourth at p + 6 that receives the perpendicular
        // point.
        double* p = Points(0, 0, 3, 0, 0, 4, 0, 0);
        // The angle at (0,0) between (3,0) and (0,4) is a right angle, which is 100 gradians.
        Assert.Equal(100.0, Module1.ComputeTriangleAngle(g, p, p + 2, p + 4), 9);
        double* line = Points(0, 0, 0.1, 0, 0.3, 0);
        Assert.Equal(0.0, Module1.ComputeTriangleAngle(g, line, line + 2, line + 4));
        Module1.delete(line);
        Assert.True(Module1.IsDistanceEqual(g, p, -5.0, p + 2, 2.01));
        Assert.Equal(5100, Module1.ComputePerpendicularPoint(g, -5.0, p, 100.0, p + 6));
        Assert.Equal(0.0, p[6], 9);
        Assert.Equal(5.0, p[7], 9);
        double r;
        // The bearing from (0,0) to (3,0) is 100 gradians, and r comes back a quarter turn on, at
        // 200.
        Assert.Equal(5100, Module1.ComputePerpendicularBearing(g, p, 1.0, p + 2, &r));
        Assert.Equal(200.0, r, 9);
        Module1.delete(p);
    }

    [Theory]
    [InlineData(4, 0, 0.001, true)]
    [InlineData(12, 0, 0.001, false)]
    [InlineData(4, 1, 0.001, false)]
    public void PointBetweenNeedsCollinearAndInside(double x, double y, double precision, bool expected)
    {
        double* p = Points(0, 0, 10, 0, x, y);
        Assert.Equal(expected, Module1.IsPointBetween(null, p, p + 2, p + 4, precision));
        Module1.delete(p);
    }

    [Theory]
    [InlineData(10.0, 0.0, 10.0, 5100, 5.0, -8.660254)]
    [InlineData(-10.0, 0.0, 10.0, 5100, 5.0, 8.660254)]
    [InlineData(10.0, 40.0, 10.0, 5100, 5.0, 8.660254)]
    [InlineData(0.0, 0.0, 10.0, -5001, 0.0, 0.0)]
    [InlineData(10.0, 0.0, 0.0005, -5001, 0.0, 0.0)]
    public void ArcBetweenPointsTurnsByTheSignOfLo(double lo, double angle, double bx, int rc, double x, double y)
    {
        // B is (bx,0) and the third pair receives the centre. A radius of 10 over a chord of 10
        // puts the centre 5 along and sqrt(100 - 25) = 8.660254 off the chord: below it for lo =
        // 10, above it for -10 or for angle 40. A zero lo, or a chord of only 0.0005, is rejected.
        double* p = Points(0, 0, bx, 0, 0, 0);
        Assert.Equal(rc, Module1.ComputeArcCenter(null, lo, angle, p, p + 2, p + 4));
        Assert.Equal(x, p[4], 5);
        Assert.Equal(y, p[5], 5);
        Module1.delete(p);
    }

    [Fact]
    public void ArcOverAHalfCircleTurnsNoAngle()
    {
        // The chord from (0,20.7) to (3.3,25.1) is sqrt(3.3² + 4.4²) = 5.5 long, so lo = 2.75 is
        // half of it and the centre is the chord's midpoint.
        double* p = Points(0, 20.7, 3.3, 25.1, 0, 0);
        Assert.Equal(5100, Module1.ComputeArcCenter(null, 2.75, 8.64, p, p + 2, p + 4));
        Assert.Equal(1.65, p[4], 6);
        Assert.Equal(22.9, p[5], 6);
        Module1.delete(p);
    }

    [Fact]
    public void ArcOffsetPointRotatesAwayFromPa()
    {
        double* p = Points(0, 10, 0, 0, 0, 0);
        Assert.Equal(5100, Module1.ComputePointAlongArc(null, p, 10.0, 100.0, p + 2, p + 4));
        // Pb->Pa is bearing 0; 10/100 rad turns it 6.366 gradians.
        Assert.Equal(100.0 * System.Math.Sin(0.1), p[4], 9);
        Assert.Equal(100.0 * System.Math.Cos(0.1), p[5], 9);
        Module1.delete(p);
    }

    [Theory]
    [InlineData(0, 0, 10, 0, 5, 5, 1)]
    [InlineData(0, 0, 10, 0, 5, -5, -1)]
    [InlineData(0, 0, 10, 10, -1, -1, -1)]
    [InlineData(0, 0, 10, 0, 12, 0, 1)]
    [InlineData(0, 0, 10, 0, 5, 0, 0)]
    [InlineData(0, 0, 10, 0, -12, 0, -1)]
    [InlineData(0, 0, 0, 10, 0, -3, -1)]
    public void OrientationOfThirdPoint(double x0, double y0, double x1, double y1, double x2, double y2, int expected)
    {
        // A third point left of the first two gives 1 and one to the right gives -1; collinear
        // points give 1 beyond the end, 0 between the ends and -1 behind the start.
        Assert.Equal(expected, Module1.ComputeOrientation(null, x0, y0, x1, y1, x2, y2));
    }

    [Theory]
    [InlineData(3.5, 31)]
    [InlineData(-3.5, 30)]
    [InlineData(179.9, 60)]
    [InlineData(-179.9, 1)]
    public void UtmZoneFromLongitude(double m, int zone)
    {
        // Zones follow floor((m + 180) / 6) + 1: 3.5 gives floor(30.58) + 1 = 31, and -179.9 gives
        // zone 1.
        Assert.Equal(zone, Module1.ComputeUtmZone(null, m));
    }

    [Theory]
    [InlineData(0.2, 0.2, false, 1)]
    [InlineData(0.0, 0.5, false, 1)]
    [InlineData(1.0, 1.0, false, 0)]
    [InlineData(0.2, 0.2, true, 0)]
    public void PointInTriangleHoldsForCounterClockwiseOnly(double px, double py, bool clockwise, int expected)
    {
        int r = clockwise ? Module1.PointInTriangle(null, 0, 0, 0, 1, 1, 0, px, py) : Module1.PointInTriangle(null, 0, 0, 1, 0, 0, 1, px, py);
        Assert.Equal(expected, r);
    }

    [Theory]
    [InlineData(2.0, 13, 8192.0)]
    [InlineData(2.0, -2, 0.25)]
    [InlineData(5.0, 0, 1.0)]
    [InlineData(-3.0, 3, -27.0)]
    public void IntegerPower(double x, int y, double expected)
    {
        Assert.Equal(expected, Module1.PowerDouble(x, y));
    }

    [Fact]
    public void ClothoidEndData()
    {
        double xo, yo, ao, xf, yf, atf, ltg;
        // 0.25 is 50 / (2 * 100), and ao holds that angle in gradians at 200/π per radian.
        Assert.True(Module1.ClotoideSolveCoordinates(null, -50.0, 100.0, &xo, &yo, &ao, &xf, &yf, &atf, &ltg));
        Assert.Equal(0.25 * 200.0 / System.Math.PI, ao, 9);
        Assert.Equal(Module1.ClotoideSeriesX(null, 50.0, 100.0, 50.0), xo, 12);
        Assert.Equal(xo - System.Math.Sin(0.25) * 100.0, xf, 9);
        Assert.Equal(yo / System.Math.Sin(0.25), ltg, 9);
        Assert.Equal(0.0, Module1.ClotoideSeriesY(null, 0.0, 100.0, 50.0));
    }
}
