/*
 * Tests whether a point lies inside a polygon by even-odd ray crossing. For each edge whose ends
 * lie on opposite sides of the line y = vY, it checks whether the edge crosses to the right of the
 * point and toggles the result. Both overloads read packed x,y doubles and begin with the last
 * vertex as the previous one, which closes the polygon.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PointInPolygon(CPMath* math, d.Point2D* pgon, int numverts, double vX, double vY)
	{
		double* current = (double*)pgon;
		double* previous = current + (numverts - 1) * 2;
		bool previousAbove = previous[1] >= vY;
		bool inside = false;
		for (int remaining = numverts; remaining != 0; remaining--)
		{
			bool currentAbove = current[1] >= vY;
			if (previousAbove != currentAbove)
			{
				// Compares cross-multiplied terms instead of dividing, so the edge's height is
				// never used as a divisor.
				bool crossing = (current[1] - vY) * (previous[0] - current[0]) >= (current[0] - vX) * (previous[1] - current[1]);
				if (crossing == currentAbove)
				{
					inside = !inside;
				}
			}
			previousAbove = currentAbove;
			previous = current;
			current += 2;
		}
		return inside;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PointInPolygon(CPMath* math, _ppoligon* poligon, int numverts, double vX, double vY)
	{
		double* current = (double*)poligon;
		double* previous = current + (numverts * 2 - 2);
		bool previousAbove = previous[1] >= vY;
		bool inside = false;
		for (int remaining = numverts; remaining != 0; remaining--)
		{
			bool currentAbove = current[1] >= vY;
			if (previousAbove != currentAbove)
			{
				bool crossing = (current[1] - vY) * (previous[0] - current[0]) >= (current[0] - vX) * (previous[1] - current[1]);
				if (crossing == currentAbove)
				{
					inside = !inside;
				}
			}
			previousAbove = currentAbove;
			previous = current;
			current += 2;
		}
		return inside;
	}
}
