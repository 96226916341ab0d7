internal partial class Module1
{
    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// Intersects the line through p1,p2 with the circle at centro and returns how many solutions
    /// were kept (0, 1 or 2). Both sol1 and sol2 are zeroed first, so unused slots read as the
    /// origin. When recta is false the line is treated as the segment p1-p2. In that case v1 of 2
    /// or 0 discards a hit on p1, and v1 of 3 or 0 discards a hit on p2.
    /// </summary>
    internal static unsafe sbyte bek(CGeometria* geometria, double* p1, double* p2, double radio, double* centro, double* sol1, double* sol2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool recta, sbyte v1)
    {
        *(double*)((nint)(sol1) + 16) = 0.0;
        *(double*)((nint)(sol1) + 8) = 0.0;
        *(sol1) = 0.0;
        *(double*)((nint)(sol2) + 16) = 0.0;
        *(double*)((nint)(sol2) + 8) = 0.0;
        *(sol2) = 0.0;
        // r is the Y difference between the two points. s and t below complete the line as r*x +
        // s*y + t = 0. For p1=(0,0), p2=(10,10) this gives r=10, s=-10, t=0.
        var r = (*(double*)((nint)(p2) + 8) - *(double*)((nint)(p1) + 8));
        double num, num2;
        sbyte cant, cant2, r10;
        double tmp, tmp2;
        var s = (*(p1) - *(p2));
        var t = (((-*(p1)) * r) + (*(double*)((nint)(p1) + 8) * (*(p2) - *(p1))));
        double r30, lado = default(double), xtmp = default(double);
        // Near-horizontal lines (Y difference under 0.001) are treated as exactly horizontal at
        // the mid Y. Without this, the later division by r would blow up.
        if (System.Math.Abs(r) < 0.001)
        {
            r = 0.0;
            xtmp = *(double*)((nint)(p1) + 8) + ((*(double*)((nint)(p2) + 8) - *(double*)((nint)(p1) + 8)) / 2);
        }
        // Circle written as x^2 + y^2 + x40*x + x50*y + r36 = 0, so x40 = -2*cx, x50 = -2*cy and
        // r36 = cx^2 + cy^2 - radio^2.
        var x40 = -2.0 * *(centro);
        double tmp4, tmp5, ytmp, yytmp, r36;
        var x50 = -2.0 * *(double*)((nint)(centro) + 8);
        r36 = (*(centro) * *(centro)) + (*(double*)((nint)(centro) + 8) * *(double*)((nint)(centro) + 8)) - (radio * radio);
        // Coincident endpoints define no line, so no intersection is reported.
        if (r == 0.0 && s == 0.0)
        {
            r10 = 0;
        }
        else
        {
            if (r == 0.0)
            {
                // With y fixed at xtmp, the circle becomes a quadratic in x with coefficients 1,
                // x40 and r36 + xtmp^2 + x50*xtmp.
                tmp5 = 1.0;
                tmp4 = x40;
                r36 = xtmp * xtmp + x50 * xtmp + r36;
            }
            else
            {
                // Substituting x = -(s*y + t)/r into the circle and multiplying by r^2 gives a
                // quadratic in y with these coefficients.
                tmp5 = s * s + r * r;
                tmp4 = 2.0 * s * t - r * x40 * s + x50 * r * r;
                r36 = t * t - x40 * t * r + r * r * r36;
            }
            // Discriminant of the quadratic. A negative value means the line misses the circle.
            r30 = tmp4 * tmp4 - 4.0 * tmp5 * r36;
            if (r30 < 0)
            {
                r10 = 0;
            }
            else
            {
                // In the horizontal case the root is the X and the fixed value is the Y. Otherwise
                // the root is the Y and X is recovered from the line equation.
                if (r == 0.0)
                {
                    num2 = xtmp;
                }
                else
                {
                    num2 = (-tmp4 + System.Math.Sqrt(r30)) / (2.0 * tmp5);
                }
                *(double*)((nint)(sol1) + 8) = num2;
                if (r == 0.0)
                {
                    tmp2 = (-tmp4 + System.Math.Sqrt(r30)) / (2.0 * tmp5);
                }
                else
                {
                    tmp2 = -(s * *(double*)((nint)(sol1) + 8) + t) / r;
                }
                *(sol1) = tmp2;
                // Rebuilds sol1 from the centre, |radio| and the bearing to the computed point.
                // This snaps it exactly onto the circle and removes rounding drift.
                beb(geometria, sol1, centro, System.Math.Abs(radio), bea(geometria, centro, sol1));
                cant = 1;
                if (!recta)
                {
                    yytmp = bec(geometria, p1, sol1);
                    ytmp = bec(geometria, p2, sol1);
                    // lado is the segment length, used for the between-endpoints test below.
                    lado = bec(geometria, p1, p2);
                    if (yytmp < 0.001 || ytmp < 0.001)
                    {
                        if (v1 == 2 || v1 == 0)
                        {
                            if (yytmp < 0.001)
                            {
                                cant = 0;
                            }
                        }
                        if (v1 == 3 || v1 == 0)
                        {
                            if (ytmp < 0.001)
                            {
                                cant = 0;
                            }
                        }
                    }
                    else
                    {
                        // A point lies on the segment only when its distances to both ends add up
                        // to the length within 0.001. Otherwise it is on the extension and is
                        // rejected.
                        if ((yytmp + ytmp + 0.001) > lado && (yytmp + ytmp - 0.001) < lado)
                        {
                            if (v1 == 2 || v1 == 0)
                            {
                                // This inner endpoint test can never succeed here, because the
                                // enclosing else already requires both distances to be at least
                                // 0.001.
                                if (yytmp < 0.001)
                                {
                                    cant = 0;
                                }
                            }
                            if (v1 == 3 || v1 == 0)
                            {
                                if (ytmp < 0.001)
                                {
                                    cant = 0;
                                }
                            }
                        }
                        else
                        {
                            cant = 0;
                        }
                    }
                }
                // A zero discriminant means tangency. Both roots coincide, so only sol1 is
                // counted.
                if (r30 == 0.0)
                {
                    if (cant != 0)
                    {
                        r10 = 1;
                    }
                    else
                    {
                        r10 = 0;
                    }
                }
                else
                {
                    if (r == 0.0)
                    {
                        num = xtmp;
                    }
                    else
                    {
                        num = (-tmp4 - System.Math.Sqrt(r30)) / (2.0 * tmp5);
                    }
                    *(double*)((nint)(sol2) + 8) = num;
                    if (r == 0.0)
                    {
                        tmp = (-tmp4 - System.Math.Sqrt(r30)) / (2.0 * tmp5);
                    }
                    else
                    {
                        tmp = -(s * *(double*)((nint)(sol2) + 8) + t) / r;
                    }
                    *(sol2) = tmp;
                    beb(geometria, sol2, centro, System.Math.Abs(radio), bea(geometria, centro, sol2));
                    cant2 = 1;
                    if (!recta)
                    {
                        // Repeats the segment filter for the second root, reusing lado from the
                        // first.
                        yytmp = bec(geometria, p1, sol2);
                        ytmp = bec(geometria, p2, sol2);
                        if (yytmp < 0.001 || ytmp < 0.001)
                        {
                            if (v1 == 2 || v1 == 0)
                            {
                                if (yytmp < 0.001)
                                {
                                    cant2 = 0;
                                }
                            }
                            if (v1 == 3 || v1 == 0)
                            {
                                if (ytmp < 0.001)
                                {
                                    cant2 = 0;
                                }
                            }
                        }
                        else
                        {
                            if ((yytmp + ytmp + 0.001) > lado && (yytmp + ytmp - 0.001) < lado)
                            {
                                if (v1 == 2 || v1 == 0)
                                {
                                    if (yytmp < 0.001)
                                    {
                                        cant2 = 0;
                                    }
                                }
                                if (v1 == 3 || v1 == 0)
                                {
                                    if (ytmp < 0.001)
                                    {
                                        cant2 = 0;
                                    }
                                }
                            }
                            else
                            {
                                cant2 = 0;
                            }
                        }
                    }
                    // If only the second root survives, it is moved into sol1. This keeps a single
                    // result always in sol1.
                    if (cant == 0 && cant2 == 0)
                    {
                        r10 = 0;
                    }
                    else
                    {
                        if (cant != 0 && cant2 == 0)
                        {
                            r10 = 1;
                        }
                        else
                        {
                            if (cant != 0 && cant2 != 0)
                            {
                                r10 = 2;
                            }
                            else
                            {
                                *(sol1) = *(sol2);
                                *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                                *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                                r10 = 1;
                            }
                        }
                    }
                }
            }
        }
        return r10;
    }

    /// <summary>
    /// Intersects the segment p1-p2 (filtered by v2) with an arc from inicio to fin on the circle
    /// at centro. The sign of radio selects the arc's side. Returns 0, 1 or 2, with a single result
    /// always left in sol1. v1 of 2 or 0 rejects hits at inicio, and v1 of 3 or 0 rejects hits at
    /// fin, using a 0.001 box on each coordinate.
    /// </summary>
    internal static unsafe sbyte bel(CGeometria* geometria, double* centro, double radio, double dato, double* inicio, double* fin, double* p1, double* p2, double* sol1, double* sol2, sbyte v1, sbyte v2)
    {
        sbyte r
        = bek(geometria, p1, p2, System.Math.Abs(radio), centro, sol1, sol2, false, v2);
        double tmp5;
        sbyte r10;
        if (r == 0)
        {
            r10 = 0;
        }
        else
        {
            // A second hit at a rejected arc endpoint is dropped by lowering the count to 1. sol2
            // still holds its coordinates, but callers should go by the count.
            if (r == 2)
            {
                if (v1 == 2 || v1 == 0)
                {
                    if ((*sol2 + 0.001) > *inicio && (*sol2 - 0.001) < *inicio && (*(double*)((nint)(sol2) + 8) + 0.001) > *(double*)((nint)(inicio) + 8) && (*(double*)((nint)(sol2) + 8) - 0.001) < *(double*)((nint)(inicio) + 8))
                    {
                        r = 1;
                    }
                }
                if (v1 == 3 || v1 == 0)
                {
                    if ((*sol2 + 0.001) > *fin && (*sol2 - 0.001) < *fin && (*(double*)((nint)(sol2) + 8) + 0.001) > *(double*)((nint)(fin) + 8) && (*(double*)((nint)(sol2) + 8) - 0.001) < *(double*)((nint)(fin) + 8))
                    {
                        r = 1;
                    }
                }
            }
            if (v1 == 2 || v1 == 0)
            {
                if ((*sol1 + 0.001) > *inicio && (*sol1 - 0.001) < *inicio && (*(double*)((nint)(sol1) + 8) + 0.001) > *(double*)((nint)(inicio) + 8) && (*(double*)((nint)(sol1) + 8) - 0.001) < *(double*)((nint)(inicio) + 8))
                {
                    // If sol1 sits on a rejected endpoint and there is no usable second hit,
                    // nothing remains. Otherwise sol2 is promoted into sol1.
                    if (r == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    r = 1;
                }
            }
            if (v1 == 3 || v1 == 0)
            {
                if ((*sol1 + 0.001) > *fin && (*sol1 - 0.001) < *fin && (*(double*)((nint)(sol1) + 8) + 0.001) > *(double*)((nint)(fin) + 8) && (*(double*)((nint)(sol1) + 8) - 0.001) < *(double*)((nint)(fin) + 8))
                {
                    if (r == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    r = 1;
                }
            }
            // bed gives the signed side of the chord inicio-fin that the point falls on. A point
            // on the same side as the sign of radio lies outside the arc and is dropped. Points
            // within 0.001 of the chord are kept.
            tmp5 = bed(geometria, inicio, fin, *sol1, *(double*)((nint)(sol1) + 8));
            if (System.Math.Abs(tmp5) > 0.001)
            {
                if ((radio < 0.0 && tmp5 < 0.0) || (radio > 0.0 && tmp5 > 0.0))
                {
                    if (r == 1)
                    {
                        return 0;
                    }
                    *sol1 = *sol2;
                    *(double*)((nint)(sol1) + 8) = *(double*)((nint)(sol2) + 8);
                    *(double*)((nint)(sol1) + 16) = *(double*)((nint)(sol2) + 16);
                    r = 1;
                    // After promoting sol2, the new sol1 must pass the same side test or the
                    // result is empty.
                    tmp5 = bed(geometria, inicio, fin, *sol1, *(double*)((nint)(sol1) + 8));
                    if (System.Math.Abs(tmp5) > 0.001)
                    {
                        if ((radio < 0.0 && tmp5 < 0.0) || (radio > 0.0 && tmp5 > 0.0))
                        {
                            return 0;
                        }
                    }
                    return r;
                }
            }
            if (r == 1)
            {
                r10 = r;
            }
            else
            {
                // With two candidates still standing, the second is checked. If it fails, the
                // count drops to 1 while sol1 stays valid.
                tmp5 = bed(geometria, inicio, fin, *sol2, *(double*)((nint)(sol2) + 8));
                if (System.Math.Abs(tmp5) > 0.001)
                {
                    if ((radio < 0.0 && tmp5 < 0.0) || (radio > 0.0 && tmp5 > 0.0))
                    {
                        r = 1;
                    }
                }
                r10 = r;
            }
        }
        return r10;

    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bem(CGeometria* geometria, double* punto, sbyte* vertices, int numVertices, int tamano)
    {
        d.ck* tmp, tmp2;
        double num;
        short arriba, abajo, extremosArriba, extremosAbajo;
        int i;
        bool result;
        extremosAbajo = 0;
        extremosArriba = extremosAbajo;
        abajo = extremosArriba;
        arriba = abajo;
        for (i = 1; i <= numVertices; i = i + 1)
        {
            tmp = (d.ck*)((nint)(vertices) + tamano * (i - 1));
            if (i == numVertices)
            {
                tmp2 = (d.ck*)((nint)(vertices));
            }
            else
            {
                tmp2 = (d.ck*)((nint)(vertices) + tamano * i);
            }
            double tmp4, tmp5;
            // Edge line in the form a*x + b*y + c = 0. The code then solves for the edge's Y at
            // punto's X. A vertical edge (b == 0) falls back to Y 0.
            var tmp6 = *(double*)((nint)(tmp2) + 8) - *(double*)((nint)(tmp) + 8);
            tmp5 = *(double*)((nint)(tmp)) - *(double*)((nint)(tmp2));
            tmp4 = (((-*(double*)((nint)(tmp)))) * (*(double*)((nint)(tmp2) + 8) - *(double*)((nint)(tmp) + 8))) + (*(double*)((nint)(tmp) + 8) * (*(double*)((nint)(tmp2)) - *(double*)((nint)(tmp))));
            if (tmp5 != 0.0)
            {
                tmp4 = (((-tmp6) * *(punto)) - tmp4) / tmp5;
            }
            else
            {
                tmp4 = 0.0;
            }
            num = tmp4;
            if ((*(punto) >= *(double*)((nint)(tmp)) && *(punto) <= *(double*)((nint)(tmp2)) && num >= *(double*)((nint)(punto) + 8)) || (*(punto) >= *(double*)((nint)(tmp2)) && *(punto) <= *(double*)((nint)(tmp)) && num >= *(double*)((nint)(punto) + 8)))
            {
                arriba = (short)(arriba + 1);
                // A crossing exactly at an edge endpoint is met by both adjacent edges. These hits
                // are counted so that each shared vertex can be halved away below.
                if ((*(punto) == *(double*)((nint)(tmp)) && num == *(double*)((nint)(tmp) + 8)) || (*(punto) == *(double*)((nint)(tmp2)) && num == *(double*)((nint)(tmp2) + 8)))
                {
                    extremosArriba = (short)(extremosArriba + 1);
                }
            }
            if ((*(punto) >= *(double*)((nint)(tmp)) && *(punto) <= *(double*)((nint)(tmp2)) && num <= *(double*)((nint)(punto) + 8)) || (*(punto) >= *(double*)((nint)(tmp2)) && *(punto) <= *(double*)((nint)(tmp)) && num <= *(double*)((nint)(punto) + 8)))
            {
                abajo = (short)(abajo + 1);
                if ((*(punto) == *(double*)((nint)(tmp)) && num == *(double*)((nint)(tmp) + 8)) || (*(punto) == *(double*)((nint)(tmp2)) && num == *(double*)((nint)(tmp2) + 8)))
                {
                    extremosAbajo = (short)(extremosAbajo + 1);
                }
            }
        }
        // With no crossings on one side, the point is outside regardless of parity.
        if (arriba == 0 || abajo == 0)
        {
            result = false;
        }
        else
        {
            // Integer division halves the endpoint hits, so two edges meeting at one vertex count
            // once. Example: 3 above with 2 endpoint hits gives 3 - 1 = 2, which is even.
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
    /// Places resultado at distance from origen, perpendicular to the bearing angulo, with angles
    /// in gons (400 per turn). A positive distance turns +100 gons, and a negative one turns -100
    /// gons and uses |distance|. Returns -5001 for zero distance, otherwise 5100.
    /// </summary>
    internal static unsafe short beo(CGeometria* geometria, double distancia, double* origen, double angulo, double* resultado)
    {
        double tmp;
        short r;
        if (distancia == 0.0)
        {
            r = -5001;
        }
        else
        {
            if (distancia < 0.0)
            {
                // The result is wrapped into [0,400). Example: angulo 30 with a negative distance
                // gives 330.
                tmp = angulo - 100;
                if (tmp < 0.0)
                {
                    tmp = 400 + tmp;
                }
                distancia = distancia * -1;
            }
            else
            {
                tmp = angulo + 100;
                if (tmp >= 400.0)
                {
                    tmp = tmp - 400;
                }
            }
            beb(geometria, resultado, origen, distancia, tmp);
            r = 5100;
        }
        return r;
    }

    /// <summary>
    /// Finds the centre of an arc of radius |radio| through inicio and fin. The sign of radio picks
    /// the turning side. An arc longer than half the circumference (longitud/|radio| &gt; pi) puts
    /// the centre on the opposite side. Returns -5001 for a zero radius or coincident ends.
    /// </summary>
    internal static unsafe short bep(CGeometria* geometria, double radio, double longitud, double* inicio, double* fin, double* centro)
    {
        double tmp2, tmp3;
        double tmp4, tmp5, num3;
        short r;
        if (radio == 0.0)
        {
            r = (short)-5001;
        }
        else
        {
            tmp3 = radio;
            if (radio < 0.0)
            {
                tmp3 = tmp3 * -1;
            }
            tmp5 = longitud;
            if (longitud < 0.0)
            {
                tmp5 = tmp5 * -1;
            }
            tmp2 = bec(geometria, inicio, fin);
            if (tmp2 < 0.001)
            {
                r = (short)-5001;
            }
            else
            {
                // Half the angle at inicio between the chord and the line to the centre, converted
                // from radians to gons. Example: chord 10 with radius 10 gives acos(0.5) = 66.667
                // gons. A chord at most 0.001 longer than 2*|radio| (a half circle, after rounding)
                // is taken as the diameter; a longer one makes Acos return NaN.
                if (tmp2 > 2 * tmp3 && tmp2 < 2 * tmp3 + 0.001)
                {
                    tmp2 = 2 * tmp3;
                }
                tmp4 = System.Math.Acos(tmp2 / (2 * tmp3)) * 200 / (System.Math.Acos(0.0) * 2);
                if (tmp5 / tmp3 > System.Math.Acos(0.0) * 2)
                {
                    if (radio > 0.0)
                    {
                        num3 = bea(geometria, inicio, fin) - tmp4;
                    }
                    else
                    {
                        num3 = bea(geometria, inicio, fin) + tmp4;
                    }
                }
                else
                {
                    if (radio > 0.0)
                    {
                        num3 = bea(geometria, inicio, fin) + tmp4;
                    }
                    else
                    {
                        num3 = bea(geometria, inicio, fin) - tmp4;
                    }
                }
                if (num3 < 0.0)
                {
                    num3 = 400 + num3;
                }
                if (num3 >= 400.0)
                {
                    num3 = num3 - 400;
                }
                beb(geometria, centro, inicio, tmp3, num3);
                r = 5100;
            }
        }
        return r;
    }

    /// <summary>
    /// Stores in angulo the bearing from desde to hasta turned by +100 gons for a positive radio,
    /// or -100 for a negative one, wrapped into [0,400). Returns -5001 for a zero radio and 5100
    /// otherwise.
    /// </summary>
    internal static unsafe short beq(CGeometria* geometria, double* desde, double radio, double* hasta, double* angulo)
    {
        double incremento;
        short r;
        if (radio == 0.0)
        {
            r = -5001;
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
            *(angulo) = bea(geometria, desde, hasta) + incremento;
            if (*(angulo) < 0.0)
            {
                *(angulo) = *(angulo) + 400;
            }
            if (*(angulo) >= 400.0)
            {
                *(angulo) = *(angulo) - 400;
            }
            r = 5100;
        }
        return r;
    }

    /// <summary>
    /// Walks an arc length of |arco| along a circle of radius |radio| from inicio around centro.
    /// Positive radio increases the bearing and negative decreases it. Example: arco 15.708 with
    /// radius 10 is pi/2 rad, which is 100 gons. The wrap corrects only a single overshoot, and a
    /// zero radio divides by zero.
    /// </summary>
    internal static unsafe short ber(CGeometria* geometria, double* inicio, double arco, double radio, double* centro, double* resultado)
    {
        double tmp2, tmp3;
        double tmp6 = arco;
        tmp3 = radio;
        if (tmp6 < 0.0)
        {
            tmp6 = tmp6 * -1;
        }
        if (tmp3 < 0.0)
        {
            tmp3 = tmp3 * -1;
        }
        var tmp4 = tmp6 / tmp3;
        if (radio > 0.0)
        {
            tmp2 = bea(geometria, centro, inicio) + tmp4 * 200 / (System.Math.Acos(0.0) * 2);
            if (tmp2 >= 400.0)
            {
                tmp2 = tmp2 - 400;
            }
        }
        else
        {
            tmp2 = bea(geometria, centro, inicio) - tmp4 * 200 / (System.Math.Acos(0.0) * 2);
            if (tmp2 < 0.0)
            {
                tmp2 = 400 + tmp2;
            }
        }
        beb(geometria, resultado, centro, tmp3, tmp2);
        short r = 5100;
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bes(CGeometria* geometria, double* p1, double* p2, double* p3, double* p4, double* min, double* max, int cuantos)
    {
        int tmp6 = cuantos;
        double tmp, tmp2, tmp3, tmp4;
        switch (tmp6)
        {
            case 2:
                if (*(p1) <= *(p2))
                {
                    tmp4 = *(p1);
                }
                else
                {
                    tmp4 = *(p2);
                }
                *(min) = tmp4;
                if (*(p1) > *(p2))
                {
                    tmp3 = *(p1);
                }
                else
                {
                    tmp3 = *(p2);
                }
                *(max) = tmp3;
                if (*(double*)((nint)(p1) + 8) <= *(double*)((nint)(p2) + 8))
                {
                    tmp2 = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    tmp2 = *(double*)((nint)(p2) + 8);
                }
                *(double*)((nint)(min) + 8) = tmp2;
                if (*(double*)((nint)(p1) + 8) > *(double*)((nint)(p2) + 8))
                {
                    tmp = *(double*)((nint)(p1) + 8);
                }
                else
                {
                    tmp = *(double*)((nint)(p2) + 8);
                }
                *(double*)((nint)(max) + 8) = tmp;
                break;
            case 3:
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
        bool r = true;
        return r;
    }


    /// <summary>
    /// Integer power by repeated squaring. Example: x^5 uses the bits of 5 (101): tmp = x, then x^4
    /// is multiplied in, giving x^5. A negative exponent returns the reciprocal. Any base to the
    /// power 0 yields 1.
    /// </summary>
    internal static double bet(double _X, int _Y)
    {
        uint cnt;
        if (_Y >= 0)
        {
            cnt = (uint)_Y;
        }
        else
        {
            // For int.MinValue the negation overflows, but the cast to uint still gives 2^31.
            cnt = (uint)(-_Y);
        }
        var tmp = 1.0;
        while (true)
        {
            if ((cnt & 1) != 0)
            {
                tmp = tmp * _X;
            }
            cnt = cnt >> 1;
            if (cnt == 0)
            {
                break;
            }
            _X = _X * _X;
        }
        double r;
        if (_Y < 0)
        {
            r = 1 / tmp;
        }
        else
        {
            r = tmp;
        }
        return r;

    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bex(CPuntoProp* lista)
    {
        _PUNTOPROP* tmp, tmp2, tmp3 = *(_PUNTOPROP**)((nint)(lista) + 4);
        bool r;
        while (tmp3 != null)
        {
            tmp2 = *(_PUNTOPROP**)((nint)(tmp3) + 296);
            tmp = tmp3;
            if (tmp != null)
            {
                azg((CObject*)((nint)(tmp) + 24));
                delete(tmp);
            }
            tmp3 = tmp2;
        }
        *(int*)((nint)(lista) + 4) = 0;
        r = true;
        return r;
    }

    /// <summary>
    /// Number of nodes in the list, walking the next link at offset 296.
    /// </summary>
    internal static unsafe int bey(CPuntoProp* lista)
    {
        _PUNTOPROP* tmp2;
        int tmp, r;
        tmp = 0;
        tmp2 = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (tmp2 != null)
        {
            tmp2 = *(_PUNTOPROP**)((nint)(tmp2) + 296);
            tmp = tmp + 1;
        }
        r = tmp;
        return r;
    }

    /// <summary>
    /// Counts nodes whose flag byte at offset 32 is set.
    /// </summary>
    internal static unsafe int bez(CPuntoProp* lista)
    {
        int tmp;
        _PUNTOPROP* tmp2;
        tmp = 0;
        tmp2 = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (tmp2 != null)
        {
            if (*(byte*)((nint)(tmp2) + 32) != 0)
            {
                tmp = tmp + 1;
            }
            tmp2 = *(_PUNTOPROP**)((nint)(tmp2) + 296);
        }
        int r;
        r = tmp;
        return r;

    }

    /// <summary>
    /// Last node of the list, or null when the list is empty. The walk is linear in the length of
    /// the list.
    /// </summary>
    internal static unsafe _PUNTOPROP* bfa(CPuntoProp* lista)
    {
        _PUNTOPROP* tmp2, r;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null)
        {
            r = null;
        }
        else
        {
            tmp2 = *(_PUNTOPROP**)((nint)(lista) + 4);
            while (*(_PUNTOPROP**)((nint)(tmp2) + 296) != null)
            {
                tmp2 = *(_PUNTOPROP**)((nint)(tmp2) + 296);
            }
            r = tmp2;
        }
        return r;

    }

    internal static unsafe _PUNTOPROP* bfa(CPuntoProp* lista, _PUNTOPROP* punto)
    {
        _PUNTOPROP* tmp, r;
        if (punto == null)
        {
            r = null;
        }
        else
        {
            tmp = punto;
            while (*(int*)((nint)(tmp) + 296) != 0)
            {
                tmp = *(_PUNTOPROP**)((nint)(tmp) + 296);
            }
            r = tmp;
        }
        return r;

    }

    /// <summary>
    /// Largest value of the double at index Cual (offset Cual*8) over all nodes. An empty list
    /// yields 0. If every value is at or below -1e10, that sentinel is returned.
    /// </summary>
    internal static unsafe double bfb(CPuntoProp* lista, int Cual)
    {
        _PUNTOPROP* tmp;
        double tmp2, r;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null)
        {
            r = 0;
        }
        else
        {
            tmp2 = -1e+10;
            tmp = *(_PUNTOPROP**)((nint)(lista) + 4);
            while (tmp != null)
            {
                if (*(double*)((nint)(tmp) + Cual * 8) > tmp2)
                {
                    tmp2 = *(double*)((nint)(tmp) + Cual * 8);
                }
                tmp = *(_PUNTOPROP**)((nint)(tmp) + 296);
            }
            r = tmp2;
        }
        return r;

    }

    /// <summary>
    /// Unlinks punto, fixing the head when punto is first, frees it, and returns its successor.
    /// Callers iterating the list must continue from this return value, because punto is no longer
    /// valid.
    /// </summary>
    internal static unsafe _PUNTOPROP* bfc(CPuntoProp* lista, _PUNTOPROP* punto)
    {
        _PUNTOPROP* tmp, tmp2, r;
        if (*(_PUNTOPROP**)((nint)(lista) + 4) == null || punto == null)
        {
            r = null;
        }
        else
        {
            tmp2 = *(_PUNTOPROP**)((nint)(punto) + 300);
            tmp = *(_PUNTOPROP**)((nint)(punto) + 296);
            if (tmp2 == null)
            {
                *(_PUNTOPROP**)((nint)(lista) + 4) = tmp;
                if (tmp != null)
                {
                    *(_PUNTOPROP**)((nint)(tmp) + 300) = null;
                }
            }
            else
            {
                *(_PUNTOPROP**)((nint)(tmp2) + 296) = tmp;
                if (tmp != null)
                {
                    *(_PUNTOPROP**)((nint)(tmp) + 300) = tmp2;
                }
            }
            free(punto);
            r = tmp;
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bfj(CPuntoProp* lista, double precision)
    {
        bff(lista, 0);
        _PUNTOPROP* tmp;
        _PUNTOPROP* tmp2 = *(_PUNTOPROP**)((nint)(lista) + 4);
        while (tmp2 != null)
        {
            tmp = *(_PUNTOPROP**)((nint)(tmp2) + 296);
            while (tmp != null && *(double*)tmp2 + precision > *(double*)tmp && *(double*)tmp2 - precision < *(double*)tmp)
            {
                if ((*(double*)((nint)(tmp2) + 8) + precision) > *(double*)((nint)(tmp) + 8) && (*(double*)((nint)(tmp2) + 8) - precision) < *(double*)((nint)(tmp) + 8))
                {
                    tmp = bfc(lista, tmp);
                }
                else
                {
                    tmp = *(_PUNTOPROP**)((nint)(tmp) + 296);
                }
            }
            tmp2 = *(_PUNTOPROP**)((nint)(tmp2) + 296);
        }
        bool r = true;
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bgi(CJuntar* juntar)
    {
        _CONTORNOS* tmp2 = *(_CONTORNOS**)((nint)(juntar) + 8);
        _PUNTOS* tmp, tmp4;
        bool r;
        while (tmp2 != null)
        {
            if (*(sbyte*)((nint)(tmp2) + 257) != 0)
            {
                tmp2 = *(_CONTORNOS**)((nint)(tmp2) + 264);
            }
            else
            {
                tmp4 = *(_PUNTOS**)((nint)(tmp2) + 260);
                tmp = axc((CMDTVar*)((nint)(juntar) + 16), *(int*)((nint)(tmp2) + 260));
                while (tmp != tmp4 && *(double*)(tmp4) + 0.001 > *(double*)(tmp) && *(double*)(tmp4) - 0.001 < *(double*)(tmp) && (*(double*)((nint)(tmp4) + 8) + 0.001) > *(double*)((nint)(tmp) + 8) && (*(double*)((nint)(tmp4) + 8) - 0.001) < *(double*)((nint)(tmp) + 8))
                {
                    *(sbyte*)((nint)(tmp2) + 257) = 1;
                    _PUNTOS* tmp3 = tmp;
                    // The predecessor (link at 36) is read before free. Clearing its link at offset
                    // 32 makes it the new tail.
                    tmp = *(_PUNTOS**)((nint)(tmp) + 36);
                    free(tmp3);
                    *(int*)((nint)(tmp) + 32) = 0;
                    if (tmp4 == tmp)
                    {
                        break;
                    }
                }
                if (tmp4 != tmp)
                {
                    tmp2 = *(_CONTORNOS**)((nint)(tmp2) + 264);
                }
                else
                {
                    tmp2 = axe((CMDTVar*)((nint)(juntar) + 16), (_CONTORNOS**)((nint)(juntar) + 8), tmp2);
                }
            }
        }
        r = true;
        return r;
    }

    internal static unsafe void bgk(CException* excepcion)
    {
    }
    /// <summary>
    /// Zeroes the four 32-bit fields of a _CADENA and returns the same pointer so it can be used in
    /// an expression.
    /// </summary>
    internal static unsafe _CADENA* bgn(_CADENA* cadena)
    {
        *(int*)(cadena) = 0;
        *(int*)((nint)(cadena) + 4) = 0;
        *(int*)((nint)(cadena) + 8) = 0;
        *(int*)((nint)(cadena) + 12) = 0;
        return cadena;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bgr(CFicheroIdioma* fichero)
    {
        _CADENA* tmp, tmp2 = *(_CADENA**)((nint)(fichero) + 8);
        bool r;
        while (tmp2 != null)
        {
            tmp = *(_CADENA**)((nint)(tmp2) + 8);
            delete(tmp2);
            tmp2 = tmp;
        }
        *(int*)((nint)(fichero) + 8) = 0;
        r = true;
        return r;
    }

    internal static unsafe _CADENA* bgt(CFicheroIdioma* fichero, _CADENA* inicio)
    {
        _CADENA* tmp, r;
        if (inicio == null)
        {
            r = null;
        }
        else
        {
            tmp = inicio;
            while (*(_CADENA**)((nint)(tmp) + 8) != null)
            {
                tmp = *(_CADENA**)((nint)(tmp) + 8);
            }
            r = tmp;
        }
        return r;

    }

    /// <summary>
    /// Copies one line starting at p into st, stopping at CR or LF, at the end of the buffer, or
    /// after 499 characters. st must hold at least 500 UTF-16 units including the terminator. The
    /// buffer base is at offset 4 and its length in characters at offset 12.
    /// </summary>
    internal static unsafe char* bgu(CFicheroIdioma* fichero, char* p, char* st)
    {
        char* tmp2 = st;
        while (*(ushort*)((nint)(p)) != 13 && *(ushort*)((nint)(p)) != 10 && ((((nint)p - *(int*)((nint)(fichero) + 4)) >> 1) < *(int*)((nint)(fichero) + 12)) && ((((nint)tmp2 - (nint)st) >> 1) < 499))
        {
            *(ushort*)((nint)(tmp2)) = *(ushort*)((nint)(p));
            p = p + 1;
            tmp2 = tmp2 + 1;
        }
        *(ushort*)((nint)(tmp2)) = 0;
        // Skips LF, CR, LF in that order, which consumes one LF, CR or CRLF terminator plus an
        // optional following LF.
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
        char* r;
        // Returns null for an empty line or a line cut at 499 characters. A caller looping until
        // null therefore also stops at the first blank line.
        if (*(ushort*)((nint)(st)) != 0 && ((((nint)tmp2 - (nint)st) >> 1) < 499))
        {
            r = p;
        }
        else
        {
            r = null;
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bhh(CDirIni* dirIni, sbyte* ruta, sbyte* destino)
    {
        sbyte* tmp = ruta;
        sbyte* tmp2 = destino;
        while (*tmp != 0 && *tmp == 92)
        {
            *tmp2 = *tmp;
            tmp = tmp + 1;
            tmp2 = tmp2 + 1;
        }
        while (*tmp != 0 && *tmp != 92)
        {
            *tmp2 = *tmp;
            tmp = tmp + 1;
            tmp2 = tmp2 + 1;
        }
        bool r;
        if (*tmp == 0)
        {
            r = false;
        }
        else
        {
            *tmp2 = *tmp;
            tmp = tmp + 1;
            tmp2 = tmp2 + 1;
            while (*tmp != 0 && *tmp != 92)
            {
                *tmp2 = *tmp;
                tmp = tmp + 1;
                tmp2 = tmp2 + 1;
            }
            if (*tmp == 0)
            {
                r = false;
            }
            else
            {
                *tmp2 = *tmp;
                tmp = tmp + 1;
                tmp2 = tmp2 + 1;
                *tmp2 = 0;
                r = true;
            }
        }
        return r;
    }

    internal static unsafe int bhi(AcDbPolyline* polilinea)
    {
        int r = 1;
        return r;
    }
    internal static unsafe Acad.ErrorStatus bhj(AcDbPolyline* polilinea, double* valor)
    {
        *(valor) = 0.0;
        Acad.ErrorStatus r = Acad.ErrorStatus.eOk;
        return r;
    }
}
