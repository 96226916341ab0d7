using System;
using System.Runtime.InteropServices;

partial class Module1{
 /// <summary>
 /// Copies up to and including the terminating zero; the destination must be large enough for the
 /// source string.
 /// </summary>
 private static unsafe void CopyCString(byte* destination, byte* source){
 byte character;
 do {
  character = *source;
  *destination = character;
  source++;
  destination++;
 } while (character != 0);
}

 internal static unsafe CBorrarArea* CopyCBorrarArea(CBorrarArea* target, CBorrarArea* source){
 byte* to = (byte*) target;
 byte* from = (byte*) source;
 CopyCString(to + 4, from + 4);
 to[2004] = from[2004];
 to[2005] = from[2005];
 *(int*) (to + 2008) = *(int*) (from + 2008);
 for (int i = 2012; i <= 2019; i++)
 {
  to[i] = from[i];
 }
 CopyCString(to + 2020, from + 2020);
 to[2276] = from[2276];
 CopyCString(to + 2277, from + 2277);
 CopyCString(to + 2533, from + 2533);
 return target;
}

 internal static unsafe CRuntimeClass* CLibSeleccionarColorDlgBaseClass(){
return CDialogRuntimeClass();
}

 internal static unsafe void DoDataExchange(CLibSeleccionarColorDlg* colorDlg, CDataExchange* pDX){
byte* dialog = (byte*) colorDlg;
DDX_Control(pDX, 51161, ( CWnd*) (dialog + 116));
DDX_Control(pDX, 51162, ( CWnd*) (dialog + 208));
DDX_Control(pDX, 51165, ( CWnd*) (dialog + 300));
DDX_Control(pDX, 51164, ( CWnd*) (dialog + 392));
DDX_Control(pDX, 51163, ( CWnd*) (dialog + 484));
DDX_Text(pDX, 51240, ( int*) (dialog + 576));
// The value bound to 51240 must stay within 0..255; outside that range validation fails on save.
DDV_MinMaxInt(pDX, *(( int*) (dialog + 576)), 0, 255);
}

 internal static unsafe AFX_MSGMAP* GetMessageMap(CLibSeleccionarColorDlg* dialog){
return CLibSeleccionarColorDlgMessageMap();
}

 internal static unsafe void Destroy(CObject* obj){
}

 internal static unsafe CRuntimeClass* CLibCuadroColorBaseClass(){
return CWndRuntimeClass();
}

 internal static unsafe AFX_MSGMAP* GetMessageMap(CLibCuadroColor* control){
return CLibCuadroColorMessageMap();
}

 /// <summary>
 /// Copies field by field, so any field of CLineasTaludes that is not listed keeps its old value in
 /// target.
 /// </summary>
 internal static unsafe CLineasTaludes* CopyCLineasTaludes(CLineasTaludes* target, CLineasTaludes* source){
 byte* to = (byte*) target;
 byte* from = (byte*) source;
 CopyCString(to + 33, from + 33);
 CopyCString(to + 289, from + 289);
 *(double*) (to + 8) = *(double*) (from + 8);
 *(double*) (to + 16) = *(double*) (from + 16);
 *(double*) (to + 24) = *(double*) (from + 24);
 to[32] = from[32];
 *(int*) (to + 548) = *(int*) (from + 548);
 CopyCString(to + 552, from + 552);
 *(int*) (to + 808) = *(int*) (from + 808);
 *(int*) (to + 812) = *(int*) (from + 812);
 *(double*) (to + 816) = *(double*) (from + 816);
 *(double*) (to + 824) = *(double*) (from + 824);
 *(double*) (to + 832) = *(double*) (from + 832);
 return target;
}

 internal static unsafe CPonerElevacion* CopyCPonerElevacion(CPonerElevacion* target, CPonerElevacion* source){
byte* to = (byte*) target;
byte* from = (byte*) source;
*(double*) (to + 8) = *(double*) (from + 8);
to[16] = from[16];
to[17] = from[17];
to[18] = from[18];
return target;
}

