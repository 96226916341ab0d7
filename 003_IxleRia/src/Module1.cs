/*
 * Manages native linked lists whose nodes are raw memory blocks addressed by fixed byte offsets.
 * Init methods write default values into a freshly allocated block. The AddTransNode overloads
 * allocate with @new, run the matching Init, copy the caller's values into their offsets and link
 * the node into a doubly linked list reached through a pointer to its head. The CountTransList
 * overloads walk the forward link, while the Free and Delete overloads walk it releasing each node
 * and then set the head to null. Nested lists are released from the inside out, so deleting a
 * _PKTRANS list also deletes its _TRANS lists, their _PERF lists and any block a _PERF node holds.
 */
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Walks the list by the forward link at offset 176 and releases each node with free, so the
    /// nodes must come from an allocator that free matches. The head is set to null afterwards, so
    /// the caller's list reads as empty instead of pointing at freed memory. Returns true in every
    /// case, including an empty list.
    /// </summary>
    internal unsafe static bool FreeAlineacionesList(CAlineaciones* alineaciones, _EJEV6** list)
    {
        _EJEV6* node = *list;
        if (node != null)
        {
            _EJEV6* next;
            do
            {
                // The next link is read before free because the node may not be read once
                // released. For A, B, C: take B then free A, take C then free B, take null then
                // free C, and the loop stops.
                next = *(_EJEV6**)((byte*)node + 176);
                free(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Same walk as the overload above, with the forward link of _CADENAERRORES at offset 112.
    /// </summary>
    internal unsafe static bool FreeAlineacionesList(CAlineaciones* alineaciones, _CADENAERRORES** list)
    {
        _CADENAERRORES* node = *list;
        if (node != null)
        {
            _CADENAERRORES* next;
            do
            {
                next = *(_CADENAERRORES**)((byte*)node + 112);
                free(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Same walk, with the forward link of _PUNTOSREPLANTEO at offset 108.
    /// </summary>
    internal unsafe static bool FreeAlineacionesList(CAlineaciones* alineaciones, _PUNTOSREPLANTEO** list)
    {
        _PUNTOSREPLANTEO* node = *list;
        if (node != null)
        {
            _PUNTOSREPLANTEO* next;
            do
            {
                next = *(_PUNTOSREPLANTEO**)((byte*)node + 108);
                free(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Resets a Planta block in place: the bytes at 8 and 9 become zero, the nine doubles from 16
    /// to 80 become 0.0, the doubles at 88 and 96 become -1.0 and the ints at 104 and 108 become 0.
    /// It returns the fixed value 5100 whatever planta holds, and no other byte of the block is
    /// written.
    /// </summary>
    internal unsafe static short InitPlanta(Planta* planta)
    {
        *(sbyte*)((byte*)planta + 8) = 0;
        *(sbyte*)((byte*)planta + 9) = 0;
        *(double*)((byte*)planta + 32) = 0.0;
        *(double*)((byte*)planta + 24) = 0.0;
        *(double*)((byte*)planta + 16) = 0.0;
        *(double*)((byte*)planta + 56) = 0.0;
        *(double*)((byte*)planta + 48) = 0.0;
        *(double*)((byte*)planta + 40) = 0.0;
        *(double*)((byte*)planta + 80) = 0.0;
        *(double*)((byte*)planta + 72) = 0.0;
        *(double*)((byte*)planta + 64) = 0.0;
        *(double*)((byte*)planta + 96) = -1.0;
        *(double*)((byte*)planta + 88) = -1.0;
        *(int*)((byte*)planta + 108) = 0;
        *(int*)((byte*)planta + 104) = 0;
        return 5100;
    }

    /// <summary>
    /// Gives a 64-byte grid node the defaults for the layout AddTransNode fills: block pointer at
    /// 0, marcado at 4, the des point at 8 to 24, the ter point at 32 to 48, next at 56 and
    /// previous at 60. The zero block pointer is what lets DeleteTransList skip the free for nodes
    /// created without a block. Returns the same pointer.
    /// </summary>
    internal unsafe static _STPTALUDGRID* InitStPtTaludGrid(_STPTALUDGRID* grid)
    {
        *(int*)grid = 0;
        *(sbyte*)((byte*)grid + 4) = 0;
        *(double*)((byte*)grid + 48) = 0.0;
        *(double*)((byte*)grid + 40) = 0.0;
        *(double*)((byte*)grid + 32) = 0.0;
        *(double*)((byte*)grid + 24) = 0.0;
        *(double*)((byte*)grid + 16) = 0.0;
        *(double*)((byte*)grid + 8) = 0.0;
        *(int*)((byte*)grid + 56) = 0;
        *(int*)((byte*)grid + 60) = 0;
        return grid;
    }

    /// <summary>
    /// Writes zero to the leading byte at 0, 272, 528, 784 and 1041, sets the byte at 1040 to 1,
    /// and clears the ints at 256 and 1300 and the double at 264. All other bytes keep their
    /// previous contents, so code that reads them must set them first.
    /// </summary>
    internal unsafe static _ASOCIADOS* InitAsociados(_ASOCIADOS* asociados)
    {
        *(sbyte*)asociados = 0;
        *(sbyte*)((byte*)asociados + 272) = 0;
        *(sbyte*)((byte*)asociados + 528) = 0;
        *(sbyte*)((byte*)asociados + 784) = 0;
        *(sbyte*)((byte*)asociados + 1041) = 0;
        *(sbyte*)((byte*)asociados + 1040) = 1;
        *(int*)((byte*)asociados + 1300) = 0;
        *(int*)((byte*)asociados + 256) = 0;
        *(double*)((byte*)asociados + 264) = 0.0;
        return asociados;
    }

    /// <summary>
    /// Block defaults: the ints at 0 and 8 start at -1, the doubles at 16 and 24 at 1.0 and those
    /// at 32, 40 and 48 at 0.0. It returns the same pointer so it can be applied directly to a
    /// fresh allocation.
    /// </summary>
    internal unsafe static _BLOQUE* InitBloque(_BLOQUE* bloque)
    {
        *(int*)bloque = -1;
        *(sbyte*)((byte*)bloque + 4) = 0;
        *(int*)((byte*)bloque + 8) = -1;
        *(double*)((byte*)bloque + 16) = 1.0;
        *(double*)((byte*)bloque + 24) = 1.0;
        *(double*)((byte*)bloque + 32) = 0.0;
        *(double*)((byte*)bloque + 40) = 0.0;
        *(double*)((byte*)bloque + 48) = 0.0;
        return bloque;
    }

    /// <summary>
    /// Sets a 72-byte _PERF to defaults in the layout AddTransNode writes: capa 0, codigo 4, orden
    /// 8, dcodigo 12 (starting at -1), dorden 16, block pointer 20, ver 24 (starting at 1), marcado
    /// 25, the point at 32 to 48, papa 56, next 60 and previous 64. The zero at 20 keeps
    /// DeleteTransList from freeing a block the node never received.
    /// </summary>
    internal unsafe static _PERF* InitPerf(_PERF* perf)
    {
        *(int*)perf = 0;
        *(int*)((byte*)perf + 4) = 0;
        *(int*)((byte*)perf + 12) = -1;
        *(int*)((byte*)perf + 20) = 0;
        *(sbyte*)((byte*)perf + 24) = 1;
        *(sbyte*)((byte*)perf + 25) = 0;
        *(double*)((byte*)perf + 48) = 0.0;
        *(double*)((byte*)perf + 40) = 0.0;
        *(double*)((byte*)perf + 32) = 0.0;
        *(int*)((byte*)perf + 56) = 0;
        *(int*)((byte*)perf + 8) = 0;
        *(int*)((byte*)perf + 16) = 0;
        *(int*)((byte*)perf + 64) = 0;
        *(int*)((byte*)perf + 60) = 0;
        return perf;
    }

    /// <summary>
    /// Sets a 20-byte _TRANS: indice at 0, ver at 4 starting as 1, and the _PERF list at 8, next at
    /// 12 and previous at 16 all empty, so a fresh node owns no list and links to nothing.
    /// </summary>
    internal unsafe static _TRANS* InitTrans(_TRANS* trans)
    {
        *(int*)trans = 0;
        *(sbyte*)((byte*)trans + 4) = 1;
        *(int*)((byte*)trans + 8) = 0;
        *(int*)((byte*)trans + 16) = 0;
        *(int*)((byte*)trans + 12) = 0;
        return trans;
    }

    /// <summary>
    /// Sets a 288-byte _PKTRANS: pk at 0, marcado at 8, the description text from 9 with its first
    /// byte zero, color at 268 starting at 7, the _TRANS list at 272, the tree item at 276, next at
    /// 280 and previous at 284.
    /// </summary>
    internal unsafe static _PKTRANS* InitPkTrans(_PKTRANS* pkTrans)
    {
        *(double*)pkTrans = 0.0;
        *(sbyte*)((byte*)pkTrans + 8) = 0;
        *(sbyte*)((byte*)pkTrans + 9) = 0;
        *(int*)((byte*)pkTrans + 268) = 7;
        *(int*)((byte*)pkTrans + 272) = 0;
        *(int*)((byte*)pkTrans + 276) = 0;
        *(int*)((byte*)pkTrans + 284) = 0;
        *(int*)((byte*)pkTrans + 280) = 0;
        return pkTrans;
    }

    /// <summary>
    /// Resets a _SUBVOL, whose forward link lies at 112 as the walks below use it. That link and
    /// the int at 116 start as 0, so a fresh node ends a list. The int at 104 starts at 2, the byte
    /// at 81 at 1, and the other written fields at zero.
    /// </summary>
    internal unsafe static _SUBVOL* InitSubVol(_SUBVOL* subVol)
    {
        *(sbyte*)subVol = 0;
        *(int*)((byte*)subVol + 36) = 0;
        *(int*)((byte*)subVol + 32) = 0;
        *(sbyte*)((byte*)subVol + 80) = 0;
        *(sbyte*)((byte*)subVol + 81) = 1;
        *(double*)((byte*)subVol + 96) = 0.0;
        *(double*)((byte*)subVol + 88) = 0.0;
        *(int*)((byte*)subVol + 104) = 2;
        *(int*)((byte*)subVol + 40) = 0;
        *(double*)((byte*)subVol + 56) = 0.0;
        *(double*)((byte*)subVol + 48) = 0.0;
        *(sbyte*)((byte*)subVol + 44) = 0;
        *(double*)((byte*)subVol + 64) = 0.0;
        *(double*)((byte*)subVol + 72) = 0.0;
        *(sbyte*)((byte*)subVol + 108) = 0;
        *(int*)((byte*)subVol + 116) = 0;
        *(int*)((byte*)subVol + 112) = 0;
        return subVol;
    }

    /// <summary>
    /// Resets a _VOL: the bytes at 0 and 255 become zero and the ints from 512 to 524 are cleared,
    /// which leaves the _SUBVOL list at 512 empty and the forward link at 520 null.
    /// </summary>
    internal unsafe static _VOL* InitVol(_VOL* vol)
    {
        *(sbyte*)vol = 0;
        *(sbyte*)((byte*)vol + 255) = 0;
        *(int*)((byte*)vol + 512) = 0;
        *(int*)((byte*)vol + 516) = 0;
        *(int*)((byte*)vol + 524) = 0;
        *(int*)((byte*)vol + 520) = 0;
        return vol;
    }

    /// <summary>
    /// The list at 260, which is handed to FreeRpksList on delete, and the next link at 268 start empty.
    /// </summary>
    internal unsafe static _TRNRPKS* InitTrnRpks(_TRNRPKS* trnRpks)
    {
        *(int*)trnRpks = 0;
        *(sbyte*)((byte*)trnRpks + 4) = 0;
        *(int*)((byte*)trnRpks + 260) = 0;
        *(int*)((byte*)trnRpks + 264) = 0;
        *(int*)((byte*)trnRpks + 272) = 0;
        *(int*)((byte*)trnRpks + 268) = 0;
        return trnRpks;
    }

    /// <summary>
    /// Resets a _ITEMBLOQUE, zeroing the ints at 0 and 4, the leading bytes at 8 and 264, the
    /// doubles at 520 and 528 and the ints from 536 to 548. The forward link the walks use is the
    /// one at 544.
    /// </summary>
    internal unsafe static _ITEMBLOQUE* InitItemBloque(_ITEMBLOQUE* item)
    {
        *(int*)item = 0;
        *(int*)((byte*)item + 4) = 0;
        *(sbyte*)((byte*)item + 8) = 0;
        *(sbyte*)((byte*)item + 264) = 0;
        *(double*)((byte*)item + 520) = 0.0;
        *(double*)((byte*)item + 528) = 0.0;
        *(int*)((byte*)item + 536) = 0;
        *(int*)((byte*)item + 540) = 0;
        *(int*)((byte*)item + 548) = 0;
        *(int*)((byte*)item + 544) = 0;
        return item;
    }

    /// <summary>
    /// Releases a grid list. For each node the block pointer at offset 0 is freed with free when
    /// non-null, and the node itself is released with delete. Because the block goes with the node,
    /// a block given to AddTransNode belongs to that node from then on and must not be freed
    /// elsewhere or shared with another node.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _STPTALUDGRID** list)
    {
        _STPTALUDGRID* node = *list;
        if (node != null)
        {
            void* bloque;
            _STPTALUDGRID* next;
            do
            {
                // Both the next link and the block pointer are read before delete, since neither
                // may be read from the node after it is released.
                next = *(_STPTALUDGRID**)((byte*)node + 56);
                bloque = *(void**)node;
                if (bloque != null) free(bloque);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _STPTALUD list in two passes. The first releases each node's grid list at 280
    /// through the overload above, and the second deletes the nodes, reading the link at 284 before
    /// each delete. For two nodes with three grid points each, the six grid points and their blocks
    /// go first, then the two nodes.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _STPTALUD** list)
    {
        _STPTALUD* current = *list;
        if (current != null)
        {
            do
            {
                DeleteTransList(trans, (_STPTALUDGRID**)((byte*)current + 280));
                current = *(_STPTALUD**)((byte*)current + 284);
            }
            while (current != null);
        }
        _STPTALUD* node = *list;
        if (node != null)
        {
            _STPTALUD* next;
            do
            {
                next = *(_STPTALUD**)((byte*)node + 284);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _PERF list: the block pointer at 20 is freed with free when non-null, then the
    /// node is deleted, with the link at 60 read first. papa at 56 is not followed, so a parent
    /// node is released only by the walk of the list that holds it.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _PERF** list)
    {
        _PERF* node = *list;
        if (node != null)
        {
            void* bloque;
            _PERF* next;
            do
            {
                next = *(_PERF**)((byte*)node + 60);
                bloque = *(void**)((byte*)node + 20);
                if (bloque != null) free(bloque);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _PKTRANS list and everything under it. The first pass hands each node's _TRANS
    /// list at 272 to the _TRANS overload, which in turn releases each _PERF list, and the second
    /// pass deletes the nodes by the link at 280. A _TRANS list given as primero to AddTransNode is
    /// therefore released with that node.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _PKTRANS** list)
    {
        _PKTRANS* current = *list;
        if (current != null)
        {
            do
            {
                DeleteTransList(trans, (_TRANS**)((byte*)current + 272));
                current = *(_PKTRANS**)((byte*)current + 280);
            }
            while (current != null);
        }
        _PKTRANS* node = *list;
        if (node != null)
        {
            _PKTRANS* next;
            do
            {
                next = *(_PKTRANS**)((byte*)node + 280);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _TRANS list: each node's _PERF list at 8 goes first, then the nodes by the link
    /// at 12. A _PERF list given as per to AddTransNode is released here, so it must not also be
    /// released through another list.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _TRANS** list)
    {
        _TRANS* current = *list;
        if (current != null)
        {
            do
            {
                DeleteTransList(trans, (_PERF**)((byte*)current + 8));
                current = *(_TRANS**)((byte*)current + 12);
            }
            while (current != null);
        }
        _TRANS* node = *list;
        if (node != null)
        {
            _TRANS* next;
            do
            {
                next = *(_TRANS**)((byte*)node + 12);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Deletes each _CONFIGTRANS by its forward link at 1056. This overload follows no nested list
    /// inside these nodes.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _CONFIGTRANS** list)
    {
        _CONFIGTRANS* node = *list;
        if (node != null)
        {
            _CONFIGTRANS* next;
            do
            {
                next = *(_CONFIGTRANS**)((byte*)node + 1056);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Deletes each _SUBVOL by its link at 112 and empties the head. The _VOL overload also calls
    /// it for each volume's list.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _SUBVOL** list)
    {
        _SUBVOL* node = *list;
        if (node != null)
        {
            _SUBVOL* next;
            do
            {
                next = *(_SUBVOL**)((byte*)node + 112);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _VOL list in one pass: for each node it reads the link at 520, releases the
    /// _SUBVOL list at 512 and then deletes the node. The link must be read first because the node
    /// is gone by the end of the iteration.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _VOL** list)
    {
        _VOL* node = *list;
        if (node != null)
        {
            _VOL* next;
            do
            {
                next = *(_VOL**)((byte*)node + 520);
                DeleteTransList(trans, (_SUBVOL**)((byte*)node + 512));
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// When the list is non-empty, trans must point to a valid CTrans. Its part at offset 1968 is
    /// passed to FreeRpksList together with each node's list at 260, before any node is deleted.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _TRNRPKS** list)
    {
        _TRNRPKS* current = *list;
        _TRNRPKS* node, next;
        if (current != null)
        {
            CGeometria* geometria = (CGeometria*)((byte*)trans + 1968);
            do
            {
                FreeRpksList(geometria, (_RPKS**)((byte*)current + 260));
                current = *(_TRNRPKS**)((byte*)current + 268);
            }
            while (current != null);
        }
        node = *list;
        if (node != null)
        {
            do
            {
                next = *(_TRNRPKS**)((byte*)node + 268);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Deletes each _ITEMBLOQUE by its link at 544. It is also the inner step of the _TRNBLOQUE
    /// overload.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _ITEMBLOQUE** list)
    {
        _ITEMBLOQUE* node = *list;
        if (node != null)
        {
            _ITEMBLOQUE* next;
            do
            {
                next = *(_ITEMBLOQUE**)((byte*)node + 544);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Releases a _TRNBLOQUE list: first each node's _ITEMBLOQUE list at 256, then the nodes by
    /// their link at 264.
    /// </summary>
    internal unsafe static bool DeleteTransList(CTrans* trans, _TRNBLOQUE** list)
    {
        _TRNBLOQUE* current = *list;
        if (current != null)
        {
            do
            {
                DeleteTransList(trans, (_ITEMBLOQUE**)((byte*)current + 256));
                current = *(_TRNBLOQUE**)((byte*)current + 264);
            }
            while (current != null);
        }
        _TRNBLOQUE* node = *list;
        if (node != null)
        {
            _TRNBLOQUE* next;
            do
            {
                next = *(_TRNBLOQUE**)((byte*)node + 264);
                delete(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }

    /// <summary>
    /// Counts nodes by following the link at 56 from first. A null first gives 0, and a list A, B,
    /// C gives 3. The walk stops only at a null link, so the list must end in one.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _STPTALUDGRID* first)
    {
        _STPTALUDGRID* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_STPTALUDGRID**)((byte*)node + 56);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the link at 284.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _STPTALUD* first)
    {
        _STPTALUD* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_STPTALUD**)((byte*)node + 284);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the _PERF link at 60.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _PERF* first)
    {
        _PERF* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_PERF**)((byte*)node + 60);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the _TRANS link at 12.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _TRANS* first)
    {
        _TRANS* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_TRANS**)((byte*)node + 12);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the _PKTRANS link at 280.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _PKTRANS* first)
    {
        _PKTRANS* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_PKTRANS**)((byte*)node + 280);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    internal unsafe static int CountTransList(CTrans* trans, _CONFIGTRANS* first)
    {
        _CONFIGTRANS* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_CONFIGTRANS**)((byte*)node + 1056);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    internal unsafe static int CountTransList(CTrans* trans, _SUBVOL* first)
    {
        _SUBVOL* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_SUBVOL**)((byte*)node + 112);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the _VOL link at 520. Each volume's _SUBVOL list at 512 is not included.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _VOL* first)
    {
        _VOL* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_VOL**)((byte*)node + 520);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    internal unsafe static int CountTransList(CTrans* trans, _TRNRPKS* first)
    {
        _TRNRPKS* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_TRNRPKS**)((byte*)node + 268);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    internal unsafe static int CountTransList(CTrans* trans, _ITEMBLOQUE* first)
    {
        _ITEMBLOQUE* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_ITEMBLOQUE**)((byte*)node + 544);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Same count over the _TRNBLOQUE link at 264. The items inside each block are not included.
    /// </summary>
    internal unsafe static int CountTransList(CTrans* trans, _TRNBLOQUE* first)
    {
        _TRNBLOQUE* node;
        int count = 0;
        node = first;
        if (first != null)
        {
            do
            {
                node = *(_TRNBLOQUE**)((byte*)node + 264);
                ++count;
            }
            while (node != null);
        }
        return count;
    }

    /// <summary>
    /// Creates a grid point and links it into *lista. If the list is empty, the node becomes the
    /// head and posicion and insertar are ignored. A null posicion stands for the last node. Returns
    /// null, with the list unchanged, when allocation fails.
    /// </summary>
    internal unsafe static _STPTALUDGRID* AddTransNode(CTrans* trans, _STPTALUDGRID** lista, _STPTALUDGRID* posicion, bool insertar, double* des, double* ter, bool marcado, _BLOQUE* bloque)
    {
        _STPTALUDGRID* node;
        _STPTALUDGRID* next;
        // 64 bytes cover every offset written below, up to the previous link at 60.
        _STPTALUDGRID* memory = (_STPTALUDGRID*)@new(64u);
        bool constructed = false;
        // If InitStPtTaludGrid throws, constructed stays false and the finally block deletes the
        // raw block before the exception continues. On success the block is kept as the node. A
        // failed allocation gives a null node without any exception.
        try
        {
            if (memory != null)
            {
                node = InitStPtTaludGrid(memory);
            }
            else
            {
                node = null;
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
        // Nothing has been linked yet, so returning here leaves *lista untouched.
        if (node == null) return null;
        // des and ter each supply three doubles. A null pointer keeps the zeros from
        // InitStPtTaludGrid.
        if (des != null)
        {
            *(double*)((byte*)node + 8) = des[0];
            *(double*)((byte*)node + 16) = des[1];
            *(double*)((byte*)node + 24) = des[2];
        }
        if (ter != null)
        {
            *(double*)((byte*)node + 32) = ter[0];
            *(double*)((byte*)node + 40) = ter[1];
            *(double*)((byte*)node + 48) = ter[2];
        }
        // A null bloque leaves offset 0 at zero, so deleting the node later frees no block.
        if (bloque != null)
        {
            *(_BLOQUE**)node = bloque;
        }
        *(bool*)((byte*)node + 4) = marcado;
        *(_STPTALUDGRID**)((byte*)node + 56) = null;
        *(_STPTALUDGRID**)((byte*)node + 60) = null;
        _STPTALUDGRID* previous;
        _STPTALUDGRID* first = *lista;
        if (first == null)
        {
            *lista = node;
            return node;
        }
        // Example: for the list A, B with posicion null, the walk stops at B. With insertar false
        // the node is appended, giving A, B, new. With insertar true it is spliced before B,
        // giving A, new, B.
        if (posicion == null)
        {
            posicion = first;
            next = *(_STPTALUDGRID**)((byte*)posicion + 56);
            if (next != null)
            {
                do
                {
                    posicion = next;
                    next = *(_STPTALUDGRID**)((byte*)posicion + 56);
                }
                while (next != null);
            }
        }
        // The node is appended only when posicion is the tail and insertar is false. In every other
        // case it goes before posicion, even when insertar is false. posicion must belong to this same
        // list.
        if (*(_STPTALUDGRID**)((byte*)posicion + 56) == null && insertar == false)
        {
            *(_STPTALUDGRID**)((byte*)posicion + 56) = node;
            *(_STPTALUDGRID**)((byte*)node + 60) = posicion;
            return node;
        }
        // When posicion is the head, the new node takes its place through *lista. Otherwise it is
        // spliced between previous and posicion, with all four links updated.
        previous = *(_STPTALUDGRID**)((byte*)posicion + 60);
        if (previous == null)
        {
            *lista = node;
            *(_STPTALUDGRID**)((byte*)node + 56) = posicion;
            *(_STPTALUDGRID**)((byte*)posicion + 60) = node;
            return node;
        }
        *(_STPTALUDGRID**)((byte*)previous + 56) = node;
        *(_STPTALUDGRID**)((byte*)node + 60) = previous;
        *(_STPTALUDGRID**)((byte*)node + 56) = posicion;
        *(_STPTALUDGRID**)((byte*)posicion + 60) = node;
        return node;
    }

    internal unsafe static _STPTALUD* AddTransNode(CTrans* trans, _STPTALUD** lista, _STPTALUD* posicion, bool insertar, int indice, int capa, sbyte* nombre, bool desmonte, bool repetir, int dcodigo, int dorden, _STPTALUDGRID* inicio)
    {
        _STPTALUD* node;
        _STPTALUD* next;
        // 292 bytes cover the fields written below, up to the previous link at 288.
        _STPTALUD* memory = (_STPTALUD*)@new(292u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                // Fields not written below keep whatever InitStPtTalud leaves. For example, the grid list at
                // 280 does so when inicio is null.
                node = InitStPtTalud(memory);
            }
            else
            {
                node = null;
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
        if (node == null) return null;
        _STPTALUD* previous;
        _STPTALUD* first;
        if (nombre != null)
        {
            // nombre is copied byte by byte up to and including its zero terminator, with no
            // length bound. Because capa starts at 260, the text must fit in the 256 bytes from
            // offset 4.
            sbyte* source = nombre;
            sbyte* target = (sbyte*)((byte*)node + 4);
            sbyte character;
            do
            {
                character = *source;
                *target = character;
                source = source + 1;
                target = target + 1;
            }
            while (character != 0);
        }
        // A non-null inicio hands the whole grid list to this node, and DeleteTransList on the
        // _STPTALUD list later releases it.
        if (inicio != null)
        {
            *(_STPTALUDGRID**)((byte*)node + 280) = inicio;
        }
        *(int*)node = indice;
        *(int*)((byte*)node + 260) = capa;
        *(bool*)((byte*)node + 264) = desmonte;
        *(bool*)((byte*)node + 276) = repetir;
        *(int*)((byte*)node + 268) = dcodigo;
        *(int*)((byte*)node + 272) = dorden;
        *(_STPTALUD**)((byte*)node + 284) = null;
        *(_STPTALUD**)((byte*)node + 288) = null;
        // Linking works as in the grid overload. An empty list takes the node as its head, and a
        // null posicion means the tail. The tail with insertar false gets the node appended after
        // it, and any other case inserts it before posicion.
        first = *lista;
        if (first == null)
        {
            *lista = node;
            return node;
        }
        if (posicion == null)
        {
            posicion = first;
            next = *(_STPTALUD**)((byte*)posicion + 284);
            if (next != null)
            {
                do
                {
                    posicion = next;
                    next = *(_STPTALUD**)((byte*)posicion + 284);
                }
                while (next != null);
            }
        }
        if (*(_STPTALUD**)((byte*)posicion + 284) == null && insertar == false)
        {
            *(_STPTALUD**)((byte*)posicion + 284) = node;
            *(_STPTALUD**)((byte*)node + 288) = posicion;
            return node;
        }
        previous = *(_STPTALUD**)((byte*)posicion + 288);
        if (previous == null)
        {
            *lista = node;
            *(_STPTALUD**)((byte*)node + 284) = posicion;
            *(_STPTALUD**)((byte*)posicion + 288) = node;
            return node;
        }
        *(_STPTALUD**)((byte*)previous + 284) = node;
        *(_STPTALUD**)((byte*)node + 288) = previous;
        *(_STPTALUD**)((byte*)node + 284) = posicion;
        *(_STPTALUD**)((byte*)posicion + 288) = node;
        return node;
    }

    internal unsafe static _PERF* AddTransNode(CTrans* trans, _PERF** lista, _PERF* posicion, bool insertar, double* punto, bool ver, int codigo, int dcodigo, int capa, bool marcado, _PERF* papa, _BLOQUE* bloque, int orden, int dorden)
    {
        _PERF* node;
        _PERF* next;
        // 72 bytes hold the fields up to the previous link at 64.
        _PERF* memory = (_PERF*)@new(72u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                node = InitPerf(memory);
            }
            else
            {
                node = null;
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
        if (node == null) return null;
        // punto supplies three doubles copied to 32, 40 and 48. A null punto keeps them at 0.0.
        if (punto != null)
        {
            *(double*)((byte*)node + 32) = punto[0];
            *(double*)((byte*)node + 40) = punto[1];
            *(double*)((byte*)node + 48) = punto[2];
        }
        // papa is stored as a plain pointer. Neither the linking here nor DeleteTransList follows
        // it.
        if (papa != null)
        {
            *(_PERF**)((byte*)node + 56) = papa;
        }
        // A non-null bloque then belongs to the node and is freed with free when the _PERF list is
        // deleted.
        if (bloque != null)
        {
            *(_BLOQUE**)((byte*)node + 20) = bloque;
        }
        *(bool*)((byte*)node + 24) = ver;
        *(int*)((byte*)node + 4) = codigo;
        *(int*)((byte*)node + 12) = dcodigo;
        *(int*)node = capa;
        *(bool*)((byte*)node + 25) = marcado;
        *(int*)((byte*)node + 8) = orden;
        *(int*)((byte*)node + 16) = dorden;
        *(_PERF**)((byte*)node + 60) = null;
        *(_PERF**)((byte*)node + 64) = null;
        _PERF* previous;
        _PERF* first = *lista;
        if (first == null)
        {
            *lista = node;
            return node;
        }
        // With posicion null the loop ends on the tail, whose link at 60 is null. For a
        // single-node list it stops at the head without iterating.
        if (posicion == null)
        {
            posicion = first;
            next = *(_PERF**)((byte*)posicion + 60);
            if (next != null)
            {
                do
                {
                    posicion = next;
                    next = *(_PERF**)((byte*)posicion + 60);
                }
                while (next != null);
            }
        }
        if (*(_PERF**)((byte*)posicion + 60) == null && insertar == false)
        {
            *(_PERF**)((byte*)posicion + 60) = node;
            *(_PERF**)((byte*)node + 64) = posicion;
            return node;
        }
        previous = *(_PERF**)((byte*)posicion + 64);
        if (previous == null)
        {
            *lista = node;
            *(_PERF**)((byte*)node + 60) = posicion;
            *(_PERF**)((byte*)posicion + 64) = node;
            return node;
        }
        *(_PERF**)((byte*)previous + 60) = node;
        *(_PERF**)((byte*)node + 64) = previous;
        *(_PERF**)((byte*)node + 60) = posicion;
        *(_PERF**)((byte*)posicion + 64) = node;
        return node;
    }

    internal unsafe static _PKTRANS* AddTransNode(CTrans* trans, _PKTRANS** lista, _PKTRANS* posicion, bool insertar, double pk, sbyte* descripcion, int color, bool marcado, _TREEITEM* item, _TRANS* primero)
    {
        _PKTRANS* node;
        _PKTRANS* next;
        // 288 bytes fit the description from offset 9 and the fields up to the previous link at
        // 284.
        _PKTRANS* memory = (_PKTRANS*)@new(288u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                node = InitPkTrans(memory);
            }
            else
            {
                node = null;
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
        if (node == null) return null;
        *(double*)node = pk;
        _PKTRANS* previous;
        _PKTRANS* first;
        // descripcion is copied with its terminator and no bound. color sits at 268, so the text
        // must fit in the 259 bytes from offset 9.
        if (descripcion != null)
        {
            sbyte* source = descripcion;
            sbyte* target = (sbyte*)((byte*)node + 9);
            sbyte character;
            do
            {
                character = *source;
                *target = character;
                source = source + 1;
                target = target + 1;
            }
            while (character != 0);
        }
        *(int*)((byte*)node + 268) = color;
        *(bool*)((byte*)node + 8) = marcado;
        *(_TREEITEM**)((byte*)node + 276) = item;
        *(_TRANS**)((byte*)node + 272) = primero;
        *(_PKTRANS**)((byte*)node + 280) = null;
        *(_PKTRANS**)((byte*)node + 284) = null;
        // primero and item are stored even when null, unlike the optional pointers of the grid and
        // _PERF overloads. A _TRANS list given as primero is released together with this node.
        first = *lista;
        if (first == null)
        {
            *lista = node;
            return node;
        }
        if (posicion == null)
        {
            posicion = first;
            next = *(_PKTRANS**)((byte*)posicion + 280);
            if (next != null)
            {
                do
                {
                    posicion = next;
                    next = *(_PKTRANS**)((byte*)posicion + 280);
                }
                while (next != null);
            }
        }
        if (*(_PKTRANS**)((byte*)posicion + 280) == null && insertar == false)
        {
            *(_PKTRANS**)((byte*)posicion + 280) = node;
            *(_PKTRANS**)((byte*)node + 284) = posicion;
            return node;
        }
        previous = *(_PKTRANS**)((byte*)posicion + 284);
        if (previous == null)
        {
            *lista = node;
            *(_PKTRANS**)((byte*)node + 280) = posicion;
            *(_PKTRANS**)((byte*)posicion + 284) = node;
            return node;
        }
        *(_PKTRANS**)((byte*)previous + 280) = node;
        *(_PKTRANS**)((byte*)node + 284) = previous;
        *(_PKTRANS**)((byte*)node + 280) = posicion;
        *(_PKTRANS**)((byte*)posicion + 284) = node;
        return node;
    }

    internal unsafe static _TRANS* AddTransNode(CTrans* trans, _TRANS** lista, _TRANS* posicion, bool insertar, int indice, bool ver, bool editar, _PERF* per)
    {
        _TRANS* node;
        _TRANS* next;
        // 20 bytes: indice 0, ver 4, editar 5, the _PERF list 8, next 12 and previous 16.
        _TRANS* memory = (_TRANS*)@new(20u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                node = InitTrans(memory);
            }
            else
            {
                node = null;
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
        // per is stored as given, so the node takes over that _PERF list, and DeleteTransList on
        // the _TRANS list releases it.
        if (node == null) return null;
        *(int*)node = indice;
        *(_PERF**)((byte*)node + 8) = per;
        *(bool*)((byte*)node + 4) = ver;
        *(bool*)((byte*)node + 5) = editar;
        *(_TRANS**)((byte*)node + 12) = null;
        *(_TRANS**)((byte*)node + 16) = null;
        _TRANS* previous;
        _TRANS* first = *lista;
        if (first == null)
        {
            *lista = node;
            return node;
        }
        // Tail search and linking match the other overloads, with next at 12 and previous at 16.
        // For example, insertar true with posicion at the head makes the new node the head through
        // *lista.
        if (posicion == null)
        {
            posicion = first;
            next = *(_TRANS**)((byte*)posicion + 12);
            if (next != null)
            {
                do
                {
                    posicion = next;
                    next = *(_TRANS**)((byte*)posicion + 12);
                }
                while (next != null);
            }
        }
        if (*(_TRANS**)((byte*)posicion + 12) == null && insertar == false)
        {
            *(_TRANS**)((byte*)posicion + 12) = node;
            *(_TRANS**)((byte*)node + 16) = posicion;
            return node;
        }
        previous = *(_TRANS**)((byte*)posicion + 16);
        if (previous == null)
        {
            *lista = node;
            *(_TRANS**)((byte*)node + 12) = posicion;
            *(_TRANS**)((byte*)posicion + 16) = node;
            return node;
        }
        *(_TRANS**)((byte*)previous + 12) = node;
        *(_TRANS**)((byte*)node + 16) = previous;
        *(_TRANS**)((byte*)node + 12) = posicion;
        *(_TRANS**)((byte*)posicion + 16) = node;
        return node;
    }

    /// <summary>
    /// Frees each _TRANSV with free, taking the link at 12 before each release, then sets the head
    /// to null. Returns true in every case.
    /// </summary>
    internal unsafe static bool FreeTransVList(CTrans* trans, _TRANSV** list)
    {
        _TRANSV* node = *list;
        if (node != null)
        {
            _TRANSV* next;
            do
            {
                next = *(_TRANSV**)((byte*)node + 12);
                free(node);
                node = next;
            }
            while (next != null);
        }
        *list = null;
        return true;
    }
}
