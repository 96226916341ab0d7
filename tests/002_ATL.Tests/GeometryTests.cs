/*
 * Drives Module1's plane geometry, clothoid, ellipsoid and B-spline routines on one zeroed
 * receiver G. Points come from N.Pt as x, y, z doubles, and results are read from preset buffers.
 * Angles come back in gons, 400 to the circle: north-east is 50 and a right angle is 100. The
 * theories probe the edges the first fact skips: degenerate triangles, parallel lines, segment end
 * flags, ties, and points off a polygon.
 */
using Xunit;

// Plane geometry; clothoid, ellipsoid/UTM and B-spline.
public unsafe class GeometryTests
{
	/// <summary>
	/// The same zeroed block is also cast to every other receiver type called here.
	/// </summary>
	static readonly CGeometria* G = (CGeometria*)N.Alloc(8);

	[Fact]
	public void PlaneGeometry()
	{
		double* o = N.Pt(0, 0), ne = N.Pt(10, 10), r = N.Pt(0, 0);
		Assert.Equal(50.0, Module1.ComputeBearing(G, o, ne), 9);
		Assert.Equal(14.1421356, Module1.ComputeDistance(G, o, ne), 6);
		// Distance -5 at bearing 100 still lands 5 east of the origin, at (5, 0).
		Module1.ComputePolarPoint(G, r, o, -5, 100);
		Assert.Equal(5.0, r[0], 9); Assert.Equal(0.0, r[1], 9);
		// The line runs up the y axis, so (3, 5) lies 3 from it.
		Assert.Equal(3.0, Module1.ComputeDistanceToLine(G, o, N.Pt(0, 10), 3, 5), 9);
		Assert.Equal(100.0, Module1.ComputeTriangleAngle(G, o, N.Pt(1, 0), N.Pt(0, 1)), 9);
		Assert.True(Module1.IntersectLines(G, o, N.Pt(2, 2), N.Pt(0, 2), N.Pt(2, 0), r));
		Assert.Equal(1.0, r[0], 9); Assert.Equal(1.0, r[1], 9);
		Assert.True(Module1.IntersectSegments(G, o, N.Pt(2, 2), N.Pt(0, 2), N.Pt(2, 0), r, 1, 1, 0.001));
		Assert.True(Module1.IsPointBetween(G, o, ne, N.Pt(4, 4), 0.001));
		Assert.True(Module1.IsDistanceEqual(G, o, -5, N.Pt(3, 4), 0.001));
		double* s1 = N.Pt(0, 0), s2 = N.Pt(0, 0);
		Assert.Equal(2, Module1.IntersectLineCircle(G, N.Pt(-10, 0), N.Pt(10, 0), 5, o, s1, s2, true, 1));
		Assert.Equal(25.0, s1[0] * s1[0] + s1[1] * s1[1], 9);
		// Arc length 5π is a quarter of the radius-10 circumference, so it carries (10, 0)
		// clockwise to (0, -10).
		Assert.Equal(5100, Module1.ComputePointAlongArc(G, N.Pt(10, 0), 15.707963267948966, 10, o, r));
		Assert.Equal(0.0, r[0], 9); Assert.Equal(-10.0, r[1], 9);
		Assert.Equal(5100, Module1.ComputeArcCenter(G, 10, 15.7, N.Pt(10, 0), N.Pt(0, -10), r));
		Assert.Equal(0.0, r[0], 6); Assert.Equal(0.0, r[1], 6);
		// The chord from (0, 20.7) to (3.3, 25.1) is 5.5 long, twice the radius 2.75. Since 8.64 ≈
		// π·2.75 is a half circle, the centre is the chord's midpoint.
		Assert.Equal(5100, Module1.ComputeArcCenter(G, 2.75, 8.64, N.Pt(0, 20.7), N.Pt(3.3, 25.1), r));
		Assert.Equal(1.65, r[0], 6); Assert.Equal(22.9, r[1], 6);
		double* square = N.Pt(0, 0); double* v = (double*)N.Alloc(4 * 24);
		// Vertices lie 24 bytes apart, as x, y and a zero third double, which is why the stride is
		// 24.
		v[0] = 0; v[1] = 0; v[3] = 10; v[4] = 0; v[6] = 10; v[7] = 10; v[9] = 0; v[10] = 10;
		Assert.True(Module1.PointInPolygon(G, N.Pt(5, 5), (sbyte*)v, 4, 24));
		double* p2 = (double*)N.Alloc(64);
		p2[0] = 0; p2[1] = 0; p2[2] = 10; p2[3] = 0; p2[4] = 10; p2[5] = 10; p2[6] = 0; p2[7] = 10;
		Assert.True(Module1.PointInPolygon((CPMath*)G, (d.Point2D*)p2, 4, 5, 5));
		double* min = N.Pt(0, 0), max = N.Pt(0, 0);
		// Count is 3 with the fourth point null; min and max are taken per axis.
		Assert.True(Module1.ComputeBoundingBox(G, N.Pt(3, -1), N.Pt(-2, 4), N.Pt(1, 1), null, min, max, 3));
		Assert.Equal(-2.0, min[0]); Assert.Equal(-1.0, min[1]); Assert.Equal(3.0, max[0]); Assert.Equal(4.0, max[1]);
		Assert.Equal(1024.0, Module1.PowerDouble(2, 10)); Assert.Equal(0.25, Module1.PowerDouble(2, -2));
	}

