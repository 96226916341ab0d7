/*
 * Shared helpers live on the global partial Module1. They serialize raw element arrays through an
 * archive, read and parse text lines, free and count hand-built linked lists, compute
 * vertical-profile elevations over _PERFILES vertices, do clothoid and plane-geometry math in
 * gons, and build the doubly linked _RPKS and _CADENA lists. Structures are reached through raw
 * byte offsets, with links stored as 32-bit ints, so any layout change must be matched at every
 * offset used here. Profile edits go through RecomputeVertexGrade or RecomputeVertexCurve, which
 * refresh the overlap bytes of a vertex and its neighbours. ComputeElevationAtPk later reads those
 * bytes to choose between straight-grade interpolation and ComputeVerticalCurveElevation. Bearings
 * come from ComputeBearing and feed ComputePolarPoint, which the perpendicular and arc helpers use
 * to place points.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

// One Module1 per part: these members join the global partial class Module1 (src/Module1.cs).
    internal partial class Module1
    {
        /// <summary>
        /// Moves nCount 4-byte elements between pElements and the archive in chunks of at most
        /// 536,870,911 elements. That cap keeps the byte count, elements times 4 (at most
        /// 2,147,483,644), inside a uint. For 600,000,000 elements the first chunk moves
        /// 536,870,911 and the second 63,129,089.
        /// </summary>
        internal unsafe static void SerializeElements(CArchive* ar, void** pElements, int nCount)
        {
            uint lCountLong;
            uint lCountRemaining;
            uint nElementRead;
            byte* pElementNext;
            uint nElementWrite;

            // A null buffer is refused only when there is something to move; a count of zero with
            // a null pointer passes, and both loops then do nothing.
            if (nCount != 0 && pElements == null)
            {
                AfxThrowInvalidArgException();
            }
            // Bit 0 of the int at offset 24 of ar selects the direction: clear writes pElements to
            // the archive, set reads from the archive into pElements.
            if ((*(int*)((int)ar + 24) & 1) == 0)
            {
                lCountLong = (uint)nCount;
                pElementNext = (byte*)pElements;
                while (lCountLong > 0)
                {
                    if (lCountLong > 536870911)
                    {
                        nElementWrite = 536870911;
                    }
                    else
                    {
                        nElementWrite = lCountLong;
                    }
                    Write(ar, pElementNext, nElementWrite * 4);
                    lCountLong = lCountLong - nElementWrite;
                    pElementNext = pElementNext + nElementWrite * 4;
                }
            }
            else
            {
                lCountRemaining = (uint)nCount;
                pElementNext = (byte*)pElements;
                while (lCountRemaining > 0)
                {
                    if (lCountRemaining > 536870911)
                    {
                        nElementRead = 536870911;
                    }
                    else
                    {
                        nElementRead = lCountRemaining;
                    }
                    // A read that returns fewer bytes than requested raises
                    // AfxThrowArchiveException(3, 0); the pointer and remaining count only advance
                    // after a full chunk.
                    if (Read(ar, pElementNext, nElementRead * 4) != nElementRead * 4)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    lCountRemaining = lCountRemaining - nElementRead;
                    pElementNext = pElementNext + nElementRead * 4;
                }
            }
        }
        /// <summary>
        /// Same chunked scheme for 96-byte CTreeCtrlX.Color_Font records. The cap of 22,369,621
        /// records keeps 22,369,621 × 96 = 2,147,483,616 bytes inside a uint. The pointer steps
        /// through a byte cast because each chunk size is computed in bytes.
        /// </summary>
        internal unsafe static void SerializeElements(CArchive* ar, CTreeCtrlX.Color_Font* pElements, int nCount)
        {
            uint lCountLong, lCountRemaining;
            uint nElementWrite, nElementRead;
            CTreeCtrlX.Color_Font* pElementNext;
            CTreeCtrlX.Color_Font* pElementTemp;

            if (nCount != 0 && pElements == null)
            {
                AfxThrowInvalidArgException();
            }

            if ((*(int*)((int)ar + 24) & 1) == 0)
            {
                lCountLong = (uint)nCount;
                pElementNext = pElements;
                while (lCountLong > 0)
                {
                    if (lCountLong > 22369621)
                    {
                        nElementWrite = 22369621;
                    }
                    else
                    {
                        nElementWrite = lCountLong;
                    }
                    uint nBytes = nElementWrite * 96;
                    Write(ar, pElementNext, nBytes);
                    lCountLong = lCountLong - nElementWrite;
                    pElementNext = (CTreeCtrlX.Color_Font*)((byte*)pElementNext + nBytes);
                }
            }
            else
            {
                lCountRemaining = (uint)nCount;
                pElementTemp = pElements;
                while (lCountRemaining > 0)
                {
                    if (lCountRemaining > 22369621)
                    {
                        nElementRead = 22369621;
                    }
                    else
                    {
                        nElementRead = lCountRemaining;
                    }
                    uint nBytes = nElementRead * 96;
                    // Any shortfall between requested and returned bytes stops the read through
                    // AfxThrowArchiveException(3, 0).
                    if (Read(ar, pElementTemp, nBytes) != nBytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    lCountRemaining = lCountRemaining - nElementRead;
                    pElementTemp = (CTreeCtrlX.Color_Font*)((byte*)pElementTemp + nBytes);
                }
            }
        }
        /// <summary>
        /// Handles one trimmed line of a TRN stream. A line starting with '*' yields 20, and a line
        /// starting with a double quote only updates *pk from the text after its last comma. Any
        /// other line is split at its last comma into x before and y after, then added as a point
        /// at the current *pk. The caller's *pk therefore carries the station from a quoted line to
        /// the point lines after it.
        /// </summary>
        internal static unsafe int ParseTrnLine(CTRN* trn, sbyte* linea, double* pk)
        {
            double x;
            double y;
            sbyte* comma;
            int retval;

            TrimLine((CLeerLineaFichero*)trn, linea);
            sbyte first = *linea;
            if (first == '*')
            {
                return 20;
            }

            // 34 is the double-quote character. Both branches return 0x1394, so a quoted line
            // without a comma leaves *pk unchanged and is not reported as an error.
            if (first == 34)
            {
                comma = strrchr(linea, 44);
                if (comma == null)
                {
                    return 0x1394;
                }
                *pk = atof(comma + 1);
                return 0x1394;
            }

            // strrchr finds the last comma, so for "1,5,7" x comes from atof("1,5"), which is 1,
            // and y is 7.
            comma = strrchr(linea, 44);
            if (comma == null)
            {
                return 0x1394;
            }
            *comma = 0;
            y = atof(comma + 1);
            x = atof(linea);
            // While *pk still equals 1E+09, the coordinates are parsed but no point is stored, and
            // the line counts as handled.
            if (*pk == 1E+09)
            {
                return 0x1394;
            }

            // The int at offset 0xEC of trn is passed to AddTrnPoint unchanged; only a 0x1394
            // result counts as success, and any other result becomes -5001.
            if (AddTrnPoint(trn, *pk, x, y, *(int*)((int)trn + 0xEC)) == 0x1394)
            {
                retval = 0x1394;
            }
            else
            {
                retval = -5001;
            }
            return retval;
        }
        /// <summary>
        /// Reads a block made of a header line "pk,count" followed by count point lines "x,y", each
        /// added at that pk. The header is split at its first comma with strchr, the point lines at
        /// their last comma. The int at offset 4 of trn is the stream that both feof here and
        /// ReadLine use, so one file position advances through the whole block.
        /// </summary>
        internal static unsafe int ParseTrnSection(CTRN* trn, sbyte* linea)
        {
            int read;
            int nPuntos;
            double pk;
            double x;
            double y;
            int* stream;

            TrimLine((CLeerLineaFichero*)trn, linea);
            sbyte* comma = strchr(linea, 44);
            // A header without a comma returns 0x1394 without reading any of the lines after it.
            if (comma == null)
            {
                return 0x1394;
            }
            *comma = 0;
            pk = atof(linea);
            nPuntos = atoi(comma + 1);
            read = 0;
            // A count of zero or less adds no points; atoi gives 0 for non-numeric text.
            if (0 < nPuntos)
            {
                stream = (int*)((int)trn + 4);
                do
                {
                    // Reaching end of file before count lines still returns 0x1394, so a short
                    // block is accepted with whatever points were read.
                    if (feof(*stream) != 0)
                    {
                        break;
                    }
                    *linea = 0;
                    // The buffer is cleared before each read, and a ReadLine failure on a stream
                    // error aborts with -5001.
                    if (!ReadLine((CLeerLineaFichero*)trn, linea))
                    {
                        return -5001;
                    }
                    comma = strrchr(linea, 44);
                    // A point line with no comma ends the block early with 0x1394, leaving the
                    // remaining lines in the stream for the caller.
                    if (comma == null)
                    {
                        return 0x1394;
                    }
                    *comma = 0;
                    y = atof(comma + 1);
                    x = atof(linea);
                    if (AddTrnPoint(trn, pk, x, y, *(int*)((int)trn + 0xEC)) != 0x1394)
                    {
                        return -5001;
                    }
                    read = read + 1;
                }
                while (read < nPuntos);
            }
            return 0x1394;
        }
        /// <summary>
        /// Reads characters from the stream at offset 4 of lector into linea, up to and including a
        /// line feed. Every character is stored except LF (10), form feed (12), CR (13) and NUL.
        /// The caller's buffer must hold the longest line plus its terminator, since copying
        /// continues until a line feed or end of file. On success linea is NUL-terminated and true
        /// is returned, even for an empty line at end of file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool ReadLine(CLeerLineaFichero* lector, sbyte* linea)
        {
            sbyte c;
            sbyte* p;

            c = 0;
            p = linea;
            while (true)
            {
                // c is 0 on entry, so the first pass always reads; a character that casts to -1 is
                // stored and then ends the loop on the next pass.
                if (c == -1)
                {
                    break;
                }
                c = (sbyte)fgetc(*(int*)((int)lector + 4));
                // feof is tested right after fgetc, so the value returned at end of file is never
                // stored.
                if (feof(*(int*)((int)lector + 4)) != 0)
                {
                    break;
                }

                switch (c)
                {
                    case 10:
                    case 12:
                    case 13:
                    case 0:
                        break;
                    default:
                        *p = c;
                        p = p + 1;
                        break;
                }

                // A stream error returns false at once, before linea gets its terminator, so
                // callers must not use the buffer after a false result.
                if (ferror(*(int*)((int)lector + 4)) != 0)
                {
                    return false;
                }
                if (c == 10)
                {
                    break;
                }
            }

            *p = 0;

            return true;
        }
        /// <summary>
        /// Frees every _EDITOR node by following the next link at offset 108, then zeroes the
        /// caller's head and returns 0x1394. An empty list only clears the head; the coordenadas
        /// argument is not read.
        /// </summary>
        internal unsafe static short FreeEditorList(CCoordenadas* coordenadas, _EDITOR** lista)
        {
            _EDITOR* node;
            _EDITOR* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    // next must be read before free, because the node's memory cannot be read once
                    // released; the other Free helpers here use the same order.
                    next = (_EDITOR*)(*(int*)((int)node + 108));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return 0x1394;
        }
        /// <summary>
        /// Same walk for Planta nodes, whose next link is at offset 104. The head is zeroed even
        /// when the list was already empty.
        /// </summary>
        internal unsafe static int FreePlantaList(libreria* libreria, Planta** lista)
        {
            Planta* node;
            Planta* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    next = (Planta*)(*(int*)((int)node + 104));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return 0x1394;
        }
        /// <summary>
        /// Frees two independent lists in turn: _RADIAR with next at offset 92, then _CALCULO with
        /// next at offset 64, zeroing each head after its walk. An empty first list does not stop
        /// the second from being freed.
        /// </summary>
        internal unsafe static short FreeObservacionesLists(CObservaciones* observaciones, _RADIAR** radiaciones, _CALCULO** calculos)
        {
            _RADIAR* radiacion;
            _RADIAR* nextRadiacion;
            _CALCULO* calculo;
            _CALCULO* nextCalculo;

            radiacion = *radiaciones;
            if (radiacion != null)
            {
                while (true)
                {
                    nextRadiacion = (_RADIAR*)(*(int*)((int)radiacion + 92));
                    free(radiacion);
                    if (nextRadiacion == null)
                    {
                        break;
                    }
                    radiacion = nextRadiacion;
                }
            }
            *(int*)radiaciones = 0;
            calculo = *calculos;
            if (calculo != null)
            {
                while (true)
                {
                    nextCalculo = (_CALCULO*)(*(int*)((int)calculo + 64));
                    free(calculo);
                    if (nextCalculo == null)
                    {
                        break;
                    }
                    calculo = nextCalculo;
                }
            }
            *(int*)calculos = 0;
            return 0x1394;
        }
        /// <summary>
        /// Counts _PERFILES nodes from perfil along the next link at offset 60. Null gives 0, and
        /// counting starts at whatever node is passed, not necessarily the first.
        /// </summary>
        internal unsafe static int CountPerfilesList(CLongitudinal* longitudinal, _PERFILES* perfil)
        {
            int n = 0;
            if (perfil != null)
            {
                do
                {
                    perfil = (_PERFILES*)(*(int*)((int)perfil + 60));
                    n = n + 1;
                }
                while (perfil != null);
            }
            return n;
        }
        /// <summary>
        /// Frees a _PERFILES list along the same next link at offset 60 that the profile routines
        /// below use, then zeroes the caller's head.
        /// </summary>
        internal unsafe static short FreePerfilesList(CLongitudinal* longitudinal, _PERFILES** lista)
        {
            _PERFILES* node;
            _PERFILES* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    next = (_PERFILES*)(*(int*)((int)node + 60));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return 0x1394;
        }
        /// <summary>
        /// Gives the elevation at pk on the parabolic vertical curve centred on vertex perfil. The
        /// slopes (rise over run) in and out are taken from the previous and next vertices, linked
        /// at 0x40 and 60. Half the curve length at offset 32 locates the curve start, and the
        /// radius at offset 40 takes the sign of the grade change. Both neighbours are dereferenced
        /// directly, so perfil must have a previous and a next vertex.
        /// </summary>
        internal unsafe static double ComputeVerticalCurveElevation(CLongitudinal* longitudinal, _PERFILES* perfil, double pk)
        {
            _PERFILES* previous;
            _PERFILES* next;
            double gradeIn;
            double distance;
            double radius;
            double halfLength;
            double gradeOut;

            previous = *(_PERFILES**)((int)perfil + 0x40);
            next = *(_PERFILES**)((int)perfil + 60);
            gradeIn = (*(double*)((int)perfil + 16) - *(double*)((int)previous + 16)) / (*(double*)((int)perfil + 8) - *(double*)((int)previous + 8));
            radius = System.Math.Abs(*(double*)((int)perfil + 40));
            gradeOut = (*(double*)((int)next + 16) - *(double*)((int)perfil + 16)) / (*(double*)((int)next + 8) - *(double*)((int)perfil + 8));
            // A falling grade change gives a negative radius, so the parabola bends down. Example:
            // vertex at pk 1000, z 100, length 60, slopes 0.02 in and -0.01 out; radius 2000
            // becomes -2000.
            if (gradeOut < gradeIn)
            {
                radius = radius * -1;
            }
            halfLength = *(double*)((int)perfil + 32) * 0.5;
            // Distance is measured from the curve start, the vertex pk minus half the length.
            // Continuing the example at pk 1000: distance 30, elevation 100 - 0.6 + 0.6 +
            // 900/(-4000) = 99.775.
            distance = pk - (*(double*)((int)perfil + 8) - halfLength);
            return *(double*)((int)perfil + 16) - halfLength * gradeIn + distance * gradeIn + distance * distance / (radius * 2);
        }
        /// <summary>
        /// Finds the elevation at pk within stretch tramo, whose vertex count and head pointer sit
        /// in 8-byte slots of longitudinal at 0x30 and 52. It walks to the first vertex whose pk is
        /// not more than 0.0009 below the requested pk. It then returns that vertex's own value,
        /// interpolates along the straight grade from the previous vertex, or, unless sinAjuste is
        /// set, hands off to ComputeVerticalCurveElevation when pk falls inside a neighbouring
        /// curve. A result of -1 means pk lies past the last vertex or before the first.
        /// </summary>
        internal unsafe static double ComputeElevationAtPk(CLongitudinal* longitudinal, sbyte tramo, double pk, sbyte sinAjuste)
        {
            _PERFILES* perfil;
            _PERFILES* previous;
            double perfilPk;
            double distance;
            double gradeElevation;
            double safePkDiff;
            double pkDiff;
            double zDiff;
            double elevation;

            if (*(int*)((int)longitudinal + tramo * 8 + 0x30) < 2) // si hay menos de dos perfiles
            {
                return 0;
            }

            // puntero donde comenzar a mirar los pks
            perfil = (_PERFILES*)(*(int*)((int)longitudinal + tramo * 8 + 52));
            while (perfil != null)
            {
                if (!(*(double*)((int)perfil + 8) + 0.0009 < pk))
                {
                    break;
                }
                perfil = (_PERFILES*)(*(int*)((int)perfil + 0x3C));
            }
            // No vertex at or past pk means the request lies beyond the end of the stretch.
            if (perfil == null)
            {
                return -1;
            }

            perfilPk = *(double*)((int)perfil + 8);
            // A match within 0.0009 of a vertex returns its elevation at offset 0x10, less the
            // value at offset 0x30 unless sinAjuste is set.
            if (perfilPk - 0.0009 < pk && perfilPk + 0.0009 > pk)
            {
                if (sinAjuste != 0)
                {
                    elevation = *(double*)((int)perfil + 0x10);
                }
                else
                {
                    elevation = *(double*)((int)perfil + 0x10) - *(double*)((int)perfil + 0x30);
                }
                return elevation;
            }

            // With no previous vertex, pk lies before the first one; a slightly wider 0.001
            // tolerance still accepts it as that vertex, and anything farther gives -1.
            previous = *(_PERFILES**)((int)perfil + 0x40);
            if (previous == null)
            {
                if (perfilPk - 0.001 < pk && perfilPk + 0.001 > pk)
                {
                    return *(double*)((int)perfil + 0x10);
                }
                else
                {
                    return -1;
                }
            }

            // This call writes to the stored data: the last vertex's curve length at 0x20 is
            // zeroed whenever it is used for interpolation.
            if (*(int*)((int)perfil + 0x3C) == 0)
            {
                *(double*)((int)perfil + 0x20) = 0;
            }

            pkDiff = perfilPk - *(double*)((int)previous + 8);
            zDiff = *(double*)((int)perfil + 0x10) - *(double*)((int)previous + 16);
            // Coincident vertices would divide by zero, so a zero pk span is replaced by 1E-05.
            safePkDiff = pkDiff == 0 ? 1E-05 : pkDiff;

            // Interpolation runs backward from perfil. Example: previous at pk 900 z 98, perfil at
            // pk 1000 z 100, pk 950: distance 50, elevation 100 - 50 × 2 / 100 = 99.
            distance = perfilPk - pk;
            gradeElevation = *(double*)((int)perfil + 0x10) - distance * zDiff / safePkDiff;

            if (sinAjuste != 0)
            {
                return gradeElevation;
            }
            if (*(double*)((int)previous + 32) != 0 || *(double*)((int)perfil + 0x20) != 0)
            {
                // A curve is only used when neither the previous vertex's byte at 57 nor this
                // vertex's byte at 56 is set; CheckCurveOverlaps sets these when curves run past a
                // vertex or into each other.
                if (*(sbyte*)((int)previous + 57) == 0 && *(sbyte*)((int)perfil + 56) == 0)
                {
                    // The previous vertex's curve is used when pk lies inside its second half;
                    // otherwise this vertex's curve applies when pk is within half its length
                    // before it. Example: vertices at 900 and 1000, pk 980, perfil length 60:
                    // distance 20 < 30, so the curve at 1000 is evaluated.
                    if (*(double*)((int)previous + 32) != 0 && *(double*)((int)previous + 32) * 0.5 > pk - *(double*)((int)previous + 8))
                    {
                        return ComputeVerticalCurveElevation(longitudinal, previous, pk);
                    }
                    if (*(double*)((int)perfil + 32) != 0 && *(double*)((int)perfil + 32) * 0.5 > distance)
                    {
                        return ComputeVerticalCurveElevation(longitudinal, perfil, pk);
                    }
                }
            }
            return gradeElevation;
        }
        /// <summary>
        /// Recomputes the two status bytes of a vertex: 0x38 for the side toward the previous
        /// vertex and 0x39 for the side toward the next. Both start at 0; 3 marks a negative curve
        /// length, 2 a half-length longer than the distance to the neighbouring vertex, and 1 a
        /// curve that reaches into the neighbour's curve. Returns false only for a null vertex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool CheckCurveOverlaps(CLongitudinal* longitudinal, _PERFILES* perfil)
        {
            _PERFILES* previous;
            _PERFILES* next;
            double distanceBefore = 0, distanceAfter = 0;
            double previousHalfLength, nextHalfLength;

            if (perfil == null) { return false; }

            *(sbyte*)((int)perfil + 0x39) = 0;
            *(sbyte*)((int)perfil + 0x38) = 0;

            // A vertex with zero radius has no curve and keeps both bytes cleared.
            if (*(double*)((int)perfil + 0x28) == 0)
            {
                return true;
            }

            if (*(double*)((int)perfil + 0x20) < 0)
            {
                *(sbyte*)((int)perfil + 0x39) = 3;
                *(sbyte*)((int)perfil + 0x38) = 3;
                return true;
            }

            previous = *(_PERFILES**)((int)perfil + 0x40);
            if (previous != null)
            {
                distanceBefore = *(double*)((int)perfil + 8) - *(double*)((int)previous + 8);
                if (*(double*)((int)perfil + 32) * 0.5 > distanceBefore)
                {
                    *(sbyte*)((int)perfil + 0x38) = 2;
                }
            }
            next = *(_PERFILES**)((int)perfil + 0x3C);
            if (next != null)
            {
                distanceAfter = *(double*)((int)next + 8) - *(double*)((int)perfil + 8);
                if (*(double*)((int)perfil + 32) * 0.5 > distanceAfter)
                {
                    *(sbyte*)((int)perfil + 0x39) = 2;
                    // When both sides already run past their neighbours, the overlap tests below
                    // are skipped.
                    if (*(sbyte*)((int)perfil + 0x38) == 2) { return true; }
                }
            }

            // Overlap with the previous curve is tested only if this side is not yet marked.
            // Example: vertices 100 apart, previous half-length 70, this half-length 40: 70 < 100
            // but 40 + 70 = 110 > 100, so the byte becomes 1.
            if (*(sbyte*)((int)perfil + 0x38) == 0 && previous != null && *(double*)((int)previous + 40) != 0)
            {
                previousHalfLength = *(double*)((int)previous + 32) * 0.5;
                if (previousHalfLength < distanceBefore && *(double*)((int)perfil + 32) * 0.5 + previousHalfLength > distanceBefore)
                {
                    *(sbyte*)((int)perfil + 0x38) = 1;
                }
            }

            // Mirror test toward the next vertex, using its half-length and distanceAfter.
            if (*(sbyte*)((int)perfil + 0x39) == 0 && next != null && *(double*)((int)next + 40) != 0)
            {
                nextHalfLength = *(double*)((int)next + 32) * 0.5;
                if (nextHalfLength < distanceAfter && *(double*)((int)perfil + 32) * 0.5 + nextHalfLength > distanceAfter)
                {
                    *(sbyte*)((int)perfil + 0x39) = 1;
                }
            }
            return true;
        }
        /// <summary>
        /// Brings a vertex's grade and elevation back in step after an edit and refreshes the
        /// overlap bytes of the vertex and both neighbours. modo 0 or 1 recomputes the grade at
        /// offset 0x18, in percent, from the elevations. modo 2 keeps the grade and recomputes the
        /// elevation, and other values only refresh the bytes. Returns false only for a null
        /// vertex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool RecomputeVertexGrade(CLongitudinal* longitudinal, _PERFILES* perfil, int modo)
        {
            _PERFILES* previous;
            _PERFILES* next;
            double distance;

            if (perfil == null) { return false; }

            previous = *(_PERFILES**)((int)perfil + 0x40);
            next = *(_PERFILES**)((int)perfil + 0x3C);

            if (modo >= 0)
            {
                if (modo <= 1)
                {
                    if (previous != null)
                    {
                        distance = *(double*)((int)perfil + 8) - *(double*)((int)previous + 8);
                        // Example: previous at pk 900 z 98, this vertex at pk 1000 z 100 gives
                        // grade 2; a zero distance is replaced by 0.0001.
                        double safeDistance = distance == 0 ? 0.0001 : distance;
                        *(double*)((int)perfil + 0x18) = (*(double*)((int)perfil + 0x10) - *(double*)((int)previous + 0x10)) / safeDistance * 100;
                    }
                }
                else
                {
                    if (modo == 2)
                    {
                        // The first vertex has no incoming grade, so its grade is set to 0 and its
                        // elevation is left alone. With a previous vertex at pk 900 z 98 and grade
                        // 2 over 100 m, the new z is 100.
                        if (previous == null)
                        {
                            *(double*)((int)perfil + 0x18) = 0;
                        }
                        else
                        {
                            *(double*)((int)perfil + 0x10) = (*(double*)((int)perfil + 8) - *(double*)((int)previous + 8)) * (*(double*)((int)perfil + 0x18) / 100) + *(double*)((int)previous + 0x10);
                        }
                    }
                }
            }

            // CheckCurveOverlaps returns false on a null neighbour, so the ends of the list need
            // no extra tests.
            CheckCurveOverlaps(longitudinal, previous);
            CheckCurveOverlaps(longitudinal, perfil);
            CheckCurveOverlaps(longitudinal, next);

            return true;
        }
        /// <summary>
        /// Keeps three curve values of a vertex consistent: length at 0x20, radius at 0x28 and the
        /// value at 0x30. gradeChange is the incoming slope minus the outgoing slope. modo 3
        /// derives radius and offset from the length, modo 4 derives length and offset from the
        /// radius, and modo 5 derives radius and length from the offset. The relations are length =
        /// radius × gradeChange and offset = radius × gradeChange² / 8.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool RecomputeVertexCurve(CLongitudinal* longitudinal, _PERFILES* perfil, int modo)
        {
            _PERFILES* previous;
            _PERFILES* next;
            double safeDistanceBefore;
            double gradeChange;
            double distanceBefore, distanceAfter;
            double riseBefore, safeDistanceAfter, riseAfter;

            if (perfil == null) { return false; }
            previous = *(_PERFILES**)((int)perfil + 0x40);
            // The first vertex carries no curve, so its three values are zeroed.
            if (previous == null)
            {
                *(double*)((int)perfil + 0x30) = 0;
                *(double*)((int)perfil + 0x20) = 0;
                *(double*)((int)perfil + 0x28) = 0;
                return true;
            }
            next = *(_PERFILES**)((int)perfil + 0x3C);
            // The last vertex returns here, before any overlap bytes are refreshed.
            if (next == null) { return true; }

            distanceBefore = *(double*)((int)perfil + 8) - *(double*)((int)previous + 8);
            distanceAfter = *(double*)((int)next + 8) - *(double*)((int)perfil + 8);
            riseBefore = *(double*)((int)perfil + 16) - *(double*)((int)previous + 16);
            riseAfter = *(double*)((int)next + 16) - *(double*)((int)perfil + 16);
            // Spans of zero or less use 0.0001 to avoid dividing by zero when vertices share a pk
            // or are out of order.
            safeDistanceBefore = distanceBefore <= 0 ? 0.0001 : distanceBefore;
            safeDistanceAfter = distanceAfter <= 0 ? 0.0001 : distanceAfter;
            gradeChange = riseBefore / safeDistanceBefore - riseAfter / safeDistanceAfter;

            switch (modo)
            {
                case 3:
                    double radiusFromLength = *(double*)((int)perfil + 0x20) / (gradeChange == 0 ? 0.0001 : gradeChange);
                    *(double*)((int)perfil + 0x28) = radiusFromLength;
                    *(double*)((int)perfil + 0x30) = radiusFromLength * gradeChange * gradeChange * 0.125;
                    break;
                // Example: slopes 0.02 in and -0.01 out give gradeChange 0.03; radius 2000 yields
                // length 60 and offset 2000 × 0.0009 / 8 = 0.225, the same drop
                // ComputeVerticalCurveElevation finds at the vertex.
                case 4:
                    *(double*)((int)perfil + 0x20) = *(double*)((int)perfil + 0x28) * gradeChange;
                    *(double*)((int)perfil + 0x30) = *(double*)((int)perfil + 0x28) * gradeChange * gradeChange * 0.125;
                    break;
                case 5:
                    // Here the zero guard replaces the squared change rather than the change
                    // itself.
                    double gradeChangeSquared = gradeChange == 0 ? 0.0001 : gradeChange * gradeChange;
                    double radiusFromOffset = *((double*)((int)perfil + 0x30)) * 8 / gradeChangeSquared;
                    *(double*)((int)perfil + 0x28) = radiusFromOffset;
                    *((double*)((int)perfil + 0x20)) = radiusFromOffset * gradeChange;
                    break;
            }
            CheckCurveOverlaps(longitudinal, previous);
            CheckCurveOverlaps(longitudinal, perfil);
            CheckCurveOverlaps(longitudinal, next);
            return true;
        }
        // Liberar memoria de perfiles transversales

        internal unsafe static short FreeTransVList(CLibTrans* libTrans, _TRANSV** lista)
        {
            // Frees each _TRANSV node, whose next link is at offset 12. Each node's own _PERFILL
            // list, headed at offset 8, is freed first through FreePerfilList, using the CPerfill
            // at offset 16 of libTrans. Both the inner list and the next link are taken before
            // free releases the node, and the caller's head is zeroed even for an empty list.
            _TRANSV* node;
            _TRANSV* next;
            CPerfill* perfill;

            node = *lista;
            if (node != null)
            {
                perfill = (CPerfill*)((int)libTrans + 16);
                while (true)
                {
                    next = (_TRANSV*)(*(int*)((int)node + 12));
                    FreePerfilList(perfill, (_PERFILL**)((int)node + 8));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return 0x1394;
        }

        /// <summary>
        /// Gives the X coordinate at arc length arco along a clothoid, from the first six terms of
        /// the series arco - arco⁵/(10q²) + … with q = 2·radio·longitud, so 10q² equals 40·R²·L². A
        /// zero q becomes 0.001 to keep the divisions finite, and arco 0 returns 0.
        /// </summary>
        internal unsafe static double ClotoideSeriesX(CClotoide* clotoide, double arco, double radio, double longitud)
        {
            if (arco == 0)
            {
                return 0;
            }

            double d = radio * 2 * longitud;
            double q;
            if (d == 0)
            {
                q = 0.001;
            }
            else
            {
                q = d;
            }
            return arco - System.Math.Pow(arco, 5) / (System.Math.Pow(q, 2) * 10) + System.Math.Pow(arco, 9) / (System.Math.Pow(q, 4) * 216) - System.Math.Pow(arco, 13) / (System.Math.Pow(q, 6) * 9360) + System.Math.Pow(arco, 17) / (System.Math.Pow(q, 8) * 685440) - System.Math.Pow(arco, 21) / (System.Math.Pow(q, 10) * 76204800);
        }
        /// <summary>
        /// Gives the Y coordinate from the matching six-term series starting at arco³/(3q), that is
        /// arco³/(6·R·L), with the same q and guards as ClotoideSeriesX.
        /// </summary>
        internal unsafe static double ClotoideSeriesY(CClotoide* clotoide, double arco, double radio, double longitud)
        {
            if (arco == 0)
            {
                return 0;
            }
            double d = radio * 2 * longitud;
            double q;
            if (d == 0)
            {
                q = 0.001;
            }
            else
            {
                q = d;
            }
            return System.Math.Pow(arco, 3) / (q * 3) - System.Math.Pow(arco, 7) / (System.Math.Pow(q, 3) * 42) + System.Math.Pow(arco, 11) / (System.Math.Pow(q, 5) * 1320) - System.Math.Pow(arco, 15) / (System.Math.Pow(q, 7) * 75600) + System.Math.Pow(arco, 19) / (System.Math.Pow(q, 9) * 6894720) - System.Math.Pow(arco, 23) / (System.Math.Pow(q, 11) * 918086400);
        }
        /// <summary>
        /// Computes the end point and setting-out values of a clothoid of length longitud leading
        /// into a circle of radius radio, both taken as absolute values. The series are evaluated
        /// at the full length. The parameter A = √(L·R) gives the tangent angle τ = L²/(2A²) =
        /// L/(2R) radians, from which the centre abscissa, the shift of the circle and the short
        /// and long tangents follow. τ is finally converted to gons at 200/π per radian, and true
        /// is always returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool ClotoideSolveCoordinates(CClotoide* clotoide, double longitud, double radio, double* x, double* y, double* tau, double* xCentro, double* retranqueo, double* tangenteCorta, double* tangenteLarga)
        {
            double parametro;
            double angulo;
            double producto;
            radio = System.Math.Abs(radio);
            longitud = System.Math.Abs(longitud);
            producto = longitud * radio;
            if (producto == 0)
            {
                parametro = 0.0001;
            }
            else
            {
                parametro = System.Math.Sqrt(producto);
            }
            *x = ClotoideSeriesX(clotoide, longitud, radio, longitud);
            *y = ClotoideSeriesY(clotoide, longitud, radio, longitud);
            // Example: L 100 and R 200 give A² 20000 and τ 0.25 radians, about 15.915 gons.
            angulo = longitud * 0.5 / parametro * longitud / parametro;
            *tau = angulo;
            // A zero angle would make the sine and tangent divisions infinite, so τ becomes 1E-06.
            // With L 0 both series give 0, and both tangents come out 0.
            if (angulo == 0)
            {
                *tau = 0.000001;
            }
            *xCentro = *x - System.Math.Sin(*tau) * radio;
            *retranqueo = (System.Math.Cos(*tau) - 1) * radio + *y;
            *tangenteCorta = *y / System.Math.Sin(*tau);
            *tangenteLarga = *x - *y / System.Math.Tan(*tau);
            *tau = 200 / (System.Math.Acos(0) * 2) * *tau;
            return true;
        }
        // Función de inicialización de la estructura RPKS

        internal unsafe static _RPKS* InitRpks(_RPKS* rpks)
        {
            *(double*)rpks = 0;
            *(sbyte*)((int)rpks + 8) = 0;
            *(sbyte*)((int)rpks + 9) = 3;
            *(double*)((int)rpks + 16) = 0;
            *(double*)((int)rpks + 24) = 0;
            *(int*)((int)rpks + 32) = 0;
            *(int*)((int)rpks + 36) = 0;
            // Resets a 40-byte _RPKS node and returns the same pointer so AddRpksNode can chain it
            // straight after allocation. The pk at 0 is zeroed, the flag bytes at 8 and 9 become 0
            // and 3, the doubles at 16 and 24 are zeroed, and the previous and next links at 32
            // and 36 are cleared.
            return rpks;
        }
        /// <summary>
        /// Gives the bearing from p1 to p2 in gons, 400 to a full turn, measured clockwise from the
        /// +Y axis. atan of Δx/Δy lies between -100 and 100, and the sign tests shift it into the
        /// right quadrant. From p1 (0,0): p2 (1,1) gives 50, (1,-1) gives -50 + 200 = 150, (-1,-1)
        /// gives 250, and (-1,1) gives -50 + 400 = 350.
        /// </summary>
        internal unsafe static double ComputeBearing(CGeometria* geometria, double* p1, double* p2)
        {
            // Vectores tienen la X como 0 y la Y como 1
            double acimut;
            if (p2[1] != p1[1])
            {
                acimut = System.Math.Atan((p2[0] - p1[0]) / (p2[1] - p1[1])) * 200 / (System.Math.Acos(0) * 2);
                if (p1[0] > p2[0])
                {
                    if (p1[1] > p2[1])
                    {
                        acimut = acimut + 200;
                    }
                    else
                    {
                        acimut = acimut + 400;
                    }
                }
                else
                {
                    if (p1[1] > p2[1])
                    {
                        acimut = acimut + 200;
                    }
                }
            }
            else
            {
                // Equal Y would divide by zero, so the result is fixed at 100 toward +X or 300
                // toward -X; identical points return 100.
                if (p1[0] > p2[0])
                {
                    acimut = 300;
                }
                else
                {
                    acimut = 100;
                }
            }
            return acimut;
        }

        /// <summary>
        /// Places destino at |distancia| from origen along bearing acimut in gons, with sine on X
        /// and cosine on Y to match ComputeBearing. A negative distance does not reverse the
        /// direction.
        /// </summary>
        internal unsafe static void ComputePolarPoint(CGeometria* geometria, double* destino, double* origen, double distancia, double acimut)
        {
            double radianes;
            double distanciaAbs;
            radianes = System.Math.Acos(0) * 2 * acimut / 200;
            distanciaAbs = System.Math.Abs(distancia);
            destino[0] = System.Math.Sin(radianes) * distanciaAbs + origen[0];
            destino[1] = System.Math.Cos(radianes) * distanciaAbs + origen[1];
        }
        /// <summary>
        /// Frees _RPKS nodes from the given head along the next link at 36, then zeroes the head
        /// and returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool FreeRpksList(CGeometria* geometria, _RPKS** lista)
        {
            _RPKS* node;
            _RPKS* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    next = (_RPKS*)(*(int*)((int)node + 36));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return true;
        }
        /// <summary>
        /// Allocates and fills a _RPKS node and links it into the doubly linked list headed by
        /// *ini, with the previous link at 32 and next at 36. In an empty list the node becomes the
        /// head, and a null indice makes the tail the anchor. The node is appended after the anchor
        /// only when the anchor is the tail and insertar is false; otherwise it goes before the
        /// anchor, becoming the new head if the anchor was first. Returns the node, or null when
        /// allocation fails.
        /// </summary>
        internal unsafe static _RPKS* AddRpksNode(CGeometria* geometria, _RPKS** ini, _RPKS* indice, [MarshalAs(UnmanagedType.U1)] bool insertar, double pk, [MarshalAs(UnmanagedType.U1)] bool marcado, sbyte codigo, double izquierda, double derecha)
        {
            _RPKS* nuevo;
            uint sig_indice;
            uint temp;
            _RPKS* memory = (_RPKS*)@new(40);
            bool constructed = false;

            // If InitRpks throws, constructed stays false and the finally block releases the
            // memory while the exception propagates; on success the memory belongs to the list.
            try
            {
                if (memory != null)
                {
                    nuevo = InitRpks(memory);
                }
                else
                {
                    nuevo = null;
                }
                constructed = true;
            }
            finally
            {
                if (constructed == false)
                {
                    delete(memory);
                }
            }

            if (nuevo == null)
            {
                return null;
            }

            *(double*)nuevo = pk;
            *(bool*)((int)nuevo + 8) = marcado;
            *(sbyte*)((int)nuevo + 9) = codigo;
            *(double*)((int)nuevo + 16) = izquierda;
            *(double*)((int)nuevo + 24) = derecha;
            *(int*)((int)nuevo + 36) = 0;
            *(int*)((int)nuevo + 32) = 0;

            sig_indice = (uint)(*(int*)ini);
            if (sig_indice == 0)
            {
                *(int*)ini = (int)nuevo;
                return nuevo;
            }
            if (indice == null)
            {
                indice = (_RPKS*)sig_indice;
                temp = (uint)(*(int*)((int)indice + 36));
                if (temp != 0)
                {
                    do
                    {
                        indice = (_RPKS*)temp;
                        temp = (uint)(*(int*)((int)indice + 36));
                    }
                    while (temp != 0);
                }
            }
            // Example with list A⇄B: indice null and insertar false give A⇄B⇄N; indice null and
            // insertar true give A⇄N⇄B; indice A gives N⇄A⇄B with *ini moved to N.
            if (*(int*)((int)indice + 36) == 0 && !insertar)
            {
                *(int*)((int)indice + 36) = (int)nuevo;
                *(int*)((int)nuevo + 32) = (int)indice;
                return nuevo;
            }
            sig_indice = (uint)(*(int*)((int)indice + 32));
            if (sig_indice == 0)
            {
                *(int*)ini = (int)nuevo;
                *(int*)((int)nuevo + 36) = (int)indice;
                *(int*)((int)indice + 32) = (int)nuevo;
                return nuevo;
            }
            _RPKS* anterior = (_RPKS*)sig_indice;
            *(int*)((int)anterior + 36) = (int)nuevo;
            *(int*)((int)nuevo + 32) = (int)anterior;
            *(int*)((int)nuevo + 36) = (int)indice;
            *(int*)((int)indice + 32) = (int)nuevo;
            return nuevo;
        }
        /// <summary>
        /// Counts nodes from rpks forward along the next link at 36; null gives 0.
        /// </summary>
        internal unsafe static int CountRpksList(CGeometria* geometria, _RPKS* rpks)
        {
            int n = 0;

            if (rpks != null)
            {
                do
                {
                    rpks = (_RPKS*)(*(int*)((int)rpks + 36));
                    n = n + 1;
                }
                while (rpks != null);
            }

            return n;
        }
        /// <summary>
        /// Offsets a point sideways from origen across bearing acimut, wrapping the angle into
        /// 0..400. A positive distancia turns 100 gons clockwise; a negative one turns 100 back and
        /// uses the absolute value. Zero distance returns -5001 and leaves destino unchanged.
        /// Example: acimut 50 and distancia -5 give angle 350 at distance 5.
        /// </summary>
        internal unsafe static short ComputePerpendicularPoint(CGeometria* geometria, double distancia, double* origen, double acimut, double* destino)
        {

            double angulo;

            if (distancia == 0)
            {
                return -5001;
            }
            if (distancia < 0)
            {
                angulo = acimut - 100;
                if (angulo < 0)
                {
                    angulo = angulo + 400;
                }
                distancia = distancia * -1;
            }
            else
            {
                angulo = acimut + 100;
                if (angulo >= 400)
                {
                    angulo = angulo - 400;
                }
            }
            ComputePolarPoint(geometria, destino, origen, distancia, angulo);
            return 0x1394;
        }
        /// <summary>
        /// Gives the bearing square to the line p1→p2, on the side set by the sign of lado.
        /// Positive adds 100 gons, negative subtracts 100, and the result is wrapped into 0..400
        /// and written to *acimut. lado 0 returns -5001 without writing. Example: p1 (0,0), p2
        /// (0,1) has bearing 0, so lado -1 gives -100 + 400 = 300.
        /// </summary>
        internal unsafe static short ComputePerpendicularBearing(CGeometria* geometria, double* p1, double lado, double* p2, double* acimut)
        {
            double giro;
            double angulo;
            if (lado == 0)
            {
                return -5001;
            }
            if (lado > 0)
            {
                giro = 100;
            }
            else
            {
                giro = -100;
            }
            angulo = ComputeBearing(geometria, p1, p2) + giro;

            *acimut = angulo;

            if (angulo < 0)
            {
                *acimut = angulo + 400;
            }

            if (*acimut >= 400)
            {
                *acimut = *acimut - 400;
            }

            return 0x1394;
        }
        /// <summary>
        /// Moves from punto around centro by arc length |arco| on a circle of radius |radio|. The
        /// angle |arco|/|radio| in radians is turned into gons, then added to the bearing from
        /// centro to punto for a positive radio or subtracted for a negative one. The result is
        /// placed at |radio| from centro, whatever punto's own distance. Example: centro (0,0),
        /// punto (0,10), arco 15.708, radio 10: 1.5708 radians is 100 gons, so the bearing becomes
        /// 0 + 100 and the result is (10,0).
        /// </summary>
        internal unsafe static short ComputePointAlongArc(CGeometria* geometria, double* punto, double arco, double radio, double* centro, double* resultado)
        {

            double angulo;
            double radioAbs;
            double giro;
            double arcoAbs;

            arcoAbs = arco;
            radioAbs = radio;
            if (arco < 0)
            {
                arcoAbs = arco * -1;
            }
            if (radio < 0)
            {
                radioAbs = radio * -1;
            }
            giro = arcoAbs / radioAbs;
            if (radio > 0)
            {
                angulo = ComputeBearing(geometria, centro, punto) + (giro * 200) / (System.Math.Acos(0) * 2);
                if (angulo >= 400)
                {
                    angulo = angulo - 400;
                }
            }
            else
            {
                angulo = ComputeBearing(geometria, centro, punto) - (giro * 200) / (System.Math.Acos(0) * 2);
                if (angulo < 0)
                {
                    angulo = angulo + 400;
                }
            }
            ComputePolarPoint(geometria, resultado, centro, radioAbs, angulo);
            return 0x1394;
        }
        // Función de inicialización de la cadena doble

        internal unsafe static _CADENA* InitCadena(_CADENA* cadena)
        {
            *(int*)cadena = 0;
            *(int*)((int)cadena + 4) = 0;
            *(int*)((int)cadena + 8) = 0;
            *(int*)((int)cadena + 12) = 0;
            // Clears the four 4-byte slots of a 16-byte _CADENA node and returns the same pointer.
            // The slots hold the two text pointers at 0 and 4 and the next and previous links at 8
            // and 12.
            return cadena;
        }
        /// <summary>
        /// Deletes every _CADENA node of the list headed at offset 8 of idioma, following each
        /// node's next link at offset 8, then zeroes that head and returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool FreeCadenaList(CFicheroIdioma* idioma)
        {
            _CADENA* node;
            _CADENA* next;

            node = *(_CADENA**)((int)idioma + 8);
            if (node != null)
            {
                while (true)
                {
                    next = (_CADENA*)(*(int*)((int)node + 8));
                    delete(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)((int)idioma + 8) = 0;
            return true;
        }
        /// <summary>
        /// Applies the same allocation and linking rules as AddRpksNode to 16-byte _CADENA nodes,
        /// with next at 8 and previous at 12. The node stores the addresses sp and ng as given, so
        /// those strings must stay valid while the node is in the list.
        /// </summary>
        internal unsafe static _CADENA* AddCadenaNode(CFicheroIdioma* idioma, _CADENA** ini, _CADENA* indice, [MarshalAs(UnmanagedType.U1)] bool insertar, char* sp, char* ng)
        {
            _CADENA* nuevo;
            uint sig_indice;
            uint temp;
            _CADENA* memory = (_CADENA*)@new(16);
            bool constructed = false;

            try
            {
                if (memory != null)
                {
                    nuevo = InitCadena(memory);
                }
                else
                {
                    nuevo = null;
                }
                constructed = true;
            }
            finally
            {
                if (constructed == false)
                {
                    delete(memory);
                }
            }

            if (nuevo == null)
            {
                return null;
            }

            *(int*)nuevo = ((int)sp);
            *(int*)((int)nuevo + 4) = ((int)ng);
            *(int*)((int)nuevo + 8) = 0;
            *(int*)((int)nuevo + 12) = 0;

            sig_indice = (uint)(*(int*)ini);
            if (sig_indice == 0)
            {
                *(int*)ini = (int)nuevo;
                return nuevo;
            }
            if (indice == null)
            {
                indice = (_CADENA*)sig_indice;
                temp = (uint)(*(int*)((int)indice + 8));
                if (temp != 0)
                {
                    do
                    {
                        indice = (_CADENA*)temp;
                        temp = (uint)(*(int*)((int)indice + 8));
                    }
                    while (temp != 0);
                }
            }
            if (*(int*)((int)indice + 8) == 0 && !insertar)
            {
                *(int*)((int)indice + 8) = (int)nuevo;
                *(int*)((int)nuevo + 12) = (int)indice;
                return nuevo;
            }
            sig_indice = (uint)(*(int*)((int)indice + 12));
            if (sig_indice == 0)
            {
                *(int*)ini = (int)nuevo;
                *(int*)((int)nuevo + 8) = (int)indice;
                *(int*)((int)indice + 12) = (int)nuevo;
                return nuevo;
            }
            _CADENA* anterior = (_CADENA*)sig_indice;
            *(int*)((int)anterior + 8) = (int)nuevo;
            *(int*)((int)nuevo + 12) = (int)anterior;
            *(int*)((int)nuevo + 8) = (int)indice;
            *(int*)((int)indice + 12) = (int)nuevo;
            return nuevo;
        }
        /// <summary>
        /// Returns the tail reached from inicio along the next link at offset 8; inicio itself when
        /// it has no successor, or null for a null start.
        /// </summary>
        internal unsafe static _CADENA* LastCadenaNode(CFicheroIdioma* idioma, _CADENA* inicio)
        {
            if (inicio == null)
            {
                return null;
            }
            uint siguiente;
            _CADENA* indice = inicio;
            siguiente = (uint)(*(int*)((int)inicio + 8));
            if (siguiente != 0)
            {
                do
                {
                    indice = (_CADENA*)siguiente;
                    siguiente = (uint)(*(int*)((int)indice + 8));
                }
                while (siguiente != 0);
            }
            return indice;
        }

        /// <summary>
        /// Copies one UTF-16 line starting at texto into linea and returns where the next line
        /// starts. The buffer start is the pointer at offset 4 of idioma, and its length in
        /// characters is the int at offset 12; the byte distance shifted right by one gives the
        /// character index checked against that length. Copying stops at LF, CR, the buffer end, or
        /// after 499 characters (998 bytes). Then one LF, one CR and one LF are skipped in that
        /// order.
        /// </summary>
        internal unsafe static char* ReadFicheroIdiomaLine(CFicheroIdioma* idioma, char* texto, char* linea)
        {
            ushort c;
            int lng;
            char* r;
            char* siguiente;

            r = linea;
            c = *(ushort*)texto;
            // A line that starts with CR copies nothing, leaving linea empty.
            if (c != 13)
            {
                lng = 0;
                while (c != 10
                    && !((((int)texto - *(int*)((int)idioma + 4)) >> 1) >= *(int*)((int)idioma + 12))
                    && (lng & -2) < 998)
                {
                    *(ushort*)r = c;
                    texto = texto + 1;
                    r = r + 1;
                    lng = lng + 2;
                    c = *(ushort*)texto;
                    if (c == 13)
                    {
                        break;
                    }
                }
            }

            *(short*)r = 0;
            // Example: "ab\r\nc" copies ab, stops on CR, skips the CR and then the LF, and returns
            // a pointer to c; "ab\nc" skips just the LF.
            if (*(ushort*)texto == 10 && !((((int)texto - *(int*)((int)idioma + 4)) >> 1) >= *(int*)((int)idioma + 12)))
            {
                texto = texto + 1;
            }

            if (*(ushort*)texto == 13 && !((((int)texto - *(int*)((int)idioma + 4)) >> 1) >= *(int*)((int)idioma + 12)))
            {
                texto = texto + 1;
            }

            if (*(ushort*)texto == 10 && !((((int)texto - *(int*)((int)idioma + 4)) >> 1) >= *(int*)((int)idioma + 12)))
            {
                texto = texto + 1;
            }

            // An empty line, or one cut at the 998-byte limit, returns null, so a blank line also
            // ends a line-by-line read.
            if (*(ushort*)linea != 0 && !((((int)r - (int)linea) & -2) >= 998))
            {
                siguiente = texto;
            }
            else
            {
                siguiente = null;
            }
            return siguiente;
        }

        /// <summary>
        /// Walks the _PUNTOPROP list headed at offset 4 of puntoProp along the next link at 296.
        /// Each node's embedded CPunto at offset 24 is destroyed before the node is deleted, and
        /// the head is zeroed at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool FreePuntoPropList(CPuntoProp* puntoProp)
        {
            _PUNTOPROP* next;
            _PUNTOPROP* node;

            node = *(_PUNTOPROP**)((int)puntoProp + 4);
            if (node != null)
            {
                while (true)
                {
                    next = (_PUNTOPROP*)(*(int*)((int)node + 296));
                    Destroy((CPunto*)((int)node + 24));
                    delete(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)((int)puntoProp + 4) = 0;
            return true;
        }
        // Función de destrucción de la estructura _PERFILL (Perfil Longitudinal)

        internal unsafe static short FreePerfilList(CPerfill* perfill, _PERFILL** lista)
        {
            // Frees a _PERFILL list along the next link at offset 36 and zeroes the caller's head;
            // the perfill argument is not read. FreeTransVList calls it for the list inside each
            // _TRANSV node.
            _PERFILL* node;
            _PERFILL* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    next = (_PERFILL*)(*(int*)((int)node + 36));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return 0x1394;
        }
        // Función de destrucción de la estructura _ALINEACION (Alineación)

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool FreeAlineacionesList(CAlineaciones* alineaciones, _ALINEACION** lista)
        {
            // Frees _ALINEACION nodes along the next link at offset 144, zeroes the caller's head
            // and returns true, including for an empty list.
            _ALINEACION* node;
            _ALINEACION* next;

            node = *lista;
            if (node != null)
            {
                while (true)
                {
                    next = (_ALINEACION*)(*(int*)((int)node + 144));
                    free(node);
                    if (next == null)
                    {
                        break;
                    }
                    node = next;
                }
            }
            *(int*)lista = 0;
            return true;
        }
    }
