internal partial class Module1
{
    /// <summary>
    /// Binds the C runtime's free from msvcrt.dll under the name delete, using the cdecl
    /// convention. Memory passed to it must come from that runtime's heap. FreePuntoPropList and
    /// FreeCadenaList release their nodes through it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* memory);

    /// <summary>
    /// Intersects the line through p1,p2 with the circle at centro and returns how many solutions
    /// were kept (0, 1 or 2). Both sol1 and sol2 are zeroed first, so unused slots read as the
    /// origin. When recta is false the line is treated as the segment p1-p2. In that case kind of 2
    /// or 0 discards a hit on p1, and kind of 3 or 0 discards a hit on p2.
    /// </summary>
    internal static unsafe sbyte IntersectLineCircle(CGeometria* geometria, double* p1, double* p2, double radio, double* centro, double* sol1, double* sol2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool recta, sbyte kind)
    {
        *(double*)((nint)(sol1) + 16) = 0.0;
        *(double*)((nint)(sol1) + 8) = 0.0;
        *(sol1) = 0.0;
        *(double*)((nint)(sol2) + 16) = 0.0;
        *(double*)((nint)(sol2) + 8) = 0.0;
        *(sol2) = 0.0;
        // The line is kept as r*x + s*y + t = 0, with r = y2 - y1, s = x1 - x2 and t = -x1*r +
        // y1*(x2 - x1). Substituting p1 gives 0, so both points satisfy it. Example: p1 (0,0) and
        // p2 (10,0) give r = 0, s = -10 and t = 0.
        var r = (*(double*)((nint)(p2) + 8) - *(double*)((nint)(p1) + 8));
        double y2, y1;
        sbyte count1, count2, count;
        double x2, x1;
        var s = (*(p1) - *(p2));
        var t = (((-*(p1)) * r) + (*(double*)((nint)(p1) + 8) * (*(p2) - *(p1))));
        double discriminant, lado = default(double), midY = default(double);
        // A rise under 0.001 is treated as an exactly horizontal line at the mid height of the two
        // points. Later steps divide by r, which would be unstable here, so the quadratic is
        // solved in x instead of y.
        if (System.Math.Abs(r) < 0.001)
        {
            r = 0.0;
            midY = *(double*)((nint)(p1) + 8) + ((*(double*)((nint)(p2) + 8) - *(double*)((nint)(p1) + 8)) / 2);
        }
        // Circle written as x^2 + y^2 + coefD*x + coefE*y + coefF = 0, so coefD = -2*cx, coefE = -2*cy and
        // coefF = cx^2 + cy^2 - radio^2.
        var coefD = -2.0 * *(centro);
        double quadB, quadA, distP2, distP1, coefF;
        var coefE = -2.0 * *(double*)((nint)(centro) + 8);
        coefF = (*(centro) * *(centro)) + (*(double*)((nint)(centro) + 8) * *(double*)((nint)(centro) + 8)) - (radio * radio);
        // With r and s both zero, p1 and p2 coincide once the small rise is snapped to 0. There is
        // then no line, and no intersection is reported.
        if (r == 0.0 && s == 0.0)
        {
            count = 0;
        }
        else
        {
            if (r == 0.0)
            {
                // With y fixed at midY, the circle becomes a quadratic in x with coefficients 1,
                // coefD and coefF + midY^2 + coefE*midY.
                quadA = 1.0;
                quadB = coefD;
                coefF = midY * midY + coefE * midY + coefF;
            }
            else
            {
                // For a non-horizontal line, x = -(s*y + t)/r is substituted into the circle and
                // the result multiplied by r^2. This gives (s^2 + r^2)*y^2 + quadB*y + coefF = 0,
                // a quadratic in y.
                quadA = s * s + r * r;
                quadB = 2.0 * s * t - r * coefD * s + coefE * r * r;
                coefF = t * t - coefD * t * r + r * r * coefF;
            }
            // Example: p1 (0,0), p2 (10,0), centre (5,0) and radius 3 give r = 0, midY = 0, quadB
            // = -10 and coefF = 25 - 9 = 16. The discriminant is then 100 - 64 = 36, and the roots
            // are x = 8 and x = 2.
            discriminant = quadB * quadB - 4.0 * quadA * coefF;
            // A negative discriminant means the line misses the circle. An exact zero is a
            // tangent, and only sol1 is filled.
            if (discriminant < 0)
            {
                count = 0;
            }
            else
            {
                if (r == 0.0)
                {
                    y1 = midY;
                }
                else
                {
                    // With r nonzero the roots of the quadratic are y values, and each x follows
                    // from the line equation, x = -(s*y + t)/r.
                    y1 = (-quadB + System.Math.Sqrt(discriminant)) / (2.0 * quadA);
                }
                *(double*)((nint)(sol1) + 8) = y1;
                if (r == 0.0)
                {
                    x1 = (-quadB + System.Math.Sqrt(discriminant)) / (2.0 * quadA);
                }
                else
                {
                    x1 = -(s * *(double*)((nint)(sol1) + 8) + t) / r;
                }
                *(sol1) = x1;
                // The computed hit is placed again on the circle at exactly |radio| along its
                // bearing from the centre. This removes rounding drift from the quadratic before
                // the distance tests below.
                ComputePolarPoint(geometria, sol1, centro, System.Math.Abs(radio), ComputeBearing(geometria, centro, sol1));
                count1 = 1;
                // In segment mode a hit is kept only if it lies on p1-p2. It may be within 0.001
                // of an endpoint, where kind decides whether that endpoint counts. Otherwise its
                // distances to both ends must sum to the segment length within 0.001. Example:
                // length 10 with a hit 8 from p1 and 2 from p2 gives 8 + 2 = 10, so it is kept.
                if (!recta)
                {
                    distP1 = ComputeDistance(geometria, p1, sol1);
                    distP2 = ComputeDistance(geometria, p2, sol1);
                    lado = ComputeDistance(geometria, p1, p2);
                    if (distP1 < 0.001 || distP2 < 0.001)
                    {
                        // A hit at p1 is dropped only when kind is 2 or 0, and a hit at p2 only
                        // when kind is 3 or 0. With kind 1, for instance, an endpoint hit stays
                        // counted.
                        if (kind == 2 || kind == 0)
                        {
                            if (distP1 < 0.001)
                            {
                                count1 = 0;
                            }
                        }
                        if (kind == 3 || kind == 0)
                        {
                            if (distP2 < 0.001)
                            {
                                count1 = 0;
                            }
                        }
                    }
                    else
                    {
                        // A point off the segment has distP1 + distP2 greater than lado by more
                        // than 0.001. Such a hit fails this test and is dropped in the else
                        // branch.
                        if ((distP1 + distP2 + 0.001) > lado && (distP1 + distP2 - 0.001) < lado)
                        {
                            if (kind == 2 || kind == 0)
                            {
                                if (distP1 < 0.001)
                                {
                                    count1 = 0;
                                }
                            }
                            if (kind == 3 || kind == 0)
                            {
                                if (distP2 < 0.001)
                                {
                                    count1 = 0;
                                }
                            }
                        }
                        else
                        {
                            count1 = 0;
                        }
                    }
                }
                // An exact zero discriminant yields one tangent point, so sol2 stays zeroed. count
                // is then 1 or 0, depending on whether sol1 passed the segment filter.
                if (discriminant == 0.0)
                {
                    if (count1 != 0)
                    {
                        count = 1;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                else
                {
                    // The second root takes the minus sign of the square root. In the example
                    // above, sol1 is (8,0) and sol2 is (2,0).
                    if (r == 0.0)
                    {
                        y2 = midY;
                    }
                    else
                    {
                        y2 = (-quadB - System.Math.Sqrt(discriminant)) / (2.0 * quadA);
                    }
                    *(double*)((nint)(sol2) + 8) = y2;
                    if (r == 0.0)
                    {
                        x2 = (-quadB - System.Math.Sqrt(discriminant)) / (2.0 * quadA);
                    }
                    else
                    {
                        x2 = -(s * *(double*)((nint)(sol2) + 8) + t) / r;
                    }
                    *(sol2) = x2;
                    ComputePolarPoint(geometria, sol2, centro, System.Math.Abs(radio), ComputeBearing(geometria, centro, sol2));
                    count2 = 1;
                    // sol2 goes through the same segment filter as sol1. It reuses lado from the
                    // sol1 test, since p1 and p2 are unchanged.
                    if (!recta)
                    {
                        distP1 = ComputeDistance(geometria, p1, sol2);
                        distP2 = ComputeDistance(geometria, p2, sol2);
                        if (distP1 < 0.001 || distP2 < 0.001)
                        {
                            if (kind == 2 || kind == 0)
                            {
                                if (distP1 < 0.001)
                                {
                                    count2 = 0;
                                }
                            }
                            if (kind == 3 || kind == 0)
                            {
                                if (distP2 < 0.001)
                                {
                                    count2 = 0;
                                }
                            }
                        }
                        else
                        {
                            if ((distP1 + distP2 + 0.001) > lado && (distP1 + distP2 - 0.001) < lado)
                            {
                                if (kind == 2 || kind == 0)
                                {
                                    if (distP1 < 0.001)
                                    {
                                        count2 = 0;
                                    }
                                }
                                if (kind == 3 || kind == 0)
                                {
                                    if (distP2 < 0.001)
                                    {
                                        count2 = 0;
                                    }
                                }
                            }
                            else
                            {
                                count2 = 0;
                            }
                        }
                    }
                    // The two flags are combined so that a single surviving hit always ends up in
                    // sol1. If only sol2 passed, its three coordinates are copied over sol1 and
                    // count becomes 1; sol2 then still holds the same point.
                    if (count1 == 0 && count2 == 0)
                    {
                        count = 0;
                    }
                    else
                    {
                        if (count1 != 0 && count2 == 0)
                        {
                            count = 1;
                        }
                        else
                        {
                            if (count1 != 0 && count2 != 0)
                            {
                                count = 2;
                            }
                            else
                            {
                                *(sol1) = *(sol2);
                                *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                                *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                                count = 1;
                            }
                        }
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Intersects the segment p1-p2 (filtered by segmentKind) with an arc from inicio to fin on the circle
    /// at centro. The sign of radio selects the arc's side. Returns 0, 1 or 2, with a single result
    /// always left in sol1. arcKind of 2 or 0 rejects hits at inicio, and arcKind of 3 or 0 rejects hits at
    /// fin, using a 0.001 box on each coordinate.
    /// </summary>
    internal static unsafe sbyte IntersectSegmentArc(CGeometria* geometria, double* centro, double radio, double dato, double* inicio, double* fin, double* p1, double* p2, double* sol1, double* sol2, sbyte arcKind, sbyte segmentKind)
    {
        // Candidates on the full circle that also lie on the segment are found first. |radio| is
        // used because the sign of radio only chooses the side of the arc; the arc filters below
        // then narrow the candidates.
        sbyte count
        = IntersectLineCircle(geometria, p1, p2, System.Math.Abs(radio), centro, sol1, sol2, false, segmentKind);
        double side;
        sbyte result;
        if (count == 0)
        {
            result = 0;
        }
        else
        {
            // With two candidates, a sol2 at an excluded arc end is dropped by lowering count to
            // 1. Its coordinates stay in sol2 but are no longer counted.
            if (count == 2)
            {
                if (arcKind == 2 || arcKind == 0)
                {
                    if ((*sol2 + 0.001) > *inicio && (*sol2 - 0.001) < *inicio && (*(double*)((nint)(sol2) + 8) + 0.001) > *(double*)((nint)(inicio) + 8) && (*(double*)((nint)(sol2) + 8) - 0.001) < *(double*)((nint)(inicio) + 8))
                    {
                        count = 1;
                    }
                }
                if (arcKind == 3 || arcKind == 0)
                {
                    if ((*sol2 + 0.001) > *fin && (*sol2 - 0.001) < *fin && (*(double*)((nint)(sol2) + 8) + 0.001) > *(double*)((nint)(fin) + 8) && (*(double*)((nint)(sol2) + 8) - 0.001) < *(double*)((nint)(fin) + 8))
                    {
                        count = 1;
                    }
                }
            }
            // When sol1 sits at an excluded arc end, it is dropped. If it was the only candidate
            // (count 1), the result is 0. Otherwise sol2 is moved into sol1, so the remaining hit
            // is in sol1.
            if (arcKind == 2 || arcKind == 0)
            {
                if ((*sol1 + 0.001) > *inicio && (*sol1 - 0.001) < *inicio && (*(double*)((nint)(sol1) + 8) + 0.001) > *(double*)((nint)(inicio) + 8) && (*(double*)((nint)(sol1) + 8) - 0.001) < *(double*)((nint)(inicio) + 8))
                {
                    if (count == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    count = 1;
                }
            }
            // This repeats the inicio check against fin. A candidate that was just moved from sol2
            // into sol1 is tested again here.
            if (arcKind == 3 || arcKind == 0)
            {
                if ((*sol1 + 0.001) > *fin && (*sol1 - 0.001) < *fin && (*(double*)((nint)(sol1) + 8) + 0.001) > *(double*)((nint)(fin) + 8) && (*(double*)((nint)(sol1) + 8) - 0.001) < *(double*)((nint)(fin) + 8))
                {
                    if (count == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    count = 1;
                }
            }
            // ComputeDistanceToLine gives the signed side of the chord inicio-fin that the point falls on. A point
            // on the same side as the sign of radio lies outside the arc and is dropped. Points
            // within 0.001 of the chord are kept.
            side = ComputeDistanceToLine(geometria, inicio, fin, *sol1, *(double*)((nint)(sol1) + 8));
            // Example: with radio positive, side 2.5 puts sol1 on the excluded side, so it is
            // dropped. With side -2.5 or 0.0005 it is kept.
            if (System.Math.Abs(side) > 0.001)
            {
                // After sol2 replaces sol1, the new sol1 is checked by the same side rule. The
                // method then returns 0 or 1 here and never reaches the sol2 check further down.
                if ((radio < 0.0 && side < 0.0) || (radio > 0.0 && side > 0.0))
                {
                    if (count == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    count = 1;
                    side = ComputeDistanceToLine(geometria, inicio, fin, *sol1, *(double*)((nint)(sol1) + 8));
                    if (System.Math.Abs(side) > 0.001)
                    {
                        if ((radio < 0.0 && side < 0.0) || (radio > 0.0 && side > 0.0))
                        {
                            return 0;
                        }
                    }
                    return count;
                }
            }
            // sol2 is tested for its side only when two candidates still remain. Failing the test
            // lowers count to 1, and sol1 keeps the first hit.
            if (count == 1)
            {
                result = count;
            }
            else
            {
                side = ComputeDistanceToLine(geometria, inicio, fin, *sol2, *(double*)((nint)(sol2) + 8));
                // The side rule matches the one used for sol1: a distance beyond 0.001 on the side
                // given by the sign of radio drops the point.
                if (System.Math.Abs(side) > 0.001)
                {
                    if ((radio < 0.0 && side < 0.0) || (radio > 0.0 && side > 0.0))
                    {
                        count = 1;
                    }
                }
                result = count;
            }
        }
        return result;

    }

    /// <summary>
    /// Decides whether punto is inside a polygon by parity. For every edge, the y of the edge's
    /// line at the point's x is compared with the point's y, counting crossings above (arriba) and
    /// below (abajo). vertices is read with a stride of tamano bytes, the first two doubles of each
    /// entry being x and y. The last vertex pairs with the first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PointInPolygon(CGeometria* geometria, double* punto, sbyte* vertices, int numVertices, int tamano)
    {
        d.Point3D* vertex, nextVertex;
        double edgeY;
        short arriba, abajo, extremosArriba, extremosAbajo;
        int i;
        bool result;
        extremosAbajo = 0;
        extremosArriba = extremosAbajo;
        abajo = extremosArriba;
        arriba = abajo;
        for (i = 1; i <= numVertices; i = i + 1)
        {
            vertex = (d.Point3D*)((nint)(vertices) + tamano * (i - 1));
            if (i == numVertices)
            {
                nextVertex = (d.Point3D*)((nint)(vertices));
            }
            else
            {
                nextVertex = (d.Point3D*)((nint)(vertices) + tamano * i);
            }
            double lineC, lineB;
            // The edge line is kept as lineA*x + lineB*y + lineC = 0, and solving it for y at the
            // point's x gives edgeY. Example: edge (0,0)-(10,10) gives lineA = 10, lineB = -10 and
            // lineC = 0. At x = 5, edgeY = (-50 - 0)/-10 = 5.
            var lineA = *(double*)((nint)(nextVertex) + 8) - *(double*)((nint)(vertex) + 8);
            lineB = *(double*)((nint)(vertex)) - *(double*)((nint)(nextVertex));
            lineC = (((-*(double*)((nint)(vertex)))) * (*(double*)((nint)(nextVertex) + 8) - *(double*)((nint)(vertex) + 8))) + (*(double*)((nint)(vertex) + 8) * (*(double*)((nint)(nextVertex)) - *(double*)((nint)(vertex))));
            // A vertical edge has lineB zero and no single y, so edgeY is set to 0.
            if (lineB != 0.0)
            {
                lineC = (((-lineA) * *(punto)) - lineC) / lineB;
            }
            else
            {
                lineC = 0.0;
            }
            edgeY = lineC;
            // The x test accepts either edge direction, and its closed bounds let an edge count
            // when the point's x equals a vertex x. An edge passing exactly through the point
            // counts both above and below.
            if ((*(punto) >= *(double*)((nint)(vertex)) && *(punto) <= *(double*)((nint)(nextVertex)) && edgeY >= *(double*)((nint)(punto) + 8)) || (*(punto) >= *(double*)((nint)(nextVertex)) && *(punto) <= *(double*)((nint)(vertex)) && edgeY >= *(double*)((nint)(punto) + 8)))
            {
                arriba = (short)(arriba + 1);
                // A crossing exactly at a vertex is counted by both edges that share it. These
                // hits are tallied separately so that half of them can be subtracted later.
                if ((*(punto) == *(double*)((nint)(vertex)) && edgeY == *(double*)((nint)(vertex) + 8)) || (*(punto) == *(double*)((nint)(nextVertex)) && edgeY == *(double*)((nint)(nextVertex) + 8)))
                {
                    extremosArriba = (short)(extremosArriba + 1);
                }
            }
            if ((*(punto) >= *(double*)((nint)(vertex)) && *(punto) <= *(double*)((nint)(nextVertex)) && edgeY <= *(double*)((nint)(punto) + 8)) || (*(punto) >= *(double*)((nint)(nextVertex)) && *(punto) <= *(double*)((nint)(vertex)) && edgeY <= *(double*)((nint)(punto) + 8)))
            {
                abajo = (short)(abajo + 1);
                if ((*(punto) == *(double*)((nint)(vertex)) && edgeY == *(double*)((nint)(vertex) + 8)) || (*(punto) == *(double*)((nint)(nextVertex)) && edgeY == *(double*)((nint)(nextVertex) + 8)))
                {
                    extremosAbajo = (short)(extremosAbajo + 1);
                }
            }
        }
        // With no crossing on one side the point cannot be enclosed, so false is returned before
        // parity is checked.
        if (arriba == 0 || abajo == 0)
        {
            result = false;
        }
        else
        {
            // Example: a crossing through one vertex where two edges meet adds 2 to arriba and 2
            // to extremosArriba. Subtracting 2/2 = 1 leaves that vertex counted once. The point is
            // inside if either adjusted count is odd.
            arriba = (short)(arriba - extremosArriba / 2);
            abajo = (short)(abajo - extremosAbajo / 2);
            if (arriba / 2 * 2 != arriba)
            {
                result = true;
            }
            else
            {
                if (abajo / 2 * 2 != abajo)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Places resultado at distancia from origen, at right angles to bearing angulo in gons (400
    /// per turn). A positive distance turns +100 and a negative one turns -100, using its absolute
    /// value. A zero distance writes nothing and returns -5001; otherwise 5100 is returned.
    /// </summary>
    internal static unsafe short ComputePerpendicularPoint(CGeometria* geometria, double distancia, double* origen, double angulo, double* resultado)
    {
        double bearing;
        short result;
        if (distancia == 0.0)
        {
            result = -5001;
        }
        else
        {
            if (distancia < 0.0)
            {
                // Example: angulo 50 with a negative distance gives 50 - 100 = -50, which wraps to
                // 350.
                bearing = angulo - 100;
                if (bearing < 0.0)
                {
                    bearing = 400 + bearing;
                }
                distancia = distancia * -1;
            }
            else
            {
                bearing = angulo + 100;
                if (bearing >= 400.0)
                {
                    bearing = bearing - 400;
                }
            }
            ComputePolarPoint(geometria, resultado, origen, distancia, bearing);
            result = 5100;
        }
        return result;
    }

    /// <summary>
    /// Finds the centre of a circle of radius |radio| through inicio and fin. It turns the chord
    /// bearing by halfAngle and steps |radio| from inicio. The sign of radio picks the side of the
    /// chord, and longitud picks the minor or major arc. A zero radius or a chord under 0.001
    /// returns -5001 without writing centro; otherwise 5100 is returned.
    /// </summary>
    internal static unsafe short ComputeArcCenter(CGeometria* geometria, double radio, double longitud, double* inicio, double* fin, double* centro)
    {
        double chord, absRadius;
        double halfAngle, absLength, bearing;
        short result;
        if (radio == 0.0)
        {
            result = (short)-5001;
        }
        else
        {
            absRadius = radio;
            if (radio < 0.0)
            {
                absRadius = absRadius * -1;
            }
            absLength = longitud;
            if (longitud < 0.0)
            {
                absLength = absLength * -1;
            }
            chord = ComputeDistance(geometria, inicio, fin);
            if (chord < 0.001)
            {
                result = (short)-5001;
            }
            else
            {
                // Half the angle at inicio between the chord and the line to the centre, converted
                // from radians to gons. Example: chord 10 with radius 10 gives acos(0.5) = 66.667
                // gons. A chord at most 0.001 longer than 2*|radio| (a half circle, after rounding)
                // is taken as the diameter; a longer one makes Acos return NaN.
                if (chord > 2 * absRadius && chord < 2 * absRadius + 0.001)
                {
                    chord = 2 * absRadius;
                }
                halfAngle = System.Math.Acos(chord / (2 * absRadius)) * 200 / (System.Math.Acos(0.0) * 2);
                // Acos(0.0)*2 is pi, so this tests whether the arc spans more than half the
                // circle. For such an arc the centre lies on the other side of the chord, so the
                // sign of halfAngle is reversed. Example: radius 10 and length 40 give 4 rad,
                // which is more than pi.
                if (absLength / absRadius > System.Math.Acos(0.0) * 2)
                {
                    if (radio > 0.0)
                    {
                        bearing = ComputeBearing(geometria, inicio, fin) - halfAngle;
                    }
                    else
                    {
                        bearing = ComputeBearing(geometria, inicio, fin) + halfAngle;
                    }
                }
                else
                {
                    if (radio > 0.0)
                    {
                        bearing = ComputeBearing(geometria, inicio, fin) + halfAngle;
                    }
                    else
                    {
                        bearing = ComputeBearing(geometria, inicio, fin) - halfAngle;
                    }
                }
                // The bearing is wrapped back into the range 0 to 400 gons after halfAngle is
                // added or subtracted.
                if (bearing < 0.0)
                {
                    bearing = 400 + bearing;
                }
                if (bearing >= 400.0)
                {
                    bearing = bearing - 400;
                }
                ComputePolarPoint(geometria, centro, inicio, absRadius, bearing);
                result = 5100;
            }
        }
        return result;
    }

    /// <summary>
    /// Writes into angulo the bearing from desde to hasta, turned by a quarter turn of 100 gons:
    /// positive radio adds and negative subtracts. The result is wrapped into 0 to 400, so 350 +
    /// 100 becomes 50. A zero radio leaves angulo untouched and returns -5001.
    /// </summary>
    internal static unsafe short ComputePerpendicularBearing(CGeometria* geometria, double* desde, double radio, double* hasta, double* angulo)
    {
        double incremento;
        short result;
        if (radio == 0.0)
        {
            result = -5001;
        }
        else
        {
            if (radio > 0.0)
            {
                incremento = 100;
            }
            else
            {
                incremento = -100;
            }
            *(angulo) = ComputeBearing(geometria, desde, hasta) + incremento;
            if (*(angulo) < 0.0)
            {
                *(angulo) = *(angulo) + 400;
            }
            if (*(angulo) >= 400.0)
            {
                *(angulo) = *(angulo) - 400;
            }
            result = 5100;
        }
        return result;
    }

    /// <summary>
    /// Walks arco along the circle around centro, starting from inicio. The angle arco/radius in
    /// radians is converted to gons by 200/pi. It is added to or subtracted from the
    /// centre-to-inicio bearing according to the sign of radio, and resultado is placed at |radio|
    /// from the centre. The sign of arco is ignored, and 5100 is always returned.
    /// </summary>
    internal static unsafe short ComputePointAlongArc(CGeometria* geometria, double* inicio, double arco, double radio, double* centro, double* resultado)
    {
        double bearing, absRadius;
        double absArc = arco;
        absRadius = radio;
        if (absArc < 0.0)
        {
            absArc = absArc * -1;
        }
        if (absRadius < 0.0)
        {
            absRadius = absRadius * -1;
        }
        // Example: arco 15.708 with radius 10 gives 1.5708 rad. That converts to 100 gons, a
        // quarter turn around the centre.
        var angle = absArc / absRadius;
        if (radio > 0.0)
        {
            bearing = ComputeBearing(geometria, centro, inicio) + angle * 200 / (System.Math.Acos(0.0) * 2);
            if (bearing >= 400.0)
            {
                bearing = bearing - 400;
            }
        }
        else
        {
            bearing = ComputeBearing(geometria, centro, inicio) - angle * 200 / (System.Math.Acos(0.0) * 2);
            if (bearing < 0.0)
            {
                bearing = 400 + bearing;
            }
        }
        ComputePolarPoint(geometria, resultado, centro, absRadius, bearing);
        return 5100;
    }

    /// <summary>
    /// Writes the x and y extremes of the first cuantos points (2, 3 or 4) into min and max. It
    /// reads x at offset 0 and y at offset 8, and pointers past cuantos are not read. For any other
    /// cuantos, min and max keep their values; true is returned in every case.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ComputeBoundingBox(CGeometria* geometria, double* p1, double* p2, double* p3, double* p4, double* min, double* max, int cuantos)
    {
        double maxY, minY, maxX, minX;
        switch (cuantos)
        {
            case 2:
                if (*(p1) <= *(p2))
                {
                    minX = *(p1);
                }
                else
                {
                    minX = *(p2);
                }
                *(min) = minX;
                if (*(p1) > *(p2))
                {
                    maxX = *(p1);
                }
                else
                {
                    maxX = *(p2);
                }
                *(max) = maxX;
                if (*(double*)((nint)(p1) + 8) <= *(double*)((nint)(p2) + 8))
                {
                    minY = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    minY = *(double*)((nint)(p2) + 8);
                }
                *(double*)((nint)(min) + 8) = minY;
                if (*(double*)((nint)(p1) + 8) > *(double*)((nint)(p2) + 8))
                {
                    maxY = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    maxY = *(double*)((nint)(p2) + 8);
                }
                *(double*)((nint)(max) + 8) = maxY;
                break;
            case 3:
                // Example: x values 3, 1 and 1 fail the p1 test. p2 = 1 then passes as no larger
                // than both others, so min x is 1.
                if (*(p1) <= *(p2) && *(p1) <= *(p3))
                {
                    *(min) = *(p1);
                }
                else
                {
                    if (*(p2) <= *(p1) && *(p2) <= *(p3))
                    {
                        *(min) = *(p2);
                    }
                    else
                    {
                        *(min) = *(p3);
                    }
                }
                if (*(double*)((nint)(p1) + 8) <= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p1) + 8) <= *(double*)((nint)(p3) + 8))
                {
                    *(double*)((nint)(min) + 8) = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    if (*(double*)((nint)(p2) + 8) <= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p2) + 8) <= *(double*)((nint)(p3) + 8))
                    {
                        *(double*)((nint)(min) + 8) = *(double*)((nint)(p2) + 8);
                    }
                    else
                    {
                        *(double*)((nint)(min) + 8) = *(double*)((nint)(p3) + 8);
                    }
                }
                // As for the minimum, >= lets a point that ties for the largest value take it, so
                // a smaller later point is never taken as the maximum.
                if (*(p1) >= *(p2) && *(p1) >= *(p3))
                {
                    *(max) = *(p1);
                }
                else
                {
                    if (*(p2) >= *(p1) && *(p2) >= *(p3))
                    {
                        *(max) = *(p2);
                    }
                    else
                    {
                        *(max) = *(p3);
                    }
                }
                if (*(double*)((nint)(p1) + 8) >= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p1) + 8) >= *(double*)((nint)(p3) + 8))
                {
                    *(double*)((nint)(max) + 8) = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    if (*(double*)((nint)(p2) + 8) >= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p2) + 8) >= *(double*)((nint)(p3) + 8))
                    {
                        *(double*)((nint)(max) + 8) = *(double*)((nint)(p2) + 8);
                    }
                    else
                    {
                        *(double*)((nint)(max) + 8) = *(double*)((nint)(p3) + 8);
                    }
                }
                break;
            case 4:
                // Each extreme is found by testing the points in turn as smallest or largest. The
                // last point is the fallback once the earlier ones fail.
                if (*(p1) <= *(p2) && *(p1) <= *(p3) && *(p1) < *(p4))
                {
                    *(min) = *(p1);
                }
                else
                {
                    if (*(p2) <= *(p1) && *(p2) <= *(p3) && *(p2) <= *(p4))
                    {
                        *(min) = *(p2);
                    }
                    else
                    {
                        if (*(p3) <= *(p1) && *(p3) <= *(p2) && *(p3) <= *(p4))
                        {
                            *(min) = *(p3);
                        }
                        else
                        {
                            *(min) = *(p4);
                        }
                    }
                }
                if (*(p1) >= *(p2) && *(p1) >= *(p3) && *(p1) >= *(p4))
                {
                    *(max) = *(p1);
                }
                else
                {
                    if (*(p2) >= *(p1) && *(p2) >= *(p3) && *(p2) >= *(p4))
                    {
                        *(max) = *(p2);
                    }
                    else
                    {
                        if (*(p3) >= *(p1) && *(p3) >= *(p2) && *(p3) >= *(p4))
                        {
                            *(max) = *(p3);
                        }
                        else
                        {
                            *(max) = *(p4);
                        }
                    }
                }
                if (*(double*)((nint)(p1) + 8) <= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p1) + 8) <= *(double*)((nint)(p3) + 8) && *(double*)((nint)(p1) + 8) < *(double*)((nint)(p4) + 8))
                {
                    *(double*)((nint)(min) + 8) = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    if (*(double*)((nint)(p2) + 8) <= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p2) + 8) <= *(double*)((nint)(p3) + 8) && *(double*)((nint)(p2) + 8) <= *(double*)((nint)(p4) + 8))
                    {
                        *(double*)((nint)(min) + 8) = *(double*)((nint)(p2) + 8);
                    }
                    else
                    {
                        if (*(double*)((nint)(p3) + 8) <= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p3) + 8) <= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p3) + 8) <= *(double*)((nint)(p4) + 8))
                        {
                            *(double*)((nint)(min) + 8) = *(double*)((nint)(p3) + 8);
                        }
                        else
                        {
                            *(double*)((nint)(min) + 8) = *(double*)((nint)(p4) + 8);
                        }
                    }
                }
                if (*(double*)((nint)(p1) + 8) >= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p1) + 8) >= *(double*)((nint)(p3) + 8) && *(double*)((nint)(p1) + 8) >= *(double*)((nint)(p4) + 8))
                {
                    *(double*)((nint)(max) + 8) = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    if (*(double*)((nint)(p2) + 8) >= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p2) + 8) >= *(double*)((nint)(p3) + 8) && *(double*)((nint)(p2) + 8) >= *(double*)((nint)(p4) + 8))
                    {
                        *(double*)((nint)(max) + 8) = *(double*)((nint)(p2) + 8);
                    }
                    else
                    {
                        if (*(double*)((nint)(p3) + 8) >= *(double*)((nint)(p1) + 8) && *(double*)((nint)(p3) + 8) >= *(double*)((nint)(p2) + 8) && *(double*)((nint)(p3) + 8) >= *(double*)((nint)(p4) + 8))
                        {
                            *(double*)((nint)(max) + 8) = *(double*)((nint)(p3) + 8);
                        }
                        else
                        {
                            *(double*)((nint)(max) + 8) = *(double*)((nint)(p4) + 8);
                        }
                    }
                }
                break;
        }
        return true;
    }


    /// <summary>
    /// Integer power by repeated squaring. Example: x^5 uses the bits of 5 (101): product = x, then x^4
    /// is multiplied in, giving x^5. A negative exponent returns the reciprocal. Any base to the
    /// power 0 yields 1.
    /// </summary>
    internal static double PowerDouble(double _X, int _Y)
    {
        // The exponent is taken as an unsigned magnitude so the loop can shift it. A negative _Y
        // is handled at the end by taking the reciprocal.
        uint exponent;
        if (_Y >= 0)
        {
            exponent = (uint)_Y;
        }
        else
        {
            exponent = (uint)(-_Y);
        }
        var product = 1.0;
        while (true)
        {
            if ((exponent & 1) != 0)
            {
                product = product * _X;
            }
            exponent = exponent >> 1;
            // The loop exits before squaring once no bits remain, so a square that would go unused
            // is never computed.
            if (exponent == 0)
            {
                break;
            }
            _X = _X * _X;
        }
        double result;
        if (_Y < 0)
        {
            result = 1 / product;
        }
        else
        {
            result = product;
        }
        return result;

    }

    /// <summary>
    /// Frees each node of the list whose head pointer is at offset 4 of lista. Each next link at
    /// offset 296 is read before the node is released, since it cannot be read afterwards. The
    /// member at offset 24 is passed to Destroy first. The head is then set to 0, so the list reads
    /// as empty, and true is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FreePuntoPropList(CPuntoProp* lista)
    {
        _PUNTOPROP* borrar, siguiente, nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
        bool result;
        while (nodo != null)
        {
            siguiente = *(_PUNTOPROP**)((nint)(nodo) + 296);
            borrar = nodo;
            if (borrar != null)
            {
                Destroy((CObject*)((nint)(borrar) + 24));
                delete(borrar);
            }
            nodo = siguiente;
        }
        *(int*)((nint)(lista) + 4) = 0;
        result = true;
        return result;
    }

    /// <summary>
    /// Counts nodes by following the next links at offset 296 from the head; an empty list gives 0.
    /// </summary>
    internal static unsafe int CountPuntoPropList(CPuntoProp* lista)
    {
        _PUNTOPROP* nodo;
        int cuenta, result;
        cuenta = 0;
        nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (nodo != null)
        {
            nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
            cuenta = cuenta + 1;
        }
        result = cuenta;
        return result;
    }

    /// <summary>
    /// Counts only the nodes whose byte at offset 32 is non-zero, walking the same next links as
    /// CountPuntoPropList.
    /// </summary>
    internal static unsafe int CountMarkedPuntoProp(CPuntoProp* lista)
    {
        int cuenta;
        _PUNTOPROP* nodo;
        cuenta = 0;
        nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (nodo != null)
        {
            if (*(byte*)((nint)(nodo) + 32) != 0)
            {
                cuenta = cuenta + 1;
            }
            nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
        }
        return cuenta;

    }

    /// <summary>
    /// Returns the tail by following next links from the head, or null when the list is empty.
    /// </summary>
    internal static unsafe _PUNTOPROP* LastPuntoPropNode(CPuntoProp* lista)
    {
        _PUNTOPROP* nodo, result;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null)
        {
            result = null;
        }
        else
        {
            nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
            while (*(_PUNTOPROP**)((nint)(nodo) + 296) != null)
            {
                nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
            }
            result = nodo;
        }
        return result;

    }

    /// <summary>
    /// Walks like the other overload but starts at punto instead of the head. The next link is
    /// tested as an int, and a null punto yields null.
    /// </summary>
    internal static unsafe _PUNTOPROP* LastPuntoPropNode(CPuntoProp* lista, _PUNTOPROP* punto)
    {
        _PUNTOPROP* nodo, result;
        if (punto == null)
        {
            result = null;
        }
        else
        {
            nodo = punto;
            while (*(int*)((nint)(nodo) + 296) != 0)
            {
                nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
            }
            result = nodo;
        }
        return result;

    }

    /// <summary>
    /// Returns the largest double at byte offset Cual*8 in each node, so Cual 0 reads the first
    /// field and Cual 1 the second. An empty list gives 0. Otherwise the search starts at -1e10,
    /// which is returned if no value is larger.
    /// </summary>
    internal static unsafe double MaxPuntoPropValue(CPuntoProp* lista, int Cual)
    {
        _PUNTOPROP* nodo;
        double maximo, result;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null)
        {
            result = 0;
        }
        else
        {
            maximo = -1e+10;
            nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
            while (nodo != null)
            {
                if (*(double*)((nint)(nodo) + Cual * 8) > maximo)
                {
                    maximo = *(double*)((nint)(nodo) + Cual * 8);
                }
                nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
            }
            result = maximo;
        }
        return result;

    }

    /// <summary>
    /// Unlinks punto from the doubly linked list (next at 296, previous at 300) and releases it. A
    /// node with no previous link is the head, so the head moves to its successor. The successor is
    /// returned so a loop can continue past the removal. An empty list or a null punto gives null.
    /// </summary>
    internal static unsafe _PUNTOPROP* RemovePuntoPropNode(CPuntoProp* lista, _PUNTOPROP* punto)
    {
        _PUNTOPROP* siguiente, anterior, result;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null || punto == null)
        {
            result = null;
        }
        else
        {
            anterior = *(_PUNTOPROP**)((nint)(punto) + 300);
            siguiente = *(_PUNTOPROP**)((nint)(punto) + 296);
            if (anterior == null)
            {
                *(_PUNTOPROP**)((nint)(lista) + 4) = siguiente;
                if (siguiente != null)
                {
                    *(_PUNTOPROP**)((nint)(siguiente) + 300) = null;
                }
            }
            else
            {
                *(_PUNTOPROP**)((nint)(anterior) + 296) = siguiente;
                if (siguiente != null)
                {
                    *(_PUNTOPROP**)((nint)(siguiente) + 300) = anterior;
                }
            }
            free(punto);
            result = siguiente;
        }
        return result;
    }

    /// <summary>
    /// Sorts the list on field 0 so that points with close first coordinates become neighbours. For
    /// each node it scans forward while the first coordinate stays within precision, removing
    /// neighbours whose second coordinate is also within precision. Example with precision 0.01:
    /// (1, 2) and (1.005, 2.003) collapse to the first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RemoveDuplicatePuntoProp(CPuntoProp* lista, double precision)
    {
        SortPuntoPropList(lista, 0);
        _PUNTOPROP* vecino;
        _PUNTOPROP* nodo = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (nodo != null)
        {
            vecino = *(_PUNTOPROP**)((nint)(nodo) + 296);
            // The inner scan depends on the sort and stops at the first neighbour whose first
            // coordinate lies outside precision. The bounds are strict, so points exactly
            // precision apart are not duplicates.
            while (vecino != null && *(double*)nodo + precision > *(double*)vecino && *(double*)nodo - precision < *(double*)vecino)
            {
                if ((*(double*)((nint)(nodo) + 8) + precision) > *(double*)((nint)(vecino) + 8) && (*(double*)((nint)(nodo) + 8) - precision) < *(double*)((nint)(vecino) + 8))
                {
                    // RemovePuntoPropNode hands back the successor, so vecino stays valid after
                    // the node is released, and nodo keeps its place.
                    vecino = RemovePuntoPropNode(lista, vecino);
                }
                else
                {
                    vecino = *(_PUNTOPROP**)((nint)(vecino) + 296);
                }
            }
            nodo = *(_PUNTOPROP**)((nint)(nodo) + 296);
        }
        return true;
    }

    /// <summary>
    /// Marks contours closed and trims their closing points. For each contour not yet flagged at
    /// offset 257, trailing points within 0.001 of the first point on x and y are removed and the
    /// flag is set. A contour reduced to its first point alone is removed from the list, and true
    /// is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DetectClosedContours(CJuntar* juntar)
    {
        _CONTORNOS* contorno = *(_CONTORNOS**)((nint)(juntar) + 8);
        _PUNTOS* ultimo, primero;
        bool result;
        while (contorno != null)
        {
            // Contours already flagged are skipped, so repeated calls do not trim them again.
            if (*(sbyte*)((nint)(contorno) + 257) != 0)
            {
                contorno = *(_CONTORNOS**)((nint)(contorno) + 264);
            }
            else
            {
                primero = *(_PUNTOS**)((nint)(contorno) + 260);
                // LastPuntosNode is started from the first-point field at offset 260 of the
                // contour to reach its last point.
                ultimo = LastPuntosNode((CMDTVar*)((nint)(juntar) + 16), *(int*)((nint)(contorno) + 260));
                // The loop repeats, so several trailing copies of the first point are all dropped.
                // Example: points A, B, A', A'' with A' and A'' within 0.001 of A leave A and B,
                // with the flag set.
                while (ultimo != primero && *(double*)(primero) + 0.001 > *(double*)(ultimo) && *(double*)(primero) - 0.001 < *(double*)(ultimo) && (*(double*)((nint)(primero) + 8) + 0.001) > *(double*)((nint)(ultimo) + 8) && (*(double*)((nint)(primero) + 8) - 0.001) < *(double*)((nint)(ultimo) + 8))
                {
                    *(sbyte*)((nint)(contorno) + 257) = 1;
                    _PUNTOS* borrar = ultimo;
                    // The predecessor (link at 36) is read before free. Clearing its link at offset
                    // 32 makes it the new tail.
                    ultimo = *(_PUNTOS**)((nint)(ultimo) + 36);
                    free(borrar);
                    *(int*)((nint)(ultimo) + 32) = 0;
                    if (primero == ultimo)
                    {
                        break;
                    }
                }
                // A contour that started with one point, or whose points all matched the first,
                // ends with primero equal to ultimo and is removed. The walk continues from the
                // value RemoveContornoNode returns.
                if (primero != ultimo)
                {
                    contorno = *(_CONTORNOS**)((nint)(contorno) + 264);
                }
                else
                {
                    contorno = RemoveContornoNode((CMDTVar*)((nint)(juntar) + 16), (_CONTORNOS**)((nint)(juntar) + 8), contorno);
                }
            }
        }
        result = true;
        return result;
    }

    internal static unsafe void Destroy(CException* exception)
    {
    }
    /// <summary>
    /// Zeroes the four 32-bit fields of a node and returns the same pointer, so it can be used
    /// inline on fresh memory.
    /// </summary>
    internal static unsafe _CADENA* InitCadena(_CADENA* cadena)
    {
        *(int*)(cadena) = 0;
        *(int*)((nint)(cadena) + 4) = 0;
        *(int*)((nint)(cadena) + 8) = 0;
        *(int*)((nint)(cadena) + 12) = 0;
        return cadena;
    }
    /// <summary>
    /// Frees each node of the list headed at offset 8 of fichero, reading its next link at offset 8
    /// before releasing it. The head is then cleared so the list reads as empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FreeCadenaList(CFicheroIdioma* fichero)
    {
        _CADENA* siguiente, cadena = *(_CADENA**)((nint)(fichero) + 8);
        bool result;
        while (cadena != null)
        {
            siguiente = *(_CADENA**)((nint)(cadena) + 8);
            delete(cadena);
            cadena = siguiente;
        }
        *(int*)((nint)(fichero) + 8) = 0;
        result = true;
        return result;
    }

    /// <summary>
    /// Returns the last node reached from inicio through the next links at offset 8. inicio itself
    /// is returned if it has no successor, and null if inicio is null.
    /// </summary>
    internal static unsafe _CADENA* LastCadenaNode(CFicheroIdioma* fichero, _CADENA* inicio)
    {
        _CADENA* nodo, result;
        if (inicio == null)
        {
            result = null;
        }
        else
        {
            nodo = inicio;
            while (*(_CADENA**)((nint)(nodo) + 8) != null)
            {
                nodo = *(_CADENA**)((nint)(nodo) + 8);
            }
            result = nodo;
        }
        return result;

    }

    /// <summary>
    /// Copies one line starting at p into linea, stopping at CR or LF, at the end of the buffer, or
    /// after 499 characters. linea must hold at least 500 UTF-16 units including the terminator. The
    /// buffer base is at offset 4 and its length in characters at offset 12.
    /// </summary>
    internal static unsafe char* ReadFicheroIdiomaLine(CFicheroIdioma* fichero, char* p, char* linea)
    {
        char* cursor = linea;
        // Pointer differences are in bytes, so shifting right by 1 turns them into UTF-16
        // character counts. These counts are compared with the buffer length and the 499 limit.
        while (*(ushort*)((nint)(p)) != 13 && *(ushort*)((nint)(p)) != 10 && ((((nint)p - *(int*)((nint)(fichero) + 4)) >> 1) < *(int*)((nint)(fichero) + 12)) && ((((nint)cursor - (nint)linea) >> 1) < 499))
        {
            *(ushort*)((nint)(cursor)) = *(ushort*)((nint)(p));
            p = p + 1;
            cursor = cursor + 1;
        }
        *(ushort*)((nint)(cursor)) = 0;
        // Skips one line ending: an optional LF, then an optional CR, then an optional LF. CR LF,
        // LF, CR and LF CR all advance to the next line start. Example: "ab", CR, LF, "cd" copies
        // ab and returns a pointer to c.
        if (*(ushort*)((nint)(p)) == 10 && ((((nint)p - *(int*)((nint)(fichero) + 4)) >> 1) < *(int*)((nint)(fichero) + 12)))
        {
            p = p + 1;
        }
        if (*(ushort*)((nint)(p)) == 13 && ((((nint)p - *(int*)((nint)(fichero) + 4)) >> 1) < *(int*)((nint)(fichero) + 12)))
        {
            p = p + 1;
        }
        if (*(ushort*)((nint)(p)) == 10 && ((((nint)p - *(int*)((nint)(fichero) + 4)) >> 1) < *(int*)((nint)(fichero) + 12)))
        {
            p = p + 1;
        }
        char* result;
        // null is returned for an empty line and for a line that filled all 499 characters, so a
        // caller loop stops there even if text follows. Otherwise the position after the line
        // ending is returned.
        if (*(ushort*)((nint)(linea)) != 0 && ((((nint)cursor - (nint)linea) >> 1) < 499))
        {
            result = p;
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Copies into destino the leading backslashes (character 92), the first path element, a
    /// backslash, the second element and its closing backslash. It then terminates destino and
    /// returns true. Example: C:\data\sub\a.txt gives C:\data\. destino must hold the copied prefix
    /// plus the terminator.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetTopFolder(CDirIni* dirIni, sbyte* ruta, sbyte* destino)
    {
        sbyte* origen = ruta;
        sbyte* copia = destino;
        while (*origen != 0 && *origen == 92)
        {
            *copia = *origen;
            origen = origen + 1;
            copia = copia + 1;
        }
        while (*origen != 0 && *origen != 92)
        {
            *copia = *origen;
            origen = origen + 1;
            copia = copia + 1;
        }
        bool result;
        // A path with no backslash after its first element has no top folder, so the result is
        // false. The same holds at the later check, when the second element is not followed by a
        // backslash.
        if (*origen == 0)
        {
            result = false;
        }
        else
        {
            *copia = *origen;
            origen = origen + 1;
            copia = copia + 1;
            while (*origen != 0 && *origen != 92)
            {
                *copia = *origen;
                origen = origen + 1;
                copia = copia + 1;
            }
            if (*origen == 0)
            {
                result = false;
            }
            else
            {
                *copia = *origen;
                origen = origen + 1;
                copia = copia + 1;
                *copia = 0;
                result = true;
            }
        }
        return result;
    }

    internal static unsafe int IsPlanar(AcDbPolyline* polilinea)
    {
        return 1;
    }
    internal static unsafe Acad.ErrorStatus GetArea(AcDbPolyline* polilinea, double* valor)
    {
        *(valor) = 0.0;
        return Acad.ErrorStatus.eOk;
    }
}