	[Theory]
	[InlineData(0, 0, 0, 0, 1, 1)]
	[InlineData(0, 0, 1, 1, 0, 0)]
	[InlineData(0, 0, 1, 1, 1, 1.0005)]
	[InlineData(0, 0, 0.1, 0, 0.3, 0)]
	public void DegenerateTriangleHasNoAngle(double bx, double by, double cx, double cy, double dx, double dy)
	{
		// The angle is 0 for coincident or collinear points, and also in the third row, where two
		// points are only 0.0005 apart.
		Assert.Equal(0.0, Module1.ComputeTriangleAngle(G, N.Pt(bx, by), N.Pt(cx, cy), N.Pt(dx, dy)));
	}

	[Theory]
	[InlineData(0, 0, 10, 10, 0, 1, 10, 11)]
	[InlineData(0, 0, 10, 0, 0, 1, 10, 1)]
	[InlineData(0, 0, 0, 10, 1, 0, 1, 10)]
	public void ParallelLinesDoNotMeet(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy)
	{
		// r is preset to 7 so the check shows that a failed intersection writes 0 into x.
		double* r = N.Pt(7, 7);
		Assert.False(Module1.IntersectLines(G, N.Pt(ax, ay), N.Pt(bx, by), N.Pt(cx, cy), N.Pt(dx, dy), r));
		Assert.Equal(0.0, r[0]);
		Assert.False(Module1.IntersectSegments(G, N.Pt(ax, ay), N.Pt(bx, by), N.Pt(cx, cy), N.Pt(dx, dy), r, 1, 1, 0.001));
	}

	// Segments meeting at the end of the first and the start of the second: flags 0 and 3 open
	// that end of the first, 0 and 2 that start of the second.
	[Theory]
	[InlineData(1, 1, true)]
	[InlineData(0, 1, false)]
	[InlineData(3, 1, false)]
	[InlineData(2, 1, true)]
	[InlineData(1, 2, false)]
	[InlineData(1, 3, true)]
	public void SegmentEndFlags(int first, int second, bool meets)
	{
		double* r = N.Pt(0, 0);
		Assert.Equal(meets, Module1.IntersectSegments(G, N.Pt(0, 0), N.Pt(1, 1), N.Pt(1, 1), N.Pt(2, 0), r, (sbyte)first, (sbyte)second, 0.001));
	}

	// Collinear slanted pieces, the second given as a polyline's two-double vertices: an end to
	// end touch follows the flags as on level lines, a piece inside the other meets it, z stays 0.
	[Theory]
	[InlineData(0, 0, 1, 1, 1, 1, 2, 2, 1, true)]
	[InlineData(0, 0, 1, 1, 1, 1, 2, 2, 3, false)]
	[InlineData(1, 1, 2, 2, 0, 0, 1, 1, 1, true)]
	[InlineData(1, 1, 2, 2, 0, 0, 3, 3, 1, true)]
	[InlineData(0, 0, 3, 3, 1, 1, 2, 2, 1, true)]
	public void CollinearSlantedPieces(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy, int first, bool meets)
	{
		// r is preset to 7s so the z check proves that 0 is written; v packs the second piece as
		// two x, y pairs.
		double* r = N.Pt(7, 7, 7); double* v = (double*)N.Alloc(32);
		v[0] = cx; v[1] = cy; v[2] = dx; v[3] = dy;
		Assert.Equal(meets, Module1.IntersectSegments(G, N.Pt(ax, ay), N.Pt(bx, by), v, v + 2, r, (sbyte)first, 1, 0.001));
		// Each meeting row reports (1, 1), which is either the shared end or the start of the
		// inner piece.
		if (meets) { Assert.Equal(1.0, r[0], 9); Assert.Equal(1.0, r[1], 9); Assert.Equal(0.0, r[2]); }
	}

