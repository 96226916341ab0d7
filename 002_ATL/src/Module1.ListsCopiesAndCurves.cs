/*
 * These helpers work on native structures by reading and writing fixed byte offsets. They cover
 * linked lists of profile, editor, text and plan nodes, which are built, walked and released with
 * free or delete, and whole or partial field-by-field copies of several structures. They also hold
 * B-spline knot, basis and point evaluation, ellipsoid and meridian-arc geodesy, clothoid series,
 * and MFC hooks for two dialogs. SetEllipsoid must run on a CGeoUTM before ComputeMeridianArc or
 * GeographicToCartesian, which read the axes and eccentricity it stores. ComputeBSplineKnots fills
 * the knot array that the basis and point routines read.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Returns eNotApplicable for every input and never writes through spline, so callers must
    /// check the status before using *spline.
    /// </summary>
    internal static unsafe Acad.ErrorStatus GetSpline(AcDbPolyline* polilinea, AcDbSpline** spline) {
        return Acad.ErrorStatus.eNotApplicable;
    }

    /// <summary>
    /// Releases every node of a profile list and leaves the caller's head pointer null, so the list
    /// can be rebuilt from empty; an empty list just returns. The objeto argument is not read.
    /// </summary>
    internal static unsafe short FreePerfilList(CPerfill* objeto, _PERFILL** lista) {
        _PERFILL* perfil;
        _PERFILL* perfilSiguiente;
        perfil = *lista;
        while (perfil != null) {
            // The next pointer at offset 36 is read before the node is freed, because the node's
            // memory must not be touched after free.
            perfilSiguiente = *(_PERFILL**)((byte*)perfil + 36);
            free((void*)perfil);
            perfil = perfilSiguiente;
        }
        *lista = null;
        return 5100;
    }

    /// <summary>
    /// Allocates a 40-byte profile node and links it into the doubly linked list. The node holds
    /// point x, y, z at offsets 0, 8, 16, the value pk at 24, the previous link at 32 and the next
    /// link at 36. The new node is returned, or null if allocation fails, and in that case the list
    /// is unchanged.
    /// </summary>
    internal static unsafe _PERFILL* AddPerfilNode(CPerfill* objeto, _PERFILL** lista, _PERFILL* referencia, 
        [MarshalAs(UnmanagedType.U1)] bool insertar, double* punto, double pk) {
        _PERFILL* perfil;
        _PERFILL* perfilRet;
        perfil = (_PERFILL*)@new(40u);
        if (perfil == null) {
            perfilRet = null;
            return perfilRet;
        }
        *(double*)((byte*)perfil + 0) = punto[0];
        *(double*)((byte*)perfil + 8) = punto[1];
        *(double*)((byte*)perfil + 16) = punto[2];
        *(double*)((byte*)perfil + 24) = pk;
        *(_PERFILL**)((byte*)perfil + 36) = null;
        *(_PERFILL**)((byte*)perfil + 32) = null;
        // An empty list makes the new node the head, whatever referencia and insertar say.
        if (*lista == null) {
            *lista = perfil;
            perfilRet = perfil;
        } else {
            // A null reference means the tail: walk the next links until the last node.
            if (referencia == null) {
                referencia = *lista;
                while (*(_PERFILL**)((byte*)referencia + 36) != null) {
                    referencia = *(_PERFILL**)((byte*)referencia + 36);
                }
            }
            // Appending after the reference happens only when it is the tail and insertar is
            // false. In every other case, including a non-tail reference with insertar false, the
            // node goes before the reference. For example, list A-B with referencia B and insertar
            // false gives A-B-N, while insertar true gives A-N-B.
            if (*(_PERFILL**)((byte*)referencia + 36) == null && insertar == false) {
                *(_PERFILL**)((byte*)referencia + 36) = perfil;
                *(_PERFILL**)((byte*)perfil + 32) = referencia;
                perfilRet = perfil;
            } else {
                // A reference with no previous node is the head, so the new node becomes the new
                // head and the caller's list pointer is updated.
                if (*(_PERFILL**)((byte*)referencia + 32) == null) {
                    *lista = perfil;
                    *(_PERFILL**)((byte*)perfil + 36) = referencia;
                    *(_PERFILL**)((byte*)referencia + 32) = perfil;
                    perfilRet = perfil;
                } else {
                    // Middle insertion relinks four pointers so that previo, the new node and
                    // referencia stay consistent in both directions.
                    _PERFILL* previo;
                    previo = *(_PERFILL**)((byte*)referencia + 32);
                    *(_PERFILL**)((byte*)previo + 36) = perfil;
                    *(_PERFILL**)((byte*)perfil + 32) = previo;
                    *(_PERFILL**)((byte*)perfil + 36) = referencia;
                    *(_PERFILL**)((byte*)referencia + 32) = perfil;
                    perfilRet = perfil;
                }
            }
        }
        return perfilRet;
    }

    /// <summary>
    /// Unlinks nodo from the profile list, frees it and returns its successor, so a caller can keep
    /// iterating from the returned pointer. The result is null when the list is empty, nodo is
    /// null, or nodo was the tail. nodo must belong to this list, because only its own links are
    /// used to find its neighbours.
    /// </summary>
    internal static unsafe _PERFILL* RemovePerfilNode(CPerfill* objeto, _PERFILL** lista, _PERFILL* nodo) {
        _PERFILL* perfilRet;
        perfilRet = null;
        if (*lista == null || nodo == null) {
            perfilRet = null;
            return perfilRet;
        }
        _PERFILL* anterior;
        _PERFILL* siguiente;
        anterior = *(_PERFILL**)((byte*)nodo + 32);
        siguiente = *(_PERFILL**)((byte*)nodo + 36);
        // Removing the head moves the caller's head pointer to the successor and clears that
        // successor's previous link.
        if (anterior == null) {
            *lista = siguiente;
            if (siguiente != null) {
                *(_PERFILL**)((byte*)siguiente + 32) = null;
            }
        } else {
            *(_PERFILL**)((byte*)anterior + 36) = siguiente;
            if (siguiente != null) {
                *(_PERFILL**)((byte*)siguiente + 32) = anterior;
            }
        }
        // Freed only after both neighbours are relinked. From here on nodo must not be used, which
        // is why the successor was saved first.
        free((void*)nodo);
        perfilRet = siguiente;
        return perfilRet;
    }

    /// <summary>
    /// Copies all data fields of one level-curve property record into another and returns destino.
    /// This covers the header fields from offset 8 to 56, the 20-double table at 64 to 223, and the
    /// block at 224 to 248. Bytes below offset 8 and padding bytes are left as they were in
    /// destino. The result equals CopyCPropCurvaNivelHead followed by
    /// CopyCPropCurvaNivelTableAndBlock.
    /// </summary>
    internal static unsafe CPropCurvaNivel* CopyCPropCurvaNivel(CPropCurvaNivel* destino, CPropCurvaNivel* origen) {
        *(double*)((byte*)destino + 8) = *(double*)((byte*)origen + 8);
        *(int*)((byte*)destino + 16) = *(int*)((byte*)origen + 16);
        *(double*)((byte*)destino + 24) = *(double*)((byte*)origen + 24);
        *(double*)((byte*)destino + 32) = *(double*)((byte*)origen + 32);
        *(int*)((byte*)destino + 40) = *(int*)((byte*)origen + 40);
        *(int*)((byte*)destino + 44) = *(int*)((byte*)origen + 44);
        *(sbyte*)((byte*)destino + 48) = *(sbyte*)((byte*)origen + 48);
        *(sbyte*)((byte*)destino + 49) = *(sbyte*)((byte*)origen + 49);
        *(int*)((byte*)destino + 52) = *(int*)((byte*)origen + 52);
        *(sbyte*)((byte*)destino + 56) = *(sbyte*)((byte*)origen + 56);
        int i;
        // 20 doubles of 8 bytes span offsets 64 to 223, ending just before the block at 224.
        for (i = 0; i < 20; i = i + 1) {
            *(double*)((byte*)destino + 64 + i * 8) = *(double*)((byte*)origen + 64 + i * 8);
        }
        *(double*)((byte*)destino + 232) = *(double*)((byte*)origen + 232);
        *(double*)((byte*)destino + 224) = *(double*)((byte*)origen + 224);
        *(int*)((byte*)destino + 240) = *(int*)((byte*)origen + 240);
        *(int*)((byte*)destino + 244) = *(int*)((byte*)origen + 244);
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        return destino;
    }

    /// <summary>
    /// Copies only the header fields, offsets 8 to 56, leaving the table and the block of destino
    /// untouched.
    /// </summary>
    internal static unsafe CPropCurvaNivel* CopyCPropCurvaNivelHead(CPropCurvaNivel* destino, CPropCurvaNivel* origen) {
        *(double*)((byte*)destino + 8) = *(double*)((byte*)origen + 8);
        *(int*)((byte*)destino + 16) = *(int*)((byte*)origen + 16);
        *(double*)((byte*)destino + 24) = *(double*)((byte*)origen + 24);
        *(double*)((byte*)destino + 32) = *(double*)((byte*)origen + 32);
        *(int*)((byte*)destino + 40) = *(int*)((byte*)origen + 40);
        *(int*)((byte*)destino + 44) = *(int*)((byte*)origen + 44);
        *(sbyte*)((byte*)destino + 48) = *(sbyte*)((byte*)origen + 48);
        *(sbyte*)((byte*)destino + 49) = *(sbyte*)((byte*)origen + 49);
        *(int*)((byte*)destino + 52) = *(int*)((byte*)origen + 52);
        *(sbyte*)((byte*)destino + 56) = *(sbyte*)((byte*)origen + 56);
        return destino;
    }

    /// <summary>
    /// Copies only the block fields at offsets 224 to 248. The order of the assignments has no
    /// effect because the fields do not overlap.
    /// </summary>
    internal static unsafe CPropCurvaNivel* CopyCPropCurvaNivelBlock(CPropCurvaNivel* destino, CPropCurvaNivel* origen) {
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        *(double*)((byte*)destino + 232) = *(double*)((byte*)origen + 232);
        *(double*)((byte*)destino + 224) = *(double*)((byte*)origen + 224);
        *(int*)((byte*)destino + 240) = *(int*)((byte*)origen + 240);
        *(int*)((byte*)destino + 244) = *(int*)((byte*)origen + 244);
        return destino;
    }

    /// <summary>
    /// Copies the 20-double table and the block but not the header, the complement of
    /// CopyCPropCurvaNivelHead within the full copy.
    /// </summary>
    internal static unsafe CPropCurvaNivel* CopyCPropCurvaNivelTableAndBlock(CPropCurvaNivel* destino, CPropCurvaNivel* origen) {
        int i;
        for (i = 0; i < 20; i = i + 1) {
            *(double*)((byte*)destino + 64 + i * 8) = *(double*)((byte*)origen + 64 + i * 8);
        }
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        *(double*)((byte*)destino + 232) = *(double*)((byte*)origen + 232);
        *(double*)((byte*)destino + 224) = *(double*)((byte*)origen + 224);
        *(int*)((byte*)destino + 240) = *(int*)((byte*)origen + 240);
        *(int*)((byte*)destino + 244) = *(int*)((byte*)origen + 244);
        return destino;
    }

    /// <summary>
    /// Releases an editor list whose next link is at offset 108, reading each link before its node
    /// is freed, and leaves the head pointer null.
    /// </summary>
    internal static unsafe short FreeEditorList(CCoordenadas* coordenadas, _EDITOR** lista) {
        _EDITOR* editor;
        _EDITOR* siguiente;
        editor = *lista;
        while (editor != null) {
            siguiente = *(_EDITOR**)((byte*)editor + 108);
            free((void*)editor);
            editor = siguiente;
        }
        *lista = null;
        return 5100;
    }

    /// <summary>
    /// Resets a plan node to its starting state and returns the same status code 5100 as the
    /// list-freeing routines. Two flag bytes are cleared, nine doubles at offsets 16 to 80 are set
    /// to 0, and the doubles at 88 and 96 are set to -1. Both link pointers are set to null, so the
    /// node is unlinked; offset 104 is the next link that FreePlantaList follows.
    /// </summary>
    internal static unsafe short InitPlanta(Planta* planta) {
        *(sbyte*)((byte*)planta + 8) = 0;
        *(sbyte*)((byte*)planta + 9) = 0;
        *(double*)((byte*)planta + 32) = 0;
        *(double*)((byte*)planta + 24) = 0;
        *(double*)((byte*)planta + 16) = 0;
        *(double*)((byte*)planta + 56) = 0;
        *(double*)((byte*)planta + 48) = 0;
        *(double*)((byte*)planta + 40) = 0;
        *(double*)((byte*)planta + 80) = 0;
        *(double*)((byte*)planta + 72) = 0;
        *(double*)((byte*)planta + 64) = 0;
        *(double*)((byte*)planta + 96) = -1;
        *(double*)((byte*)planta + 88) = -1;
        *(Planta**)((byte*)planta + 108) = null;
        *(Planta**)((byte*)planta + 104) = null;
        return 5100;
    }

    /// <summary>
    /// Does no initialisation and returns the pointer it was given.
    /// </summary>
    internal static unsafe CImportarFicherosShapeDbf* InitCImportarFicherosShapeDbf(CImportarFicherosShapeDbf* importador) {
        return importador;
    }

    /// <summary>
    /// Releases a text list through delete rather than free, so these nodes must have been created
    /// with new. The next link at offset 588 is read before each delete. The head pointer is set to
    /// null and the result is true for every input, including an empty list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FreeTextoList(CTexto* texto, _TEXTO** inicio) {
        _TEXTO* nodo;
        _TEXTO* nodoSiguiente;
        bool meborreatodoelarbol;
        nodo = *inicio;
        while (nodo != null) {
            nodoSiguiente = *(_TEXTO**)((byte*)nodo + 588);
            @delete((void*)nodo);
            nodo = nodoSiguiente;
        }
        *inicio = null;
        meborreatodoelarbol = true;
        return meborreatodoelarbol;
    }

    /// <summary>
    /// Returns the last node of a text list by following the next links at offset 588, or null for
    /// an empty list. It walks the whole list, so the cost grows with its length.
    /// </summary>
    internal static unsafe _TEXTO* LastTextoNode(CTexto* texto, _TEXTO* inicio) {
        _TEXTO* auxiliar;
        _TEXTO* ultimoTextoDelArbol;
        if (inicio == null) {
            ultimoTextoDelArbol = null;
        } else {
            auxiliar = inicio;
            while (*(_TEXTO**)((byte*)auxiliar + 588) != null) {
                auxiliar = *(_TEXTO**)((byte*)auxiliar + 588);
            }
            ultimoTextoDelArbol = auxiliar;
        }
        return ultimoTextoDelArbol;
    }

    /// <summary>
    /// Gives the MFC runtime-class information of CDialog as the base class of this dialog.
    /// </summary>
    internal static unsafe CRuntimeClass* CLibConfigurarImportarFicheroShapeDbfBaseClass() {
        return CDialogRuntimeClass();
    }

    /// <summary>
    /// Binds dialog controls 51172 and 51173 to the CWnd members at offsets 116 and 208 through MFC
    /// dialog data exchange.
    /// </summary>
    internal static unsafe void DoDataExchange(CLibConfigurarImportarFicheroShapeDbf* dialogo, CDataExchange* pDX) {
        DDX_Control(pDX, 51172, (CWnd*)((byte*)dialogo + 116));
        DDX_Control(pDX, 51173, (CWnd*)((byte*)dialogo + 208));
    }

    /// <summary>
    /// Supplies the class's own message map to MFC's message routing.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibConfigurarImportarFicheroShapeDbf* dialogo) {
        return CLibConfigurarImportarFicheroShapeDbfMessageMap();
    }

    /// <summary>
    /// Runs the base CDialog initialisation first, so the controls exist and are bound before
    /// FillControls writes to them. Returning 1 tells Windows to give focus to the default control.
    /// </summary>
    internal static unsafe int OnInitDialog(CLibConfigurarImportarFicheroShapeDbf* dialogo) {
        OnInitDialog((CDialog*)dialogo);
        FillControls(dialogo);
        return 1;
    }

    /// <summary>
    /// SaveControls runs before the base OnOK, which validates the data and ends the dialog, so the
    /// control values are read while the window still exists.
    /// </summary>
    internal static unsafe void OnOK(CLibConfigurarImportarFicheroShapeDbf* dialogo) {
        SaveControls(dialogo);
        OnOK((CDialog*)dialogo);
    }

    /// <summary>
    /// Copies the six single-byte fields at offsets 4 to 9; the first four bytes of destino are not
    /// changed.
    /// </summary>
    internal static unsafe CPosicion* CopyCPosicion(CPosicion* destino, CPosicion* origen) {
        *(sbyte*)((byte*)destino + 7) = *(sbyte*)((byte*)origen + 7);
        *(sbyte*)((byte*)destino + 8) = *(sbyte*)((byte*)origen + 8);
        *(sbyte*)((byte*)destino + 9) = *(sbyte*)((byte*)origen + 9);
        *(sbyte*)((byte*)destino + 4) = *(sbyte*)((byte*)origen + 4);
        *(sbyte*)((byte*)destino + 5) = *(sbyte*)((byte*)origen + 5);
        *(sbyte*)((byte*)destino + 6) = *(sbyte*)((byte*)origen + 6);
        return destino;
    }

    /// <summary>
    /// Copies four zero-terminated byte strings, which start 256 bytes apart at offsets 4, 260, 516
    /// and 772, then four ints at 1028 to 1040, and returns destino. Each string copy stops after
    /// the first zero byte, which is copied too, so bytes after it in destino keep their old
    /// contents.
    /// </summary>
    internal static unsafe CPuntoExplode* CopyCPuntoExplode(CPuntoExplode* destino, CPuntoExplode* origen) {
        CPuntoExplode* siguiente;
        siguiente = (CPuntoExplode*)((byte*)origen + 4);
        CPuntoExplode* rsiguiente;
        rsiguiente = (CPuntoExplode*)((byte*)destino + 4);
        // The copy happens before the test, so the terminating zero is always written. An empty
        // source writes one zero byte.
        while (true) {
            sbyte szc;
            szc = *(sbyte*)siguiente;
            *(sbyte*)rsiguiente = szc;
            siguiente = (CPuntoExplode*)((byte*)siguiente + 1);
            rsiguiente = (CPuntoExplode*)((byte*)rsiguiente + 1);
            if (szc == 0) {
                break;
            }
        }
        CPuntoExplode* origen2;
        CPuntoExplode* destino2;
        origen2 = (CPuntoExplode*)((byte*)origen + 260);
        destino2 = (CPuntoExplode*)((byte*)destino + 260);
        while (true) {
            sbyte caracter2;
            caracter2 = *(sbyte*)origen2;
            *(sbyte*)destino2 = caracter2;
            origen2 = (CPuntoExplode*)((byte*)origen2 + 1);
            destino2 = (CPuntoExplode*)((byte*)destino2 + 1);
            if (caracter2 == 0) {
                break;
            }
        }
        CPuntoExplode* origen3;
        CPuntoExplode* destino3;
        origen3 = (CPuntoExplode*)((byte*)origen + 516);
        destino3 = (CPuntoExplode*)((byte*)destino + 516);
        while (true) {
            sbyte szcl;
            szcl = *(sbyte*)origen3;
            *(sbyte*)destino3 = szcl;
            origen3 = (CPuntoExplode*)((byte*)origen3 + 1);
            destino3 = (CPuntoExplode*)((byte*)destino3 + 1);
            if (szcl == 0) {
                break;
            }
        }
        // The last string slot starts at 772 and the ints follow at 1028, which is 772 plus 256.
        CPuntoExplode* origen4;
        CPuntoExplode* destino4;
        origen4 = (CPuntoExplode*)((byte*)origen + 772);
        destino4 = (CPuntoExplode*)((byte*)destino + 772);
        while (true) {
            sbyte caracter4;
            caracter4 = *(sbyte*)origen4;
            *(sbyte*)destino4 = caracter4;
            origen4 = (CPuntoExplode*)((byte*)origen4 + 1);
            destino4 = (CPuntoExplode*)((byte*)destino4 + 1);
            if (caracter4 == 0) {
                break;
            }
        }
        *(int*)((byte*)destino + 1028) = *(int*)((byte*)origen + 1028);
        *(int*)((byte*)destino + 1032) = *(int*)((byte*)origen + 1032);
        *(int*)((byte*)destino + 1036) = *(int*)((byte*)origen + 1036);
        *(int*)((byte*)destino + 1040) = *(int*)((byte*)origen + 1040);
        return destino;
    }

    /// <summary>
    /// Copies every field of a point record and returns destino. It covers the scalar flags, ints
    /// and doubles, the byte at offset 8, three zero-terminated strings at 48, 63 and 168, and
    /// three pairs of doubles at 80, 128 and 224. The three partial variants below are subsets of
    /// this routine.
    /// </summary>
    internal static unsafe CPunto* CopyCPunto(CPunto* destino, CPunto* origen) {
        *(int*)((byte*)destino + 44) = *(int*)((byte*)origen + 44);
        *(sbyte*)((byte*)destino + 24) = *(sbyte*)((byte*)origen + 24);
        *(sbyte*)((byte*)destino + 41) = *(sbyte*)((byte*)origen + 41);
        *(double*)((byte*)destino + 16) = *(double*)((byte*)origen + 16);
        *(double*)((byte*)destino + 32) = *(double*)((byte*)origen + 32);
        *(sbyte*)((byte*)destino + 40) = *(sbyte*)((byte*)origen + 40);
        *(sbyte*)((byte*)destino + 104) = *(sbyte*)((byte*)origen + 104);
        *(double*)((byte*)destino + 112) = *(double*)((byte*)origen + 112);
        *(int*)((byte*)destino + 120) = *(int*)((byte*)origen + 120);
        *(sbyte*)((byte*)destino + 124) = *(sbyte*)((byte*)origen + 124);
        *(double*)((byte*)destino + 152) = *(double*)((byte*)origen + 152);
        *(sbyte*)((byte*)destino + 160) = *(sbyte*)((byte*)origen + 160);
        *(int*)((byte*)destino + 164) = *(int*)((byte*)origen + 164);
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        *(double*)((byte*)destino + 256) = *(double*)((byte*)origen + 256);
        *(int*)((byte*)destino + 264) = *(int*)((byte*)origen + 264);
        *(sbyte*)((byte*)destino + 8) = *(sbyte*)((byte*)origen + 8);
        // The string at 48 and the string at 63 are only 15 bytes apart, so the source text at 48
        // must end within that space or it runs into the next field.
        CPunto* origen1;
        CPunto* destino1;
        origen1 = (CPunto*)((byte*)origen + 48);
        destino1 = (CPunto*)((byte*)destino + 48);
        while (true) {
            sbyte caracter1;
            caracter1 = *(sbyte*)origen1;
            *(sbyte*)destino1 = caracter1;
            origen1 = (CPunto*)((byte*)origen1 + 1);
            destino1 = (CPunto*)((byte*)destino1 + 1);
            if (caracter1 == 0) {
                break;
            }
        }
        CPunto* origen2;
        CPunto* destino2;
        origen2 = (CPunto*)((byte*)origen + 63);
        destino2 = (CPunto*)((byte*)destino + 63);
        while (true) {
            sbyte caracter2;
            caracter2 = *(sbyte*)origen2;
            *(sbyte*)destino2 = caracter2;
            origen2 = (CPunto*)((byte*)origen2 + 1);
            destino2 = (CPunto*)((byte*)destino2 + 1);
            if (caracter2 == 0) {
                break;
            }
        }
        CPunto* origen3;
        CPunto* destino3;
        origen3 = (CPunto*)((byte*)origen + 168);
        destino3 = (CPunto*)((byte*)destino + 168);
        while (true) {
            sbyte caracter3;
            caracter3 = *(sbyte*)origen3;
            *(sbyte*)destino3 = caracter3;
            origen3 = (CPunto*)((byte*)origen3 + 1);
            destino3 = (CPunto*)((byte*)destino3 + 1);
            if (caracter3 == 0) {
                break;
            }
        }
        *(double*)((byte*)destino + 80 + 0 * 8) = *(double*)((byte*)origen + 80 + 0 * 8);
        *(double*)((byte*)destino + 80 + 1 * 8) = *(double*)((byte*)origen + 80 + 1 * 8);
        *(double*)((byte*)destino + 128 + 0 * 8) = *(double*)((byte*)origen + 128 + 0 * 8);
        *(double*)((byte*)destino + 128 + 1 * 8) = *(double*)((byte*)origen + 128 + 1 * 8);
        *(double*)((byte*)destino + 224 + 0 * 8) = *(double*)((byte*)origen + 224 + 0 * 8);
        *(double*)((byte*)destino + 224 + 1 * 8) = *(double*)((byte*)origen + 224 + 1 * 8);
        return destino;
    }

    /// <summary>
    /// Copies only the scalar fields. It leaves out the byte at offset 8, the three strings and the
    /// three double pairs of CopyCPunto.
    /// </summary>
    internal static unsafe CPunto* CopyCPuntoScalars(CPunto* destino, CPunto* origen) {
        *(int*)((byte*)destino + 44) = *(int*)((byte*)origen + 44);
        *(sbyte*)((byte*)destino + 24) = *(sbyte*)((byte*)origen + 24);
        *(sbyte*)((byte*)destino + 41) = *(sbyte*)((byte*)origen + 41);
        *(double*)((byte*)destino + 16) = *(double*)((byte*)origen + 16);
        *(double*)((byte*)destino + 32) = *(double*)((byte*)origen + 32);
        *(sbyte*)((byte*)destino + 40) = *(sbyte*)((byte*)origen + 40);
        *(sbyte*)((byte*)destino + 104) = *(sbyte*)((byte*)origen + 104);
        *(double*)((byte*)destino + 112) = *(double*)((byte*)origen + 112);
        *(int*)((byte*)destino + 120) = *(int*)((byte*)origen + 120);
        *(sbyte*)((byte*)destino + 124) = *(sbyte*)((byte*)origen + 124);
        *(double*)((byte*)destino + 152) = *(double*)((byte*)origen + 152);
        *(sbyte*)((byte*)destino + 160) = *(sbyte*)((byte*)origen + 160);
        *(int*)((byte*)destino + 164) = *(int*)((byte*)origen + 164);
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        *(double*)((byte*)destino + 256) = *(double*)((byte*)origen + 256);
        *(int*)((byte*)destino + 264) = *(int*)((byte*)origen + 264);
        return destino;
    }

    /// <summary>
    /// Like CopyCPunto, but the double pairs at 80, 128 and 224 are left as they were in destino.
    /// </summary>
    internal static unsafe CPunto* CopyCPuntoWithoutPairs(CPunto* destino, CPunto* origen) {
        *(int*)((byte*)destino + 44) = *(int*)((byte*)origen + 44);
        *(sbyte*)((byte*)destino + 24) = *(sbyte*)((byte*)origen + 24);
        *(sbyte*)((byte*)destino + 41) = *(sbyte*)((byte*)origen + 41);
        *(double*)((byte*)destino + 16) = *(double*)((byte*)origen + 16);
        *(double*)((byte*)destino + 32) = *(double*)((byte*)origen + 32);
        *(sbyte*)((byte*)destino + 40) = *(sbyte*)((byte*)origen + 40);
        *(sbyte*)((byte*)destino + 104) = *(sbyte*)((byte*)origen + 104);
        *(double*)((byte*)destino + 112) = *(double*)((byte*)origen + 112);
        *(int*)((byte*)destino + 120) = *(int*)((byte*)origen + 120);
        *(sbyte*)((byte*)destino + 124) = *(sbyte*)((byte*)origen + 124);
        *(double*)((byte*)destino + 152) = *(double*)((byte*)origen + 152);
        *(sbyte*)((byte*)destino + 160) = *(sbyte*)((byte*)origen + 160);
        *(int*)((byte*)destino + 164) = *(int*)((byte*)origen + 164);
        *(sbyte*)((byte*)destino + 248) = *(sbyte*)((byte*)origen + 248);
        *(double*)((byte*)destino + 256) = *(double*)((byte*)origen + 256);
        *(int*)((byte*)destino + 264) = *(int*)((byte*)origen + 264);
        *(sbyte*)((byte*)destino + 8) = *(sbyte*)((byte*)origen + 8);
        CPunto* origen1;
        CPunto* destino1;
        origen1 = (CPunto*)((byte*)origen + 48);
        destino1 = (CPunto*)((byte*)destino + 48);
        while (true) {
            sbyte caracter1;
            caracter1 = *(sbyte*)origen1;
            *(sbyte*)destino1 = caracter1;
            origen1 = (CPunto*)((byte*)origen1 + 1);
            destino1 = (CPunto*)((byte*)destino1 + 1);
            if (caracter1 == 0) {
                break;
            }
        }
        CPunto* origen2;
        CPunto* destino2;
        origen2 = (CPunto*)((byte*)origen + 63);
        destino2 = (CPunto*)((byte*)destino + 63);
        while (true) {
            sbyte caracter2;
            caracter2 = *(sbyte*)origen2;
            *(sbyte*)destino2 = caracter2;
            origen2 = (CPunto*)((byte*)origen2 + 1);
            destino2 = (CPunto*)((byte*)destino2 + 1);
            if (caracter2 == 0) {
                break;
            }
        }
        CPunto* origen3;
        CPunto* destino3;
        origen3 = (CPunto*)((byte*)origen + 168);
        destino3 = (CPunto*)((byte*)destino + 168);
        while (true) {
            sbyte caracter3;
            caracter3 = *(sbyte*)origen3;
            *(sbyte*)destino3 = caracter3;
            origen3 = (CPunto*)((byte*)origen3 + 1);
            destino3 = (CPunto*)((byte*)destino3 + 1);
            if (caracter3 == 0) {
                break;
            }
        }
        return destino;
    }

    /// <summary>
    /// Releases a plan list by following the next link at offset 104, the same link InitPlanta
    /// clears, and leaves the caller's head pointer null. The lib argument is not read.
    /// </summary>
    internal static unsafe int FreePlantaList(libreria* lib, Planta** lista) {
        Planta* planta;
        Planta* siguiente;
        planta = *lista;
        while (planta != null) {
            siguiente = *(Planta**)((byte*)planta + 104);
            free((void*)planta);
            planta = siguiente;
        }
        *lista = null;
        return 5100;
    }

    /// <summary>
    /// Evaluates the B-spline basis function N of index k and order n, where order is degree plus
    /// 1, at parameter v by recursion on the order over the integer knot array U. Each call makes
    /// up to two calls of order n minus 1, so the cost grows as 2 to the power n. U must hold at
    /// least k plus n plus 1 knots.
    /// </summary>
    internal static unsafe double ComputeBSplineBasis(Cbspline* spline, int k, int n, int* U, double v) {
        double Nip;
        // At order 1 the basis is 1 only on the half-open span from U[k] to U[k+1]. Because of
        // this, v equal to the last knot gives 0 for every index.
        if (n == 1) {
            if (U[k] <= v && v < U[k + 1]) {
                Nip = 1;
            } else {
                Nip = 0;
            }
        } else {
            // Terms whose knot span has zero length are dropped instead of divided, so repeated
            // knots never cause a division by zero. When both spans are empty the function is 0.
            if (U[k + n - 1] == U[k] && U[k + n] == U[k + 1]) {
                Nip = 0;
            } else if (U[k + n - 1] == U[k]) {
                Nip = (U[k + n] - v) / (U[k + n] - U[k + 1]) * (ComputeBSplineBasis(spline, k + 1, n - 1, U, v));
            } else {
                // The right span is empty, so only the left-hand term remains.
                if (U[k + n] == U[k + 1]) {
                    Nip = (v - U[k]) / (U[k + n - 1] - U[k]) * (ComputeBSplineBasis(spline, k, n - 1, U, v));
                } else {
                    Nip = (v - U[k]) / (U[k + n - 1] - U[k]) * (ComputeBSplineBasis(spline, k, n - 1, U, v)) + (U[k + n] - v) / (U[k + n] - U[k + 1]) * (ComputeBSplineBasis(spline, k + 1, n - 1, U, v));
                }
            }
        }
        return Nip;
    }

    /// <summary>
    /// Fills n plus p plus 1 integer knots for n plus 1 control points and order p. The first p
    /// knots are 0, the middle ones count up from 1, and the last ones repeat n minus p plus 2. For
    /// example, n equal to 4 and p equal to 3 gives 0,0,0,1,2,3,3,3. U must have room for n plus p
    /// plus 1 ints.
    /// </summary>
    internal static unsafe void ComputeBSplineKnots(Cbspline* spline, int* U, int n, int p) {
        int i;
        // The branch conditions do not overlap, so each knot gets exactly one value.
        for (i = 0; i <= n + p; i = i + 1) {
            if (i < p) {
                U[i] = 0;
            } else {
                if (p <= i && i <= n) {
                    U[i] = i - p + 1;
                } else {
                    if (i > n) {
                        U[i] = n - p + 2;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Computes the curve point at v as the sum of control points weighted by their order-p basis
    /// values, over indices 0 to n. Only x and y are accumulated; the z of output is never written.
    /// Control points are read as 24-byte records of three doubles.
    /// </summary>
    internal static unsafe void ComputeBSplinePoint(Cbspline* spline, int* U, int n, int p, double v, d.Point3D* control, d.Point3D* output) {
        *(double*)((byte*)output + 0) = 0;
        *(double*)((byte*)output + 8) = 0;
        int i;
        // The n plus 1 control points use index 0 to n, which matches the knot count built by
        // ComputeBSplineKnots.
        for (i = 0; i <= n; i = i + 1) {
            double peso;
            peso = ComputeBSplineBasis(spline, i, p, U, v);
            *(double*)((byte*)output + 0) = *(double*)((byte*)output + 0) + *(double*)((byte*)control + i * 24) * peso;
            *(double*)((byte*)output + 8) = *(double*)((byte*)output + 8) + *(double*)((byte*)control + i * 24 + 8) * peso;
        }
    }

    /// <summary>
    /// Stores ellipsoid parameters in the geo structure: semi-major axis at offset 16, semi-minor
    /// axis at 56 and flattening at 24. It then derives the first eccentricity as the square root
    /// of f times (2 minus f) at 32, and the second eccentricity, the square root of e squared over
    /// (1 minus e squared), at 40.
    /// </summary>
    internal static unsafe void SetEllipsoid(CGeoUTM* geo, [MarshalAs(UnmanagedType.U1)] bool international) {
        // The two branches differ only in their constants. The flattening 0.003367003367 equals
        // 1/297.
        if (international) {
            *(double*)((byte*)geo + 16) = 6378388;
            *(double*)((byte*)geo + 56) = 6356911.946;
            *(double*)((byte*)geo + 24) = 0.003367003367003367;
        } else {
            *(double*)((byte*)geo + 16) = 6378137;
            *(double*)((byte*)geo + 56) = 6356752.314;
            *(double*)((byte*)geo + 24) = 0.0033528106647474805;
        }
        *(double*)((byte*)geo + 32) = Math.Sqrt(*(double*)((byte*)geo + 24) * (2 - *(double*)((byte*)geo + 24)));
        // numerador and excentricidad2 are the same e squared value, so offset 40 receives e over
        // the square root of (1 minus e squared).
        double numerador;
        numerador = PowerDouble(*(double*)((byte*)geo + 32), 2);
        double excentricidad2;
        excentricidad2 = PowerDouble(*(double*)((byte*)geo + 32), 2);
        *(double*)((byte*)geo + 40) = Math.Sqrt(numerador / (1 - excentricidad2));
    }

    /// <summary>
    /// Returns the meridian arc length from the equator to a latitude using the series in the first
    /// eccentricity up to the sixth power, scaled by the factor stored at offset 8. The linear term
    /// uses latitudGrados converted with pi, while the sine terms use latitudRadianes, so callers
    /// must pass the same latitude in both units.
    /// </summary>
    internal static unsafe double ComputeMeridianArc(CGeoUTM* geo, double latitudGrados, double latitudRadianes) {
        double excentricidad;
        double semiejeMayor;
        double coefA;
        double coefB;
        double coefC;
        double coefD;
        double terminoA;
        double terminoB;
        double terminoC;
        double terminoD;
        double arco;
        excentricidad = *(double*)((byte*)geo + 32);
        semiejeMayor = *(double*)((byte*)geo + 16);
        // The series coefficients are exact fractions: 0.75 is 3/4, 0.703125 is 45/64 and
        // 0.68359375 is 175/256, and likewise for the B, C and D coefficients.
        coefA = 1 + 0.75 * PowerDouble(excentricidad, 2) + 0.703125 * PowerDouble(excentricidad, 4) + 0.68359375 * PowerDouble(excentricidad, 6);
        coefB = 0.75 * PowerDouble(excentricidad, 2) + 0.9375 * PowerDouble(excentricidad, 4) + 1.025390625 * PowerDouble(excentricidad, 6);
        coefC = 0.234375 * PowerDouble(excentricidad, 4) + 0.41015625 * PowerDouble(excentricidad, 6);
        coefD = 0.068359375 * PowerDouble(excentricidad, 6);
        terminoA = coefA * semiejeMayor * (1 - PowerDouble(excentricidad, 2));
        terminoB = coefB / 2 * semiejeMayor * (1 - PowerDouble(excentricidad, 2));
        terminoC = coefC / 4 * semiejeMayor * (1 - PowerDouble(excentricidad, 2));
        terminoD = coefD / 6 * semiejeMayor * (1 - PowerDouble(excentricidad, 2));
        // Math.Acos(0) times 2 is pi, so this converts degrees to radians.
        arco = terminoA * (latitudGrados * (Math.Acos(0) * 2) / 180) - terminoB * Math.Sin(2 * latitudRadianes) + terminoC * Math.Sin(4 * latitudRadianes) - terminoD * Math.Sin(6 * latitudRadianes);
        return *(double*)((byte*)geo + 8) * arco;
    }

    /// <summary>
    /// Turns angles L and M in degrees plus a height zeta into X, Y, Z on a body whose radius moves
    /// linearly from the semi-major to the semi-minor axis as the absolute value of L goes from 0
    /// to 90 degrees. SetEllipsoid must have filled offsets 16 and 56 first.
    /// </summary>
    internal static unsafe void GeographicToCartesian(CGeoUTM* geo, double L, double M, double zeta, double* RX, double* RY, double* RZ) {
        double lambda;
        lambda = L * (Math.Acos(0) * 2) / 180;
        double proyeccion;
        double rr;
        double phi;
        // M enters with its sign reversed, so an increasing M turns the X and Y position the
        // opposite way.
        phi = M * (Math.Acos(0) * 2) / 180 * -1;
        // For example, L equal to 90 degrees makes lambda pi/2, so rr is the semi-minor axis plus
        // zeta, while L equal to 0 gives the semi-major axis plus zeta.
        rr = *(double*)((byte*)geo + 16) - Math.Abs(lambda) * (*(double*)((byte*)geo + 16) - *(double*)((byte*)geo + 56)) * 2 / (Math.Acos(0) * 2) + zeta;
        *RZ = rr * Math.Sin(lambda);
        // The projection onto the X-Y plane is split by phi into X, with the sine, and Y, with the
        // cosine.
        proyeccion = rr * Math.Cos(lambda);
        *RX = proyeccion * Math.Sin(phi);
        *RY = proyeccion * Math.Cos(phi);
    }

    /// <summary>
    /// Same computation as the overload above, but it writes X, Y, Z into punto[0], punto[1] and
    /// punto[2], so punto must hold at least three doubles.
    /// </summary>
    internal static unsafe void GeographicToCartesian(CGeoUTM* geo, double L, double M, double zeta, double* punto) {
        double lambda;
        lambda = L * (Math.Acos(0) * 2) / 180;
        double proyeccion;
        double rr;
        double phi;
        phi = M * (Math.Acos(0) * 2) / 180 * -1;
        rr = *(double*)((byte*)geo + 16) - Math.Abs(lambda) * (*(double*)((byte*)geo + 16) - *(double*)((byte*)geo + 56)) * 2 / (Math.Acos(0) * 2) + zeta;
        punto[2] = rr * Math.Sin(lambda);
        proyeccion = rr * Math.Cos(lambda);
        punto[0] = proyeccion * Math.Sin(phi);
        punto[1] = proyeccion * Math.Cos(phi);
    }

    /// <summary>
    /// Returns the x coordinate at arc length L of a clothoid by a six-term alternating power
    /// series, where A is 2 times R times Lk. L equal to 0 gives 0 without evaluating the series.
    /// </summary>
    internal static unsafe double ClotoideSeriesX(CClotoide* clotoide, double L, double R, double Lk) {
        double A;
        double A2;
        double x;
        if (L == 0) {
            x = 0;
        } else {
            // A zero product would make every term divide by zero, so 0.001 is used instead.
            if ((2 * R) * (Lk) == 0) {
                A2 = 0.001;
            } else {
                A2 = (2 * R) * (Lk);
            }
            A = A2;
            double x1;
            // With A equal to 2 times R times L, the second term L^5/(10 A^2) becomes L^5/(40 R^2
            // L^2). Higher powers of L/A fall off quickly when L is small compared with A.
            x1 = L - Math.Pow(L, 5) / (10 * Math.Pow(A, 2)) + Math.Pow(L, 9) / (216 * Math.Pow(A, 4)) - Math.Pow(L, 13) / (9360 * Math.Pow(A, 6)) + Math.Pow(L, 17) / (685440 * Math.Pow(A, 8)) - Math.Pow(L, 21) / (76204800 * Math.Pow(A, 10));
            x = x1;
        }
        return x;
    }

    /// <summary>
    /// Returns the y coordinate of the same clothoid with the odd-power companion series, using the
    /// same guards for L equal to 0 and a zero product as ClotoideSeriesX.
    /// </summary>
    internal static unsafe double ClotoideSeriesY(CClotoide* clotoide, double L, double R, double Lk) {
        double A;
        double A2;
        double x;
        if (L == 0) {
            x = 0;
        } else {
            if ((2 * R) * (Lk) == 0) {
                A2 = 0.001;
            } else {
                A2 = (2 * R) * (Lk);
            }
            A = A2;
            double x1;
            x1 = Math.Pow(L, 3) / (3 * A) - Math.Pow(L, 7) / (42 * Math.Pow(A, 3)) + Math.Pow(L, 11) / (1320 * Math.Pow(A, 5)) - Math.Pow(L, 15) / (75600 * Math.Pow(A, 7)) + Math.Pow(L, 19) / (6894720 * Math.Pow(A, 9)) - Math.Pow(L, 23) / (918086400 * Math.Pow(A, 11));
            x = x1;
        }
        return x;
    }

    /// <summary>
    /// Solves a clothoid of length L ending at radius R, using absolute values of both. It writes
    /// the end coordinates x and y, the end angle in gradians, the shifts x0 and y0, and the values
    /// alfa and radioM derived from x, y and the end angle. For example, R equal to 100 and L equal
    /// to 50 give A squared equal to 5000, an end angle of 0.25 radians, and about 15.915 gradians.
    /// The result is true for every input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClotoideSolveCoordinates(CClotoide* clotoide, double L, double R, double* x, double* y, double* tetaFinal, double* x0, double* y0, double* alfa, double* radioM) {
        R = Math.Abs(R);
        L = Math.Abs(L);
        double A;
        double R2;
        // A zero R or L would make A zero and the angle divide by zero, so 0.0001 is used.
        if ((R) * (L) == 0) {
            R2 = 0.0001;
        } else {
            R2 = Math.Sqrt((R) * (L));
        }
        A = R2;
        *x = ClotoideSeriesX(clotoide, L, R, L);
        *y = ClotoideSeriesY(clotoide, L, R, L);
        *tetaFinal = 0.5 * L / A * L / A;
        // A zero angle would make the divisions by sine and tangent below fail, so it is replaced
        // by 0.000001 radians. The angle stays in radians for those uses and is converted to
        // gradians, 200 over pi, only at the end.
        if (*tetaFinal == 0) {
            *tetaFinal = 0.000001;
        }
        *x0 = *x - R * Math.Sin(*tetaFinal);
        *y0 = *y + R * (Math.Cos(*tetaFinal) - 1);
        *alfa = *y / Math.Sin(*tetaFinal);
        *radioM = *x - *y / Math.Tan(*tetaFinal);
        *tetaFinal = *tetaFinal * (200 / (Math.Acos(0) * 2));
        return true;
    }

    /// <summary>
    /// Gives CDialog's runtime-class information as the base of the messages dialog.
    /// </summary>
    internal static unsafe CRuntimeClass* CLibMensajesBaseClass() {
        return CDialogRuntimeClass();
    }

    /// <summary>
    /// Exchanges the CString members at offsets 116 and 120 with edit controls 51300 and 51301.
    /// DDV_MaxChars limits them to 500 and 100 characters and fails validation when saving longer
    /// text.
    /// </summary>
    internal static unsafe void DoDataExchange(CLibMensajes* dialogo, CDataExchange* pDX) {
        DDX_Text(pDX, 51300, (ATL.CStringT*)((byte*)dialogo + 116));
        DDV_MaxChars(pDX, (ATL.CStringT*)((byte*)dialogo + 116), 500);
        DDX_Text(pDX, 51301, (ATL.CStringT*)((byte*)dialogo + 120));
        DDV_MaxChars(pDX, (ATL.CStringT*)((byte*)dialogo + 120), 100);
    }

    /// <summary>
    /// Supplies the message map of the messages dialog to MFC routing.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMap(CLibMensajes* dialogo) {
        return CLibMensajesMessageMap();
    }

    /// <summary>
    /// Runs the base dialog initialisation before LibTraducirVentana, so the window and its
    /// controls exist when that call processes them. Returning 1 lets Windows set the default
    /// focus.
    /// </summary>
    internal static unsafe int OnInitDialog(CLibMensajes* dialogo) {
        OnInitDialog((CDialog*)dialogo);
        LibTraducirVentana((CDialog*)dialogo);
        return 1;
    }
}