 internal static unsafe void Destroy(_DGENERAL* general){
Destroy(( CObject*) (((byte*) general) + 516));
}

 internal static unsafe void Destroy(_DEFECTOCOPIARPPUNTO* defecto){
Destroy(( CObject*) (((byte*) defecto) + 264));
}

 internal static unsafe void Destroy(_DEFECTOPROPIEDADESPORCAPAS* defecto){
Destroy(( CObject*) (((byte*) defecto) + 1000));
}

 internal static unsafe CVarTerrenoInterseccion* CopyCVarTerrenoInterseccion(CVarTerrenoInterseccion* target, CVarTerrenoInterseccion* source){
 byte* to = (byte*) target;
 byte* from = (byte*) source;
 to[8] = from[8];
 *(int*) (to + 12) = *(int*) (from + 12);
 CopyCString(to + 16, from + 16);
 CopyCString(to + 272, from + 272);
 CopyCString(to + 528, from + 528);
 *(int*) (to + 784) = *(int*) (from + 784);
 *(int*) (to + 788) = *(int*) (from + 788);
 *(double*) (to + 792) = *(double*) (from + 792);
 *(double*) (to + 800) = *(double*) (from + 800);
 *(double*) (to + 808) = *(double*) (from + 808);
 *(double*) (to + 816) = *(double*) (from + 816);
 CopyCString(to + 824, from + 824);
 to[1080] = from[1080];
 *(double*) (to + 1088) = *(double*) (from + 1088);
 // The byte at 1096 is cleared rather than copied, unlike both CopyCTerrenoInterseccion overloads, which copy it.
 to[1096] = 0;
 return target;
}

 internal static unsafe CTerrenoInterseccion* CopyCTerrenoInterseccion(CTerrenoInterseccion* target, CVarTerrenoInterseccion* source){
 byte* to = (byte*) target;
 byte* from = (byte*) source;
 to[8] = from[8];
 *(int*) (to + 12) = *(int*) (from + 12);
 CopyCString(to + 16, from + 16);
 CopyCString(to + 272, from + 272);
 CopyCString(to + 528, from + 528);
 *(int*) (to + 784) = *(int*) (from + 784);
 *(int*) (to + 788) = *(int*) (from + 788);
 *(double*) (to + 792) = *(double*) (from + 792);
 *(double*) (to + 800) = *(double*) (from + 800);
 *(double*) (to + 808) = *(double*) (from + 808);
 *(double*) (to + 816) = *(double*) (from + 816);
 CopyCString(to + 824, from + 824);
 to[1080] = from[1080];
 *(double*) (to + 1088) = *(double*) (from + 1088);
 to[1096] = from[1096];
 return target;
}

 internal static unsafe CTerrenoInterseccion* CopyCTerrenoInterseccion(CTerrenoInterseccion* target, CTerrenoInterseccion* source){
 byte* to = (byte*) target;
 byte* from = (byte*) source;
 // Calls CopyPerfilList on the profile at 1908 first, copying the source's profile list (head at 1112)
 // into this one, before the scalar fields are copied.
 CopyPerfilList(( CPerfill*) (to + 1908), ( _PERFILL**) (to + 1112), *(( int*) (from + 1112)), 0d);
 to[8] = from[8];
 *(int*) (to + 12) = *(int*) (from + 12);
 CopyCString(to + 16, from + 16);
 CopyCString(to + 272, from + 272);
 CopyCString(to + 528, from + 528);
 *(int*) (to + 784) = *(int*) (from + 784);
 *(int*) (to + 788) = *(int*) (from + 788);
 *(double*) (to + 792) = *(double*) (from + 792);
 *(double*) (to + 800) = *(double*) (from + 800);
 *(double*) (to + 808) = *(double*) (from + 808);
 *(int*) (to + 1116) = *(int*) (from + 1116);
 *(double*) (to + 816) = *(double*) (from + 816);
 CopyCString(to + 824, from + 824);
 to[1080] = from[1080];
 *(double*) (to + 1088) = *(double*) (from + 1088);
 to[1096] = from[1096];
 return target;
}

