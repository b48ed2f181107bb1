/*
 * Stand-in for the maker's native library Geometry: the point object only (the one geometry that
 * the app's jobs reach through the ALRINOR.Renvirio.Geometry wrappers): coordinates, type, id, spatial reference,
 * position quality, and projection into another coordinate system (handed on to the
 * SpatialReferences stand-in's ISpatialReference_Project).
 */
#include "su.h"
#include <math.h>
#include <stdlib.h>

typedef struct { SuObject h; double x, y, z; int type, id; void *sr; double sx, sy, sz, s2, s3; int empty; } Point;

int32_t QueryInterface(void *ip, const IID *iid, void **out);
int32_t ISpatialReference_Project(void *ip, int32_t in_type, int32_t out_type, void *tgt, void *trf, SAFEARRAY *sin, SAFEARRAY *sout);

static void point_destroy(SuObject *o) { su_release(((Point *)o)->sr); }
static SuObject *point_clone(SuObject *o);
static int point_equal(SuObject *a, SuObject *b) {
    Point *p = (Point *)a, *q = (Point *)b;
    return p->x == q->x && p->y == q->y && p->z == q->z && p->type == q->type && p->sr == q->sr;
}
static const char *const iid_point[] = {"A6F642E2-20F8-415F-B402-438DDF4DBD77", "C187A388-E9C3-4D64-BC33-FBE5376488A9",
                                        "312C4E1B-0A20-480E-885F-E8C9C29652A1", "E57829F7-9082-434D-BF71-AE28D3B9076B",
                                        "12A46E83-4887-477F-B51D-2037DE434828", "61354FDB-DEBA-4B10-9C78-1DE3E4755933", NULL};
static const SuClass C_POINT = {"Point", iid_point, point_destroy, point_clone, point_equal};
#define PT(ip) ((Point *)su_get_as((ip), &C_POINT))

static SuObject *point_clone(SuObject *o) {
    Point *s = (Point *)o, *p = su_new(&C_POINT, sizeof(Point));
    *p = *s; p->h.refs = 1; p->h.cls = &C_POINT;
    if (p->sr) su_addref(p->sr);
    return &p->h;
}

