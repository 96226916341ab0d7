/*
 * Finds a point shared by two 2D line pieces and writes it into p as x, y and z, with z left at 0.
 * Each piece is a start and an end pointer to doubles, with x at offset 0 and y at offset 1. The
 * work splits three ways: both pieces near-horizontal, both near-vertical, or anything else, where
 * the two line equations are solved by Cramer's rule or, when nearly parallel, overlap is tested
 * with ComputeDistance values. The sbyte kind flags decide whether certain meetings at an end
 * count, and kind 4 lets a line run past its ends. p is zeroed first, so false returns before the
 * crossing is solved leave it at zero.
 */
using System;
using System.Runtime.InteropServices;

partial class Module1
{
    #region Methods

    /// <summary>
    /// The bool result is marshalled as a single byte when this method is called across a native
    /// boundary. Every argument is a raw pointer: start1, end1, start2 and end2 must each point at
    /// two or more doubles, and p at three. geometria is never read here and is only passed on to
    /// the distance helpers.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IntersectSegments(CGeometria* geometria, double* start1, double* end1, double* start2, double* end2, double* p, sbyte kind1, sbyte kind2, double precision)
    {
        *p = 0.0;
        *(p+1) = 0.0;
        *(p+2) = 0.0;

        double ut1ap = *(end1+1) - *(start1+1);
        double c;
        // Determinant of the two line equations. Once the lines test as parallel, d is reused for
        // the absolute ComputeDistanceToLine result.
        double d;
        double e;
        double f;
        double n;
        double t;
        double ut2ap = *(end2+1) - *(start2+1);

        // Both pieces count as horizontal only when each rise lies strictly inside (-precision,
        // precision). With precision 0 the test can never pass, since a value cannot be both below
        // and above 0. A horizontal piece paired with a sloped one goes to the general solver
        // instead.
        if (ut1ap - precision < 0 && ut1ap + precision > 0 && ut2ap - precision < 0 && ut2ap + precision > 0)
        {
            // Horizontal pieces at different heights never meet. The start y values are compared
            // exactly here, with no tolerance, so heights that differ by less than precision still
            // return false.
            if (*(start1+1) != *(start2+1))
            {
                // p is still all zero on this false return, as on every false return in the
                // horizontal path.
                return false;
            }
            else if (kind1 == 4)
            {
                *p = *end2;
                // For an unbounded first line, the point returned is end2's x. If end2 touches an
                // end of line 1, the point switches to start2. y is always taken from start2.
                if ((*start1 + precision > *end2 && *start1 - precision < *end2) || (*end1 + precision > *end2 && *end1 - precision < *end2))
                {
                    *p = *start2;
                }
                *(p + 1) = *(start2 + 1);
                return true;
            }
            else if (kind2 == 4)
            {
                *p = *end1;
                if ((*start2 + precision > *end1 && *start2 - precision < *end1) || (*end2 + precision > *end1 && *end2 - precision < *end1))
                {
                    *p = *start1;
                }
                *(p + 1) = *(start2 + 1);
                return true;
            }
            else
            {
                if (*end1 > *start1)
                {
                    if (*start2 < *end2)
                    {
                        if (*start2 + precision > *start1 && *start2 - precision < *start1)
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                        else if (*end2 + precision > *start1 && *end2 - precision < *start1)
                        {
                            if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else if (*start2 + precision > *end1 && *start2 - precision < *end1)
                        {
                            if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        else if (*end2 + precision > *end1 && *end2 - precision < *end1)
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            // Shared end values with both pieces running the same way overlap, so
                            // end2 is accepted without consulting the flags.
                            return true;
                        }
                    }
                    else
                    {
                        if (*end2 + precision > *start1 && *end2 - precision < *start1)
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            return true;
                        }
                        else if (*start2 + precision > *start1 && *start2 - precision < *start1)
                        {
                            if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        else if (*end2 + precision > *end1 && *end2 - precision < *end1)
                        {
                            if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else if (*start2 + precision > *end1 && *start2 - precision < *end1)
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                    }
                    // This fallback uses exact comparisons with no tolerance. It returns the first
                    // endpoint of line 2 that lies inside line 1, or else start1 when line 2 covers
                    // start1.
                    if (*start2 >= *start1 && *start2 <= *end1)
                    {
                        *p = *start2;
                        *(p + 1) = *(start2 + 1);
                        return true;
                    }
                    else if (*end2 >= *start1 && *end2 <= *end1)
                    {
                        *p = *end2;
                        *(p + 1) = *(end2 + 1);
                        return true;
                    }
                    else if (*start2 < *end2)
                    {
                        if (*start2 <= *start1 && *end2 >= *start1)
                        {
                            *p = *start1;
                            *(p + 1) = *(start1 + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*end2 <= *start1 && *start2 >= *start1)
                        {
                            *p = *start1;
                            *(p + 1) = *(start1 + 1);
                            return true;
                        }
                    }
                }
                else
                {
                    if (*start2 < *end2)
                    {
                        if (*start2 + precision > *end1 && *start2 - precision < *end1)
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                        else if (*end2 + precision > *end1 && *end2 - precision < *end1)
                        {
                            if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else if (*start2 + precision > *start1 && *start2 - precision < *start1)
                        {
                            if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        else if (*end2 + precision > *start1 && *end2 - precision < *start1)
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            return true;
                        }
                    }
                    else
                    {
                        // Both pieces run toward smaller x. Their low ends, end2 and end1,
                        // coincide, so the pieces overlap and end2 is returned directly.
                        if (*end2 + precision > *end1 && *end2 - precision < *end1)
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            return true;
                        }
                        else if (*start2 + precision > *end1 && *start2 - precision < *end1)
                        {
                            if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 2)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        else if (*end2 + precision > *start1 && *end2 - precision < *start1)
                        {
                            if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 3)
                            {
                                return false;
                            }
                            else
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else if (*start2 + precision > *start1 && *start2 - precision < *start1)
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                    }
                    if (*start2 >= *end1 && *start2 <= *start1)
                    {
                        *p = *start2;
                        *(p + 1) = *(start2 + 1);
                        return true;
                    }
                    else if (*end2 >= *end1 && *end2 <= *start1)
                    {
                        *p = *end2;
                        *(p + 1) = *(end2 + 1);
                        return true;
                    }
                    else if (*start2 < *end2)
                    {
                        if (*start2 <= *end1 && *end2 >= *end1)
                        {
                            *p = *end1;
                            *(p + 1) = *(end1 + 1);
                            return true;
                        }
                    }
                    else
                    {
                        if (*end2 <= *end1 && *start2 >= *end1)
                        {
                            *p = *end1;
                            *(p + 1) = *(end1 + 1);
                            return true;
                        }
                    }
                }
                // Reached when no tolerance test matched and the exact fallback found no common x.
                // p is still all zero.
                return false;
            }

        }
        else
        {
            // c and n are the negated runs of the two lines. The vertical test below uses them,
            // and so does the solver in the final branch.
            c = -(*end1 - *start1);
            n = -(*end2 - *start2);

            // Both pieces count as vertical when each run lies strictly inside (-precision,
            // precision). This path is the horizontal one with x and y exchanged throughout.
            if (c - precision < 0 && c + precision > 0 && n - precision < 0 && n + precision > 0)
            {
                // Start x values are compared exactly, so vertical pieces a hair apart return
                // false with p left at zero.
                if (*start1 != *start2)
                {
                    return false;
                }
                else if (kind1 == 4)
                {
                    *p = *start2;
                    *(p + 1) = *(end2 + 1);
                    // For an unbounded first line, y is taken from end2. It switches to start2's y
                    // when end2 touches an end of line 1. x always comes from start2.
                    if ((*(start1 + 1) + precision > *(end2 + 1) && *(start1 + 1) - precision < *(end2 + 1)) || (*(end1 + 1) + precision > *(end2 + 1) && *(end1 + 1) - precision < *(end2 + 1)))
                    {
                        *(p + 1) = *(start2 + 1);
                    }
                    return true;
                }
                else if (kind2 == 4)
                {
                    *p = *start2;
                    *(p + 1) = *(end1 + 1);
                    if ((*(start2 + 1) + precision > *(end1 + 1) && *(start2 + 1) - precision < *(end1 + 1)) || (*(end2 + 1) + precision > *(end1 + 1) && *(end2 + 1) - precision < *(end1 + 1)))
                    {
                        *(p + 1) = *(start1 + 1);
                    }
                    return true;
                }
                else
                {
                    // From here each test matches the horizontal path but reads the y offsets.
                    // end1 above start1 selects this branch, and the same rules apply to which
                    // end-to-end touches the kind flags may reject.
                    if (*(end1 + 1) > *(start1 + 1))
                    {
                        if (*(start2 + 1) < *(end2 + 1))
                        {
                            if (*(start2 + 1) + precision > *(start1 + 1) && *(start2 + 1) - precision < *(start1 + 1))
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                            else if (*(end2 + 1) + precision > *(start1 + 1) && *(end2 + 1) - precision < *(start1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *end2;
                                    *(p + 1) = *(end2 + 1);
                                    return true;
                                }
                            }
                            else if (*(start2 + 1) + precision > *(end1 + 1) && *(start2 + 1) - precision < *(end1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *start2;
                                    *(p + 1) = *(start2 + 1);
                                    return true;
                                }
                            }
                            else if (*(end2 + 1) + precision > *(end1 + 1) && *(end2 + 1) - precision < *(end1 + 1))
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(end2 + 1) + precision > *(start1 + 1) && *(end2 + 1) - precision < *(start1 + 1))
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                            else if (*(start2 + 1) + precision > *(start1 + 1) && *(start2 + 1) - precision < *(start1 + 1))
                            {
                                // Both starts meet and the pieces point away from each other. kind
                                // 0 or 2 on either line rejects the meeting.
                                if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *start2;
                                    *(p + 1) = *(start2 + 1);
                                    return true;
                                }
                            }
                            else if (*(end2 + 1) + precision > *(end1 + 1) && *(end2 + 1) - precision < *(end1 + 1))
                            {
                                // Both ends meet and the pieces point away from each other. kind 0
                                // or 3 on either line rejects the meeting.
                                if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *end2;
                                    *(p + 1) = *(end2 + 1);
                                    return true;
                                }
                            }
                            else if (*(start2 + 1) + precision > *(end1 + 1) && *(start2 + 1) - precision < *(end1 + 1))
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        if (*(start2 + 1) >= *(start1 + 1) && *(start2 + 1) <= *(end1 + 1))
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                        else if (*(end2 + 1) >= *(start1 + 1) && *(end2 + 1) <= *(end1 + 1))
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            return true;
                        }
                        else if (*(start2 + 1) < *(end2 + 1))
                        {
                            if (*(start2 + 1) <= *(start1 + 1) && *(end2 + 1) >= *(start1 + 1))
                            {
                                *p = *start1;
                                *(p + 1) = *(start1 + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(end2 + 1) <= *(start1 + 1) && *(start2 + 1) >= *(start1 + 1))
                            {
                                *p = *start1;
                                *(p + 1) = *(start1 + 1);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (*(start2 + 1) < *(end2 + 1))
                        {
                            if (*(start2 + 1) + precision > *(end1 + 1) && *(start2 + 1) - precision < *(end1 + 1))
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                            else if (*(end2 + 1) + precision > *(end1 + 1) && *(end2 + 1) - precision < *(end1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *end2;
                                    *(p + 1) = *(end2 + 1);
                                    return true;
                                }
                            }
                            else if (*(start2 + 1) + precision > *(start1 + 1) && *(start2 + 1) - precision < *(start1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *start2;
                                    *(p + 1) = *(start2 + 1);
                                    return true;
                                }
                            }
                            else if (*(end2 + 1) + precision > *(start1 + 1) && *(end2 + 1) - precision < *(start1 + 1))
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(end2 + 1) + precision > *(end1 + 1) && *(end2 + 1) - precision < *(end1 + 1))
                            {
                                *p = *end2;
                                *(p + 1) = *(end2 + 1);
                                return true;
                            }
                            else if (*(start2 + 1) + precision > *(end1 + 1) && *(start2 + 1) - precision < *(end1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 2)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *start2;
                                    *(p + 1) = *(start2 + 1);
                                    return true;
                                }
                            }
                            else if (*(end2 + 1) + precision > *(start1 + 1) && *(end2 + 1) - precision < *(start1 + 1))
                            {
                                if (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 3)
                                {
                                    return false;
                                }
                                else
                                {
                                    *p = *end2;
                                    *(p + 1) = *(end2 + 1);
                                    return true;
                                }
                            }
                            else if (*(start2 + 1) + precision > *(start1 + 1) && *(start2 + 1) - precision < *(start1 + 1))
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                        }
                        if (*(start2 + 1) >= *(end1 + 1) && *(start2 + 1) <= *(start1 + 1))
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                            return true;
                        }
                        else if (*(end2 + 1) >= *(end1 + 1) && *(end2 + 1) <= *(start1 + 1))
                        {
                            *p = *end2;
                            *(p + 1) = *(end2 + 1);
                            return true;
                        }
                        else if (*(start2 + 1) < *(end2 + 1))
                        {
                            if (*(start2 + 1) <= *(end1 + 1) && *(end2 + 1) >= *(end1 + 1))
                            {
                                *p = *end1;
                                *(p + 1) = *(end1 + 1);
                                return true;
                            }
                        }
                        else
                        {
                            if (*(end2 + 1) <= *(end1 + 1) && *(start2 + 1) >= *(end1 + 1))
                            {
                                *p = *end1;
                                *(p + 1) = *(end1 + 1);
                                return true;
                            }
                        }
                    }
                    // No shared y was found, or every possible touch was rejected by a flag. p is
                    // still all zero.
                    return false;
                }
            }
            else
            {
                e = *start1 * (*(end1 + 1) - *(start1 + 1)) - *(start1 + 1) * (*end1 - *start1);
                f = *start2 * (*(end2 + 1) - *(start2 + 1)) - *(start2 + 1) * (*end2 - *start2);

                d = ut1ap * n - c * ut2ap;

                // The parallel cutoff on d is a fixed 0.0000001, independent of precision. Since d
                // is a cross product of the two runs and rises, whether pieces test as parallel
                // depends on their lengths as well as their angle.
                if (d < 0.0000001 && d > -0.0000001)
                {
                    // ComputeDistanceToLine is given the first line and the start of the second line. If its
                    // absolute value is above precision, the parallel pieces are treated as not
                    // meeting. d is reused here and no longer holds the determinant.
                    d = Math.Abs(ComputeDistanceToLine(geometria, start1, end1, *start2, *(start2 + 1)));
                    if (d > precision)
                    {
                        return false;
                    }
                    else if (kind1 == 4)
                    {
                        *p = *end2;
                        *(p + 1) = *(end2 + 1);
                        if ((*start1 + precision > *end2 && *start1 - precision < *end2) || 
                            (*end1 + precision > *end2 && *end1 - precision < *end2))
                        {
                            *p = *start2;
                            *(p + 1) = *(start2 + 1);
                        }
                        return true;
                    }
                    else if (kind2 == 4)
                    {
                        *p = *end1;
                        *(p + 1) = *(end1 + 1);
                        if ((*start2 + precision > *end1 && *start2 - precision < *end1) || 
                            (*end2 + precision > *end1 && *end2 - precision < *end1))
                        {
                            *p = *start1;
                            *(p + 1) = *(start1 + 1);
                        }
                        return true;
                    }

                    // ut1ap, f, e, n and ut2ap are overwritten here with distance results. From this
                    // point on they no longer hold line coefficients.
                    ut1ap = ComputeDistance(geometria, start1, start2);
                    f = ComputeDistance(geometria, end1, start2);
                    e = ComputeDistance(geometria, start1, end1);

                    n = ComputeDistance(geometria, end1, end2);
                    ut2ap = ComputeDistance(geometria, start2, end2);


                    // If distance(start1,start2) is near zero and the other distance values fit the sums e and
                    // e+ut2ap within precision, the pieces touch end to end at start1 and start2. As in
                    // the horizontal and vertical branches, the touch is rejected when a flag
                    // marks either end open; otherwise start2 is returned below.
                    if (((ut1ap < precision && ut1ap > -precision &&
                        f < e + precision &&
                        f > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision)) &&
                        (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 2))
                    {
                        return false;
                    }
                    else
                    {
                        n = ComputeDistance(geometria, start1, end2);

                        // This is the same rejection test with the roles of start1 and end1 swapped. n
                        // is recomputed from end2 first, so the test pairs start1 with end2.
                        if ((f < precision && f > -precision &&
                            ut1ap < e + precision &&
                            ut1ap > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                            (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 2))
                        {
                            return false;
                        }
                        else
                        {
                            // start2 is returned only when the two distance values from it to each end of
                            // line 1 add up to e within precision.
                            if ((ut1ap + f < e + precision && ut1ap + f > e - precision))
                            {
                                *p = *start2;
                                *(p + 1) = *(start2 + 1);
                                return true;
                            }
                            else
                            {
                                // The same three tests are repeated with end2 in place of start2. All
                                // five values are recomputed because the earlier tests overwrote
                                // them.
                                ut1ap = ComputeDistance(geometria, start1, end2);
                                f = ComputeDistance(geometria, end1, end2);
                                n = ComputeDistance(geometria, end1, start2);
                                ut2ap = ComputeDistance(geometria, start2, end2);

                                if ((ut1ap < precision && ut1ap > -precision &&
                                            f < e + precision &&
                                            f > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                                            (kind1 == 0 || kind1 == 2 || kind2 == 0 || kind2 == 3))
                                {
                                    return false;
                                }
                                else
                                {
                                    n = ComputeDistance(geometria, start1, start2);

                                    if ((f < precision && f > -precision &&
                                            ut1ap < e + precision &&
                                            ut1ap > e - precision && n < e + ut2ap + precision && n > e + ut2ap - precision) &&
                                            (kind1 == 0 || kind1 == 3 || kind2 == 0 || kind2 == 3))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // end2 is returned when its two distance values to line 1 add up
                                        // to e. With neither end of line 2 on line 1, start1 is
                                        // returned when line 2 covers it (n + ut1ap = ut2ap);
                                        // otherwise the parallel pieces share no point.
                                        if ((ut1ap + f < e + precision && ut1ap + f > e - precision))
                                        {
                                            *p = *end2;
                                            *(p + 1) = *(end2 + 1);
                                            return true;
                                        }
                                        else if (n + ut1ap < ut2ap + precision && n + ut1ap > ut2ap - precision)
                                        {
                                            *p = *start1;
                                            *(p + 1) = *(start1 + 1);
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
                    // p now holds the crossing of the two infinite lines. Each of the four tests
                    // below rejects it when it lies within precision, in both x and y, of an end
                    // its kind flag excludes: 0 or 2 for a start, 0 or 3 for an end. A false
                    // return from here leaves the crossing in p.
                    if ((*p + precision > *start1 && *p - precision < *start1 &&
                            *(p + 1) + precision > *(start1 + 1) && *(p + 1) - precision < *(start1 + 1)))
                    {
                        if (kind1 == 0 || kind1 == 2)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *end1 && *p - precision < *end1 &&
                            *(p + 1) + precision > *(end1 + 1) && *(p + 1) - precision < *(end1 + 1)))
                    {
                        if (kind1 == 0 || kind1 == 3)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *start2 && *p - precision < *start2 &&
                            *(p + 1) + precision > *(start2 + 1) && *(p + 1) - precision < *(start2 + 1)))
                    {
                        if (kind2 == 0 || kind2 == 2)
                        {
                            return false;
                        }
                    }
                    if ((*p + precision > *end2 && *p - precision < *end2 &&
                            *(p + 1) + precision > *(end2 + 1) && *(p + 1) - precision < *(end2 + 1)))
                    {
                        if (kind2 == 0 || kind2 == 3)
                        {
                            return false;
                        }
                    }

                    // An unbounded line skips the range check. A bounded piece rejects the
                    // crossing when either distance value from an end to p exceeds e by more than
                    // precision, or when the two values together exceed e by more than precision.
                    if (kind1 != 4)
                    {
                        e = ComputeDistance(geometria, start1, end1);
                        ut1ap = ComputeDistance(geometria, start1, p);
                        ut2ap = ComputeDistance(geometria, end1, p);
                        // Example with e 2 and precision 0.01: p at the midpoint gives 1 and 1,
                        // summing to 2, and is accepted. p 0.5 past end1 gives 2.5 and 0.5, and
                        // 2.5 > 2.01 rejects it. A value above e but within e + precision skips
                        // the sum test and is kept.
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
                            // Both values are within e here, so p is rejected only when their sum
                            // exceeds e by more than precision.
                            if (ut1ap + ut2ap > e + precision)
                            {
                                return false;
                            }
                        }
                    }

                    // This is the same range check for line 2, using n, t and f as its distance values.
                    if (kind2 != 4)
                    {
                        n = ComputeDistance(geometria, start2, end2);
                        t = ComputeDistance(geometria, start2, p);
                        f = ComputeDistance(geometria, end2, p);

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
                    // p lies within both pieces, or on any unbounded line, and matches no excluded
                    // end.
                    return true;
                }
            }
        }
    }
    #endregion
}