 internal static unsafe void Destroy(AcRxObject* obj){
}

 internal static unsafe void Destroy(AcRxEventReactor* reactor){
}

 internal static unsafe void Destroy(AcEditorReactor* reactor){
}

 internal static unsafe AcGiDrawable.DrawableType GetDrawableType(AcGiDrawable* drawable){
return AcGiDrawable.DrawableType.kGeometry;
}

 internal static unsafe int RolloverHit(AcGiDrawable* drawable, uint nSubentId, uint nMouseFlags, int bReset){
return 0;
}

 internal static unsafe uint ViewportDrawLogicalFlags(AcGiDrawable* drawable, AcGiViewportDraw* vd){
return 0;
}

 internal static unsafe int IsPlanar(AcDbEntity* entity){
return 0;
}

 internal static unsafe Acad.ErrorStatus GetPlane(AcDbEntity* entity, AcGePlane* plane, AcDb.Planarity* planarity){
return Acad.ErrorStatus.eNotApplicable;
}

 internal static unsafe void AssertReadEnabled(AcDbEntity* entity){
AssertReadEnabled(( AcDbObject*) entity);
}

 internal static unsafe int WorldDraw(CEntidadPunto* punto, AcGiWorldDraw* worldDraw){
AssertReadEnabledForDraw(( AcDbObject*) punto);
return 0;
}

 internal static unsafe Acad.ErrorStatus TransformBy(CEntidadPunto* punto, AcGeMatrix3d* matrix){
AssertWriteEnabled(( AcDbObject*) punto, 1, 1);
// Transforms the point stored at offset 8 by the matrix, after AssertWriteEnabled prepares the object for
// writing.
TransformBy(( AcGePoint3d*) (((byte*) punto) + 8), matrix);
return Acad.ErrorStatus.eOk;
}

 /// <summary>
 /// Repeats while bdn and bdp both return 5100, freeing the selection set at offset 816 after each
 /// bdp. The loop exits with -5001 only when one of them does not return 5100.
 /// </summary>
 internal static unsafe short RunGridSelectionLoop(CCuadricula* cuadricula){
short result;
 do {
  if (bdn(cuadricula) != 5100)
  {
     result = -5001;
  }
  else
  {
     if (bdp(cuadricula) == 5100)
     {
       // Frees the previous selection set before asking again, so each pass holds at most one set.
       acedSSFree(( int*) (((byte*) cuadricula) + 816));
       continue;
     }
     acedSSFree(( int*) (((byte*) cuadricula) + 816));
     result = -5001;
  }
 break;
 } while (true);
return result;
}

 /// <summary>
 /// Both steps must return 5100 for the grid selection to succeed; bdt is skipped when bdr fails.
 /// </summary>
 internal static unsafe short RunGridSelectionSteps(CCuadricula* cuadricula){
 short result;

 if (bdr(cuadricula) != 5100)
 {
    result = -5001;
 }
 else
 {
  if (bdt(cuadricula) != 5100)
  {
   result = -5001;
  }
  else
  {
   result = 5100;
  }
 }
 return result;
}

 internal static unsafe double ComputeTriangleAngle(CGeometria* geometria, double* vertex, double* p1, double* p2){
 double result;
 double distVertexP1, distVertexP2;
 double distP1P2 = ComputeDistance(geometria, p1, p2);
 distVertexP2 = ComputeDistance(geometria, vertex, p2);
 distVertexP1 = ComputeDistance(geometria, vertex, p1);
 // Any side shorter than 0.001 would make the divisor near zero or the angle meaningless, so a
 // degenerate triangle returns 0.
 if (distP1P2 < 0.001 || distVertexP2 < 0.001 || distVertexP1 < 0.001)
 {
    result = 0.0;
 }
 else
 {
  // Returns the angle at vertex between vertex→p1 and vertex→p2, in grads (400 per turn), by the law of cosines;
  // Acos(0)*2 is pi, so *200/pi converts radians to grads. A right angle gives 100.0. Rounding can
  // push the cosine of collinear points slightly past +/-1, so it is held to [-1, 1].
  result = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, (distVertexP2 * distVertexP2 + distVertexP1 * distVertexP1 - distP1P2 * distP1P2) / (2.0 * distVertexP2 * distVertexP1)))) * 200.0 / (System.Math.Acos(0.0) * 2.0);
 }