SU_EXPORT int32_t PointClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    Point *p = su_new(&C_POINT, sizeof(Point));
    if (!p) return E_OUTOFMEMORY;
    p->empty = 1;
    *out = p; return S_OK;
}
#define GETP(NAME, T, EXPR) SU_EXPORT int32_t NAME(void *ip, T *v) { Point *p = PT(ip); if (!p || !v) return E_POINTER; *v = EXPR; return S_OK; }
#define PUTP(NAME, T, FIELD) SU_EXPORT int32_t NAME(void *ip, T v) { Point *p = PT(ip); if (!p) return E_POINTER; p->FIELD = v; p->empty = 0; return S_OK; }
GETP(IPoint_get_X, double, p->x) PUTP(IPoint_put_X, double, x)
GETP(IPoint_get_Y, double, p->y) PUTP(IPoint_put_Y, double, y)
GETP(IPoint_get_Z, double, p->z) PUTP(IPoint_put_Z, double, z)
GETP(IPoint_get_Type, int32_t, p->type) PUTP(IPoint_put_Type, int32_t, type)
GETP(IPoint_get_Id, int32_t, p->id)
SU_EXPORT int32_t IPoint_put_Id(void *ip, int32_t v) { Point *p = PT(ip); if (!p) return E_POINTER; p->id = v; return S_OK; }
GETP(IGeometry_get_GeometryType, int32_t, 1)
GETP(IGeometry_IsEmpty, int32_t, p->empty)
SU_EXPORT int32_t IPoint_SetCoordinates(void *ip, int32_t type, double x, double y, double z) {
    Point *p = PT(ip); if (!p) return E_POINTER;
    p->type = type; p->x = x; p->y = y; p->z = z; p->empty = 0;
    return S_OK;
}
SU_EXPORT int32_t IPoint_GetCoordinates(void *ip, double *x, double *y, double *z, int32_t *type) {
    Point *p = PT(ip); if (!p || !x || !y || !z || !type) return E_POINTER;
    *x = p->x; *y = p->y; *z = p->z; *type = p->type;
    return S_OK;
}
SU_EXPORT int32_t IGeometry_get_SpatialReference(void *ip, void **out) {
    Point *p = PT(ip); if (!p || !out) return E_POINTER;
    if (p->sr) su_addref(p->sr);
    *out = p->sr; return S_OK;
}
SU_EXPORT int32_t IGeometry_putref_SpatialReference(void *ip, void *sr) {
    Point *p = PT(ip); if (!p) return E_POINTER;
    if (sr && !su_get(sr)) return E_INVALIDARG;
    if (sr) su_addref(sr);
    su_release(p->sr); p->sr = sr;
    return S_OK;
}
static int32_t project_xyz(Point *p, int32_t out_type, void *sr, void *trf, double *o) {
    if (!p->sr || !sr) return E_INVALIDARG;       /* a point without a coordinate system cannot be projected */
    double in[3] = {p->x, p->y, p->z};
    SAFEARRAY a = {1, 0, sizeof(double), 0, in, 3, 0}, b = {1, 0, sizeof(double), 0, o, 3, 0};
    return ISpatialReference_Project(p->sr, p->type, out_type, sr, trf, &a, &b);
}
/* Projects this point into sr as out_type and writes the result into the point ipPoint. */
SU_EXPORT int32_t IPoint_Project(void *ip, int32_t out_type, void *sr, void *trf, void *ipPoint) {
    Point *p = PT(ip), *t = PT(ipPoint);
    if (!p || !t) return E_POINTER;
    double o[3];
    int32_t hr = project_xyz(p, out_type, sr, trf, o);
    if (hr < 0) return hr;
    t->x = o[0]; t->y = o[1]; t->z = o[2]; t->type = out_type; t->empty = 0;
    IGeometry_putref_SpatialReference(t, sr);
    return S_OK;
}
/* Projects the point in place, keeping the kind of height it has. */
SU_EXPORT int32_t IGeometry_Project(void *ip, void *sr, void *trf) {
    Point *p = PT(ip); if (!p) return E_POINTER;
    int32_t out_type = p->type & 3;   /* no kind bits: geographic for a GCS, projected for a PCS */
    double o[3];
    int32_t hr = project_xyz(p, out_type, sr, trf, o);
    if (hr < 0) return hr;
    const IID pcs = {0x9D5119F2, 0x8B95, 0x4DD2, {0xAB, 0x14, 0xA2, 0x9E, 0xDE, 0xA4, 0x9B, 0x18}};   /* IProjectedCoordinateSystem */
    void *q = NULL;
    int projected = QueryInterface(sr, &pcs, &q) == S_OK;
    su_release(q);
    p->x = o[0]; p->y = o[1]; p->z = o[2]; p->type = out_type | (projected ? 16 : 4);
    IGeometry_putref_SpatialReference(p, sr);
    return S_OK;
}
SU_EXPORT int32_t IPositionQuality_SetStandardDeviations(void *ip, double x, double y, double z) {
    Point *p = PT(ip); if (!p) return E_POINTER;
    p->sx = x; p->sy = y; p->sz = z; p->s2 = sqrt(x * x + y * y); p->s3 = sqrt(x * x + y * y + z * z);
    return S_OK;
}
SU_EXPORT int32_t IPositionQuality_GetStandardDeviations(void *ip, double *x, double *y, double *z) {
    Point *p = PT(ip); if (!p || !x || !y || !z) return E_POINTER;
    *x = p->sx; *y = p->sy; *z = p->sz; return S_OK;
}
GETP(IPositionQuality_get_StdDevX, double, p->sx) GETP(IPositionQuality_get_StdDevY, double, p->sy) GETP(IPositionQuality_get_StdDevZ, double, p->sz)
GETP(IPositionQuality_get_StdDev2D, double, p->s2) GETP(IPositionQuality_get_StdDev3D, double, p->s3)
SU_EXPORT int32_t IPositionQuality_put_StdDevX(void *ip, double v) { Point *p = PT(ip); if (!p) return E_POINTER; p->sx = v; return S_OK; }
SU_EXPORT int32_t IPositionQuality_put_StdDevY(void *ip, double v) { Point *p = PT(ip); if (!p) return E_POINTER; p->sy = v; return S_OK; }
SU_EXPORT int32_t IPositionQuality_put_StdDevZ(void *ip, double v) { Point *p = PT(ip); if (!p) return E_POINTER; p->sz = v; return S_OK; }
SU_EXPORT int32_t IPositionQuality_put_StdDev2D(void *ip, double v) { Point *p = PT(ip); if (!p) return E_POINTER; p->s2 = v; return S_OK; }
SU_EXPORT int32_t IPositionQuality_put_StdDev3D(void *ip, double v) { Point *p = PT(ip); if (!p) return E_POINTER; p->s3 = v; return S_OK; }