	// Points that tie for the largest coordinate keep it as the box's maximum.
	[Fact]
	public void BoundingBoxKeepsTiedMaximum()
	{
		double* min = N.Pt(0, 0), max = N.Pt(0, 0);
		Assert.True(Module1.ComputeBoundingBox(G, N.Pt(5, 0), N.Pt(5, 1), N.Pt(1, 3), null, min, max, 3));
		Assert.Equal(5.0, max[0]); Assert.Equal(3.0, max[1]);
		Assert.True(Module1.ComputeBoundingBox(G, N.Pt(0, 0), N.Pt(9, 9), N.Pt(9, 9), N.Pt(1, 1), min, max, 4));
		Assert.Equal(9.0, max[0]); Assert.Equal(9.0, max[1]);
	}

	// A segment keeps only the hits between its ends; v1 2/3/0 drops a hit on its start/end/both.
	[Theory]
	[InlineData(-10, 10, 1, 2)]
	[InlineData(0, 10, 1, 1)]
	[InlineData(6, 10, 1, 0)]
	[InlineData(-5, 5, 1, 2)]
	[InlineData(-5, 5, 2, 1)]
	[InlineData(-5, 5, 0, 0)]
	public void CircleHitsOnSegment(double x1, double x2, int v1, int hits)
	{
		double* s1 = N.Pt(0, 0), s2 = N.Pt(0, 0);
		// On y = 0 the hits fall at x = -5 and x = 5, so (0, 10) keeps one hit and (6, 10) keeps
		// none.
		Assert.Equal(hits, Module1.IntersectLineCircle(G, N.Pt(x1, 0), N.Pt(x2, 0), 5, N.Pt(0, 0), s1, s2, false, (sbyte)v1));
	}

	[Theory]
	[InlineData(15, 5)]
	[InlineData(-1, 5)]
	[InlineData(5, 10.5)]
	public void PointOutsidePolygon(double x, double y)
	{
		double* v = (double*)N.Alloc(4 * 24);
		v[0] = 0; v[1] = 0; v[3] = 10; v[4] = 0; v[6] = 10; v[7] = 10; v[9] = 0; v[10] = 10;
		Assert.False(Module1.PointInPolygon(G, N.Pt(x, y), (sbyte*)v, 4, 24));
		double* p = (double*)N.Alloc(64);
		p[0] = 0; p[1] = 0; p[2] = 10; p[3] = 0; p[4] = 10; p[5] = 10; p[6] = 0; p[7] = 10;
		Assert.False(Module1.PointInPolygon((CPMath*)G, (d.Point2D*)p, 4, x, y));
	}

	[Fact]
	public void ClothoidEllipsoidBspline()
	{
		double x, y, teta, x0, y0, alfa, radio;
		// The tangent angle is 50 / (2·100) = 0.25 rad, which is 15.9155 gons.
		Assert.True(Module1.ClotoideSolveCoordinates((CClotoide*)G, 50, -100, &x, &y, &teta, &x0, &y0, &alfa, &radio));
		Assert.Equal(49.6884, x, 3); Assert.Equal(4.1481, y, 4); Assert.Equal(15.9155, teta, 4);
		CGeoUTM* geo = (CGeoUTM*)N.Alloc(64);
		*(double*)((byte*)geo + 8) = 1;
		// With 1 at offset 8, the value written at 40 equals the value at 32 divided by sqrt(1 -
		// e²), where e is the value at 32.
		Module1.SetEllipsoid(geo, false);
		Assert.Equal(0.0818191908, *(double*)((byte*)geo + 32), 9);
		Assert.Equal(0.0820944379, *(double*)((byte*)geo + 40), 9);
		Assert.Equal(4984944.378, Module1.ComputeMeridianArc(geo, 45, System.Math.PI / 4), 2);
		int* U = (int*)N.Alloc(8 * 4);
		// 4 and 3 give eight clamped knots, with 0 and 3 each repeated three times; five control
		// points go with them.
		Module1.ComputeBSplineKnots((Cbspline*)G, U, 4, 3);
		Assert.Equal(new[] { 0, 0, 0, 1, 2, 3, 3, 3 }, new[] { U[0], U[1], U[2], U[3], U[4], U[5], U[6], U[7] });
		double* c = (double*)N.Alloc(5 * 24);
		for (int i = 0; i < 5; i++) { c[i * 3] = i; c[i * 3 + 1] = 2; }
		double* o = N.Pt(9, 9, 9);
		Module1.ComputeBSplinePoint((Cbspline*)G, U, 4, 3, 1.5, (d.Point3D*)c, (d.Point3D*)o);
		// Every control point has y = 2, so the curve point has y = 2; z keeps its preset 9.
		Assert.Equal(2.0, o[1], 9); Assert.Equal(9.0, o[2]);
		Module1.ComputeBSplinePoint((Cbspline*)G, U, 4, 3, 0, (d.Point3D*)c, (d.Point3D*)o);
		// At u = 0 the clamped curve starts on the first control point.
		Assert.Equal(0.0, o[0], 9);
	}
}
