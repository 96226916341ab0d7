using System;
using System.Runtime.InteropServices;

partial class Module1
{
    #region Methods

    /// <summary>
    /// Returns true and writes a meeting point to p[0..2] when the two pieces meet within
    /// precision. Every coordinate pointer must address at least two doubles, and p must address
    /// three. p is zeroed first, but some false returns leave a computed point in p, so callers
    /// must read p only after true. Flag 4 marks an unbounded line. Flags 0, 2 and 3 reject a
    /// meeting at both ends, at the first point, or at the second point respectively.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bej(CGeometria* a, double* l1p, double* l1u, double* l2p, double* l2u, double* p, sbyte tl1i, sbyte tl2i, double precision)
    {
        *p = 0.0;
        *(p+1) = 0.0;
        *(p+2) = 0.0;

        double ut1ap = *(l1u+1) - *(l1p+1);
        double c;
        double d;
        double e;
        double f;
        double n;
        double t;
        double ut2ap = *(l2u+1) - *(l2p+1);

        // Both pieces count as horizontal when their y change lies strictly inside (-precision,
        // precision). A change of exactly precision does not count.
        if (ut1ap - precision < 0 && ut1ap + precision > 0 && ut2ap - precision < 0 && ut2ap + precision > 0)
        {
            // This y comparison is exact and has no tolerance. Two near-horizontal pieces whose
            // start y values differ slightly are reported as not meeting.
            if (*(l1p+1) != *(l2p+1))
            {
                return false;
            }
            else if (tl1i == 4)
            {
                *p = *l2u;
                // For an unbounded first line, the point returned is l2u's x. If l2u touches an
                // end of line 1, the point switches to l2p. y is always taken from l2p.
                if ((*l1p + precision > *l2u && *l1p - precision < *l2u) || (*l1u + precision > *l2u && *l1u - precision < *l2u))
                {
                    *p = *l2p;
                }
                *(p + 1) = *(l2p + 1);
                return true;
            }
            else if (tl2i == 4)
            {
                *p = *l1u;
                if ((*l2p + precision > *l1u && *l2p - precision < *l1u) || (*l2u + precision > *l1u && *l2u - precision < *l1u))
                {
                    *p = *l1p;
                }
                *(p + 1) = *(l2p + 1);
                return true;
            }
            else
            {
                // In the collinear horizontal case, the code branches on the direction of each
                // piece. That decides which endpoints face each other, so each touch test below
                // pairs the endpoints appropriately.
                if (*l1u > *l1p)
                {
                    if (*l2p < *l2u)
                    {
                        // Endpoint touches within tolerance are checked before any containment
                        // test. This way a meeting at an open end is rejected by its flag instead
                        // of being accepted by the containment fallback below.
                        if (*l2p + precision > *l1p && *l2p - precision < *l1p)
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                        else if (*l2u + precision > *l1p && *l2u - precision < *l1p)
                        {
                            // Here the end of line 2 touches the start of line 1. The meeting is
                            // rejected when line 1 is open at its start (flag 0 or 2) or line 2 is
                            // open at its end (flag 0 or 3).
                            if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else if (*l2p + precision > *l1u && *l2p - precision < *l1u)
                        {
                            if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        else if (*l2u + precision > *l1u && *l2u - precision < *l1u)
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*l2u + precision > *l1p && *l2u - precision < *l1p)
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                        else if (*l2p + precision > *l1p && *l2p - precision < *l1p)
                        {
                            if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        else if (*l2u + precision > *l1u && *l2u - precision < *l1u)
                        {
                            if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else if (*l2p + precision > *l1u && *l2p - precision < *l1u)
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                    }
                    // This fallback uses exact comparisons with no tolerance. It returns the first
                    // endpoint of line 2 that lies inside line 1, or else l1p when line 2 covers
                    // l1p.
                    if (*l2p >= *l1p && *l2p <= *l1u)
                    {
                        *p = *l2p;
                        *(p + 1) = *(l2p + 1);
                        return true;
                    }
                    else if (*l2u >= *l1p && *l2u <= *l1u)
                    {
                        *p = *l2u;
                        *(p + 1) = *(l2u + 1);
                        return true;
                    }
                    else if (*l2p < *l2u)
                    {
                        if (*l2p <= *l1p && *l2u >= *l1p)
                        {
                            *p = *l1p;
                            *(p + 1) = *(l1p + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*l2u <= *l1p && *l2p >= *l1p)
                        {
                            *p = *l1p;
                            *(p + 1) = *(l1p + 1);
                            return true;
                        }
                    }
                }
                else
                {
                    if (*l2p < *l2u)
                    {
                        if (*l2p + precision > *l1u && *l2p - precision < *l1u)
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                        else if (*l2u + precision > *l1u && *l2u - precision < *l1u)
                        {
                            if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else if (*l2p + precision > *l1p && *l2p - precision < *l1p)
                        {
                            if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        else if (*l2u + precision > *l1p && *l2u - precision < *l1p)
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*l2u + precision > *l1u && *l2u - precision < *l1u)
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                        else if (*l2p + precision > *l1u && *l2p - precision < *l1u)
                        {
                            if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        else if (*l2u + precision > *l1p && *l2u - precision < *l1p)
                        {
                            if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else if (*l2p + precision > *l1p && *l2p - precision < *l1p)
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                    }
                    if (*l2p >= *l1u && *l2p <= *l1p)
                    {
                        *p = *l2p;
                        *(p + 1) = *(l2p + 1);
                        return true;
                    }
                    else if (*l2u >= *l1u && *l2u <= *l1p)
                    {
                        *p = *l2u;
                        *(p + 1) = *(l2u + 1);
                        return true;
                    }
                    else if (*l2p < *l2u)
                    {
                        if (*l2p <= *l1u && *l2u >= *l1u)
                        {
                            *p = *l1u;
                            *(p + 1) = *(l1u + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*l2u <= *l1u && *l2p >= *l1u)
                        {
                            *p = *l1u;
                            *(p + 1) = *(l1u + 1);
                            return true;
                        }
                    }
                }
                // The collinear horizontal pieces do not overlap, or they touch only at an end
                // that a flag rejects.
                return false;
            }

        }
        else
        {
            // c and n are the negated x changes. They also serve as the y coefficients in the line
            // equations below.
            c = -(*l1u - *l1p);
            n = -(*l2u - *l2p);

            // Both pieces count as vertical when their x change lies strictly within precision.
            // The x comparison below is exact, just as the y comparison is in the horizontal case.
            if (c - precision < 0 && c + precision > 0 && n - precision < 0 && n + precision > 0)
            {
                if (*l1p != *l2p)
                {
                    return false;
                }
                else if (tl1i == 4)
                {
                    *p = *l2p;
                    *(p + 1) = *(l2u + 1);
                    // For an unbounded first line, y is taken from l2u. It switches to l2p's y
                    // when l2u touches an end of line 1. x always comes from l2p.
                    if ((*(l1p + 1) + precision > *(l2u + 1) && *(l1p + 1) - precision < *(l2u + 1)) || (*(l1u + 1) + precision > *(l2u + 1) && *(l1u + 1) - precision < *(l2u + 1)))
                    {
                        *(p + 1) = *(l2p + 1);
                    }
                    return true;
                }
                else if (tl2i == 4)
                {
                    *p = *l2p;
                    *(p + 1) = *(l1u + 1);
                    if ((*(l2p + 1) + precision > *(l1u + 1) && *(l2p + 1) - precision < *(l1u + 1)) || (*(l2u + 1) + precision > *(l1u + 1) && *(l2u + 1) - precision < *(l1u + 1)))
                    {
                        *(p + 1) = *(l1p + 1);
                    }
                    return true;
                }
                else
                {
                    // This block mirrors the horizontal block on y, including the same flag pairs
                    // for each kind of endpoint touch.
                    if (*(l1u + 1) > *(l1p + 1))
                    {
                        if (*(l2p + 1) < *(l2u + 1))
                        {
                            if (*(l2p + 1) + precision > *(l1p + 1) && *(l2p + 1) - precision < *(l1p + 1))
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                            else if (*(l2u + 1) + precision > *(l1p + 1) && *(l2u + 1) - precision < *(l1p + 1))
                            {
                                if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2u;
                                    *(p + 1) = *(l2u + 1);
                                    return true;
                                }
                            }
                            else if (*(l2p + 1) + precision > *(l1u + 1) && *(l2p + 1) - precision < *(l1u + 1))
                            {
                                if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2p;
                                    *(p + 1) = *(l2p + 1);
                                    return true;
                                }
                            }
                            else if (*(l2u + 1) + precision > *(l1u + 1) && *(l2u + 1) - precision < *(l1u + 1))
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(l2u + 1) + precision > *(l1p + 1) && *(l2u + 1) - precision < *(l1p + 1))
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                            else if (*(l2p + 1) + precision > *(l1p + 1) && *(l2p + 1) - precision < *(l1p + 1))
                            {
                                if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2p;
                                    *(p + 1) = *(l2p + 1);
                                    return true;
                                }
                            }
                            else if (*(l2u + 1) + precision > *(l1u + 1) && *(l2u + 1) - precision < *(l1u + 1))
                            {
                                if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2u;
                                    *(p + 1) = *(l2u + 1);
                                    return true;
                                }
                            }
                            else if (*(l2p + 1) + precision > *(l1u + 1) && *(l2p + 1) - precision < *(l1u + 1))
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        // This is the exact-comparison containment fallback on y, used once no
                        // endpoint touch has matched.
                        if (*(l2p + 1) >= *(l1p + 1) && *(l2p + 1) <= *(l1u + 1))
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                        else if (*(l2u + 1) >= *(l1p + 1) && *(l2u + 1) <= *(l1u + 1))
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                        else if (*(l2p + 1) < *(l2u + 1))
                        {
                            if (*(l2p + 1) <= *(l1p + 1) && *(l2u + 1) >= *(l1p + 1))
                            {
                                *p = *l1p;
                                *(p + 1) = *(l1p + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(l2u + 1) <= *(l1p + 1) && *(l2p + 1) >= *(l1p + 1))
                            {
                                *p = *l1p;
                                *(p + 1) = *(l1p + 1);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (*(l2p + 1) < *(l2u + 1))
                        {
                            if (*(l2p + 1) + precision > *(l1u + 1) && *(l2p + 1) - precision < *(l1u + 1))
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                            else if (*(l2u + 1) + precision > *(l1u + 1) && *(l2u + 1) - precision < *(l1u + 1))
                            {
                                if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2u;
                                    *(p + 1) = *(l2u + 1);
                                    return true;
                                }
                            }
                            else if (*(l2p + 1) + precision > *(l1p + 1) && *(l2p + 1) - precision < *(l1p + 1))
                            {
                                if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2p;
                                    *(p + 1) = *(l2p + 1);
                                    return true;
                                }
                            }
                            else if (*(l2u + 1) + precision > *(l1p + 1) && *(l2u + 1) - precision < *(l1p + 1))
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(l2u + 1) + precision > *(l1u + 1) && *(l2u + 1) - precision < *(l1u + 1))
                            {
                                *p = *l2u;
                                *(p + 1) = *(l2u + 1);
                                return true;
                            }
                            else if (*(l2p + 1) + precision > *(l1u + 1) && *(l2p + 1) - precision < *(l1u + 1))
                            {
                                if (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2p;
                                    *(p + 1) = *(l2p + 1);
                                    return true;
                                }
                            }
                            else if (*(l2u + 1) + precision > *(l1p + 1) && *(l2u + 1) - precision < *(l1p + 1))
                            {
                                if (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *l2u;
                                    *(p + 1) = *(l2u + 1);
                                    return true;
                                }
                            }
                            else if (*(l2p + 1) + precision > *(l1p + 1) && *(l2p + 1) - precision < *(l1p + 1))
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                        }
                        if (*(l2p + 1) >= *(l1u + 1) && *(l2p + 1) <= *(l1p + 1))
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                            return true;
                        }
                        else if (*(l2u + 1) >= *(l1u + 1) && *(l2u + 1) <= *(l1p + 1))
                        {
                            *p = *l2u;
                            *(p + 1) = *(l2u + 1);
                            return true;
                        }
                        else if (*(l2p + 1) < *(l2u + 1))
                        {
                            if (*(l2p + 1) <= *(l1u + 1) && *(l2u + 1) >= *(l1u + 1))
                            {
                                *p = *l1u;
                                *(p + 1) = *(l1u + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(l2u + 1) <= *(l1u + 1) && *(l2p + 1) >= *(l1u + 1))
                            {
                                *p = *l1u;
                                *(p + 1) = *(l1u + 1);
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
            else
            {
                // Each line is written as dy*x - dx*y = e, with e taken from the first point. With
                // c = -dx, line 1 is ut1ap*x + c*y = e and line 2 is ut2ap*x + n*y = f. The
                // non-parallel branch solves these two equations by Cramer's rule.
                e = *l1p * (*(l1u + 1) - *(l1p + 1)) - *(l1p + 1) * (*l1u - *l1p);
                f = *l2p * (*(l2u + 1) - *(l2p + 1)) - *(l2p + 1) * (*l2u - *l2p);

                // d is the determinant of the two line equations. Example: line 1 runs (0,0)-(2,2)
                // and line 2 runs (0,2)-(2,0). Then ut1ap=2, c=-2, e=0, ut2ap=-2, n=-2, f=-4 and
                // d=-8. The result is x=(0*-2 - -2*-4)/-8=1 and y=(2*-4 - 0*-2)/-8=1.
                d = ut1ap * n - c * ut2ap;

                // This threshold is a fixed 1e-7 and is not scaled by precision. Near-parallel
                // lines with a larger determinant still go to the Cramer branch, so a very small d
                // there can give very large coordinates.
                if (d < 0.0000001 && d > -0.0000001)
                {
                    // bed is given the first line and the start of the second line. If its
                    // absolute value is above precision, the parallel pieces are treated as not
                    // meeting. d is reused here and no longer holds the determinant.
                    d = Math.Abs(bed(a, l1p, l1u, *l2p, *(l2p + 1)));
                    if (d > precision)
                    {
                        return false;
                    }
                    else if (tl1i == 4)
                    {
                        *p = *l2u;
                        *(p + 1) = *(l2u + 1);
                        if ((*l1p + precision > *l2u && *l1p - precision < *l2u) || 
                            (*l1u + precision > *l2u && *l1u - precision < *l2u))
                        {
                            *p = *l2p;
                            *(p + 1) = *(l2p + 1);
                        }
                        return true;
                    }
                    else if (tl2i == 4)
                    {
                        *p = *l1u;
                        *(p + 1) = *(l1u + 1);
                        if ((*l2p + precision > *l1u && *l2p - precision < *l1u) || 
                            (*l2u + precision > *l1u && *l2u - precision < *l1u))
                        {
                            *p = *l1p;
                            *(p + 1) = *(l1p + 1);
                        }
                        return true;
                    }

                    // ut1ap, f, e, n and ut2ap are overwritten here with bec results. From this
                    // point on they no longer hold line coefficients.
                    ut1ap = bec(a, l1p, l2p);
                    f = bec(a, l1u, l2p);
                    e = bec(a, l1p, l1u);

                    n = bec(a, l1u, l2u);
                    ut2ap = bec(a, l2p, l2u);


                    // If bec(l1p,l2p) is near zero and the other bec values fit the sums e and
                    // e+ut2ap within precision, the pieces touch end to end at l1p and l2p. As in
                    // the horizontal and vertical branches, the touch is rejected when a flag
                    // marks either end open; otherwise l2p is returned below.
                    if (((ut1ap < precision && ut1ap > -precision &&
                        f < e + precision &&
                        f > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision)) &&
                        (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 2))
                    {
                        return false;
                    }
                    else
                    {
                        n = bec(a, l1p, l2u);

                        // This is the same rejection test with the roles of l1p and l1u swapped. n
                        // is recomputed from l2u first, so the test pairs l1p with l2u.
                        if ((f < precision && f > -precision &&
                            ut1ap < e + precision &&
                            ut1ap > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                            (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 2))
                        {
                            return false;
                        }
                        else
                        {
                            // l2p is returned only when the two bec values from it to each end of
                            // line 1 add up to e within precision.
                            if ((ut1ap + f < e + precision && ut1ap + f > e - precision))
                            {
                                *p = *l2p;
                                *(p + 1) = *(l2p + 1);
                                return true;
                            }
                            else
                            {
                                // The same three tests are repeated with l2u in place of l2p. All
                                // five values are recomputed because the earlier tests overwrote
                                // them.
                                ut1ap = bec(a, l1p, l2u);
                                f = bec(a, l1u, l2u);
                                n = bec(a, l1u, l2p);
                                ut2ap = bec(a, l2p, l2u);

                                if ((ut1ap < precision && ut1ap > -precision &&
                                            f < e + precision &&
                                            f > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                                            (tl1i == 0 || tl1i == 2 || tl2i == 0 || tl2i == 3))
                                {
                                    return false;
                                }
                                else
                                {
                                    n = bec(a, l1p, l2p);

                                    if ((f < precision && f > -precision &&
                                            ut1ap < e + precision &&
                                            ut1ap > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                                            (tl1i == 0 || tl1i == 3 || tl2i == 0 || tl2i == 3))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // l2u is returned when its two bec values to line 1 add up
                                        // to e. With neither end of line 2 on line 1, l1p is
                                        // returned when line 2 covers it (n + ut1ap = ut2ap);
                                        // otherwise the parallel pieces share no point.
                                        if ((ut1ap + f < e + precision && ut1ap + f > e - precision))
                                        {
                                            *p = *l2u;
                                            *(p + 1) = *(l2u + 1);
                                            return true;
                                        }
                                        else if (n + ut1ap < ut2ap + precision && n + ut1ap > ut2ap - precision)
                                        {
                                            *p = *l1p;
                                            *(p + 1) = *(l1p + 1);
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    *p = e * n - c * f;
                    *p = *p / d;
                    *(p + 1) = ut1ap * f;
                    *(p + 1) = (*(p + 1) - e * ut2ap) / d;
                    *(p + 2) = 0.0;
                    // Each of the four endpoint tests rejects the crossing only when it falls on
                    // an end that the matching flag marks as open. Flag 4, and any flag other than
                    // 0, 2 and 3, accepts it.
                    if ((*p + precision > *l1p && *p - precision < *l1p &&
                            *(p + 1) + precision > *(l1p + 1) && *(p + 1) - precision < *(l1p + 1)))
                    {
                        if (tl1i == 0 || tl1i == 2)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *l1u && *p - precision < *l1u &&
                            *(p + 1) + precision > *(l1u + 1) && *(p + 1) - precision < *(l1u + 1)))
                    {
                        if (tl1i == 0 || tl1i == 3)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *l2p && *p - precision < *l2p &&
                            *(p + 1) + precision > *(l2p + 1) && *(p + 1) - precision < *(l2p + 1)))
                    {
                        if (tl2i == 0 || tl2i == 2)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *l2u && *p - precision < *l2u &&
                            *(p + 1) + precision > *(l2u + 1) && *(p + 1) - precision < *(l2u + 1)))
                    {
                        if (tl2i == 0 || tl2i == 3)
                        {
                            return false;
                        }
                    }

                    // An unbounded line skips the range check. A bounded piece rejects the
                    // crossing when either bec value from an end to p exceeds e by more than
                    // precision, or when the two values together exceed e by more than precision.
                    if (tl1i != 4)
                    {
                        e = bec(a, l1p, l1u);
                        ut1ap = bec(a, l1p, p);
                        ut2ap = bec(a, l1u, p);
                        if (ut1ap > e || ut2ap > e)
                        {
                            if (ut1ap > e && ut1ap > e + precision)
                            {
                                return false;
                            }
                            else if (ut2ap > e && ut2ap > e + precision)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (ut1ap + ut2ap > e + precision)
                            {
                                return false;
                            }
                        }
                    }

                    // This is the same range check for line 2, using n, t and f as its bec values.
                    if (tl2i != 4)
                    {
                        n = bec(a, l2p, l2u);
                        t = bec(a, l2p, p);
                        f = bec(a, l2u, p);

                        if (t > n || f > n)
                        {
                            if (t > n)
                            {
                                if (t > n + precision)
                                {
                                    return false;
                                }
                            }
                            if (f > n)
                            {
                                if (f > n + precision)
                                {
                                    return false;
                                }
                            }
                        }
                        else if (t + f > n + precision)
                        {
                            return false;
                        }
                    }
                    // p holds the crossing point with z set to 0.
                    return true;
                }
            }
        }
    }
    #endregion
}