return result;
}

 /// <summary>
 /// Bearing from p1 to p2 in grads, measured clockwise from +Y (north) with X as east: p2 straight
 /// above p1 gives 0, straight right gives 100, below gives 200, left gives 300.
 /// </summary>
 internal static unsafe double ComputeBearing(CGeometria* geometria, double* p1, double* p2){
 double result;
 double angle, adjusted;
 if (p2[1] != p1[1])
 {
  // Atan of dx/dy only covers -100..100 grads, so the quadrant is fixed below from the signs of dx
  // and dy.
  angle = System.Math.Atan((*p2 - (*p1)) / (p2[1] - p1[1])) * 200.0 / (System.Math.Acos(0.0) * 2.0);
  if (*p1 > *p2)
  {
     if (p1[1] > p2[1])
     {
        adjusted = angle + 200.0;
     }
     else
     {
        // Up-and-left gives a negative Atan, e.g. -50, and adding 400 maps it to 350.
        adjusted = angle + 400.0;
     }
  }
  else
  {
     if (p1[1] > p2[1])
     {
        adjusted = angle + 200.0;
     }
     else
     {
        adjusted = angle;
     }
  }
  angle = adjusted;
 }
 else
 {
  // Equal Y means a horizontal direction, where dx/dy would divide by zero; equal points fall into
  // the else branch and give 100.
  if (*p1 > *p2)
  {
   angle = 300.0;
  }
  else
  {
   angle = 100.0;
  }
 }
 // Rounding can leave a value just under 400; it is folded to 0 so the result stays in [0, 400).
 if (angle >= 399.99999999)
 {
    angle = 0.0;
 }
 result = angle;
 return result;
}

 /// <summary>
 /// Writes into result the point at distance |length| from origin along bearing angle (grads, clockwise from +Y);
 /// the sign of length is ignored. For example, angle 100 and length 5 from (0,0) gives (5,0).
 /// </summary>
 internal static unsafe void ComputePolarPoint(CGeometria* geometria, double* result, double* origin, double length, double angle){
 *result = (*origin) + System.Math.Abs(length) * System.Math.Sin(angle * (System.Math.Acos(0.0) * 2.0) / 200.0);
 result[1] = origin[1] + System.Math.Abs(length) * System.Math.Cos(angle * (System.Math.Acos(0.0) * 2.0) / 200.0);
}

 internal static unsafe double ComputeDistance(CGeometria* geometria, double* p1, double* p2){
 double result;
 double distance;
 distance = System.Math.Sqrt((*p2 - (*p1)) * (*p2 - (*p1)) + (p2[1] - p1[1]) * (p2[1] - p1[1]));
 result = distance;
 return result;
}

 /// <summary>
 /// Signed perpendicular distance from (x, y) to the line through p1 and p2; the sign tells the side.
 /// A zero-length line returns 0 instead of dividing by zero.
 /// </summary>
 internal static unsafe double ComputeDistanceToLine(CGeometria* geometria, double* p1, double* p2, double x, double y){
double result;
double lineA, lineB;
lineA = p2[1] - p1[1];
lineB = *p1 - (*p2);
double offset;
double lineC = -((*p1) * lineA + p1[1] * lineB);
 if (lineA * lineA + lineB * lineB == 0.0)
 {
    offset = 0.0;
 }
 else
 {
  // For p1 (0,0), p2 (0,10) and the point (3,5) this gives 30/10 = 3.
  offset = (lineA * x + lineB * y + lineC) / System.Math.Sqrt(lineA * lineA + lineB * lineB);
 }
result = offset;
return result;
}

 /// <summary>
 /// True when the distance from center to point equals |radius| within precision, strictly on both sides, so the
 /// test fails when precision is 0.
 /// </summary>
 internal static unsafe bool IsDistanceEqual(CGeometria* geometria, double* center, double radius, double* point, double precision){
int result;
double distance = ComputeDistance(geometria, center, point);
 if (distance + precision > System.Math.Abs(radius) && distance - precision < System.Math.Abs(radius))
 {
  result = 1;
 }
 else
 {
  result = 0;
 }
return result != 0;
}

 /// <summary>
 /// True when point lies on the segment from p1 to p2: first collinear, then the distances from
 /// point to p1 and p2 must add up to the distance p1-p2 within precision. A point past either end
 /// makes the sum exceed it.
 /// </summary>
 internal static unsafe bool IsPointBetween(CGeometria* geometria, double* p1, double* p2, double* point, double precision){
 bool result;

 if (IsCollinear(geometria, p1, p2, point, precision) == 0)
 {
    result = false;
 }
 else
 {
  double distP1P2, distPointP2;
  double distPointP1 = ComputeDistance(geometria, point, p1);
  distPointP2 = ComputeDistance(geometria, point, p2);
  distP1P2 = ComputeDistance(geometria, p1, p2);
  // Like IsDistanceEqual, both bounds are strict.
  if (distPointP1 + distPointP2 + precision > distP1P2 && distPointP1 + distPointP2 - precision < distP1P2)
  {
   result = true;
  }
  else
  {
   result = false;
  }
 }
return result;
}

 /// <summary>
 /// Collinearity test that uses the unnormalised line equation. The deviation scales with the
 /// length of p1–p2, so precision is not a plain distance.
 /// </summary>
 internal static unsafe sbyte IsCollinear(CGeometria* geometria, double* p1, double* p2, double* point, double precision){
sbyte result;
double deviation, lineC, lineB;
double lineA = p2[1] - p1[1];
lineB = -(*p2 - (*p1));
lineC = *p1 * (p2[1] - p1[1]) - p1[1] * (*p2 - (*p1));
deviation = System.Math.Abs(lineA * *point + lineB * point[1] - lineC);
 if (deviation < precision)
 {
  result = 1;
 }
 else
 {
  result = 0;
 }
return result;
}

 /// <summary>
 /// Intersects the infinite lines p1–p2 and p3–p4 by Cramer's rule and writes x, y and z = 0 into
 /// result. The three slots are always written, even when false is returned.
 /// </summary>
 internal static unsafe bool IntersectLines(CGeometria* geometria, double* p1, double* p2, double* p3, double* p4, double* result){
 bool found;
 double lineA2;

 *result = 0;
 result[1] = 0;
 result[2] = 0;
 double lineA1 = p2[1] - p1[1];
 lineA2 = p4[1] - p3[1];
double determinant;
double lineB1 = -(*p2 - (*p1));
double lineC1;
double lineC2;
double lineB2 = -(*p4 - (*p3));
 lineC1 = *p1 * (p2[1] - p1[1]) - p1[1] * (*p2 - (*p1));
 lineC2 = *p3 * (p4[1] - p3[1]) - p3[1] * (*p4 - (*p3));
 determinant = lineA1 * lineB2 - lineB1 * lineA2;
 // Parallel or near-parallel lines (|det| < 0.001) give false. This threshold is absolute, so for
 // long lines it is in squared length units.
 if (determinant + 0.001 > 0.0 && determinant - 0.001 < 0.0)
 {
    found = false;
 }
 else
 {
  *result = (lineC1 * lineB2 - lineB1 * lineC2) / determinant;
  result[1] = (lineA1 * lineC2 - lineC1 * lineA2) / determinant;
  result[2] = 0;
  found = true;
 }
return found;
}
}
