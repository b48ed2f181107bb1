/*
 * Stand-in for the maker's native library SpatialReferences (the entry points that the app's
 * coordinate-system jobs reach through the ALRINOR.Renvirio.SpatialReferences wrappers): units and their conversion,
 * ellipsoids, datums, projections and their parameters, geographic and projected coordinate
 * systems, the saved coordinate-system library (a folder tree of files), save/load as a string,
 * Bursa-Wolf datum transformations (with a CSCS grid model: an NTv2 file, see below), geoids (an
 * average separation or a geoid model: a grid file in the GTX layout, see below), and
 * ISpatialReference.Project.
 * The units, ellipsoids and datums come from catalogue.txt next to this library. The coordinate
 * computations are handed on to PROJ (Debian libproj) as transformation pipelines.
 * Conventions of this stand-in: geographic X = longitude, Y = latitude; angles of projection
 * parameters in degrees; Bursa-Wolf rotations in arc-seconds (position-vector convention) and
 * scale in ppm; orthometric height = ellipsoidal height - the geoid separation: the geoid model's
 * separation interpolated at the point, else the geoid's average separation (0 without a geoid).
 */
#define _GNU_SOURCE
#include "su.h"
#include <dlfcn.h>
#include <dirent.h>
#include <errno.h>
#include <math.h>
#include <proj.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define PI 3.14159265358979323846

/* ------------------------------------------------------------------ interface ids */
#define G_ICLONE "61354FDB-DEBA-4B10-9C78-1DE3E4755933"
#define G_ISRFACT "19A8A221-BD8D-4675-9E0C-220E0538F8BF", "A998A4D1-3AD9-481C-9BEC-EC9BEE9F1C17", \
    "707CE98D-7E19-486D-97CA-A850752FDBBB", "18B7506F-8E2E-48A1-A3F1-A1EC6C5452F6", \
    "2B75D537-6B26-47B5-BD58-79001820B987", "ED83534E-5ED9-4C87-905D-9315556BB90C", \
    "3A4C6A9F-3CB9-4460-8452-D5B94B29E175"
#define G_ISCALARFACT "504951AC-21B4-40F5-ADFB-9E35609B5554"
#define G_ISCALAR "0F91AB70-32CD-46EE-82E0-99148A4776BD"
#define G_ISCALAR_LIN "AD4A1634-F551-423B-951A-4AD415FDD79F"
#define G_ISCALAR_ANG "5684A2A7-A3CA-4D62-BA75-1E31BB1A0EEC"
#define G_ISCALAR_SQ "024941E0-F288-425D-9227-36FFA4F754C9"
#define G_IELLIPSOID "9F79BB31-4C8D-430E-BC65-7B2973371366"
#define G_IDATUM "11271E64-01BA-4CF7-BE4F-5546E6FF9651"
#define G_IHDATUM "2A36F840-61F6-48A1-AA37-1ECAC84B59E0"
#define G_IPROJ "A9C12ECA-4EA2-45EC-A51D-F8ABE70CC582", "A665B065-0FD0-4799-A863-7C2F8E44EEE2", \
    "BBCB4E6C-5244-4CCE-AB82-478D7701DB80"
#define G_IMERC "EA6332E2-1954-4402-9204-52FE62ECC97D", "BC1647F1-3B26-47AC-A527-2DE0339747E8"
#define G_ISR "50793202-25CC-4D86-B925-F6502169B059", "4CAB61D9-B67B-4EC0-9452-9B35E716F432", \
    "C489AC48-EBF3-4210-A18E-38760CB28B1A"
#define G_IGCS "9ACE3F65-224B-4712-AEBC-1DE6D633ACB9"
#define G_IPCS "9D5119F2-8B95-4DD2-AB14-A29EDEA49B18"
#define G_IDATUMTRF "8498BEBE-234A-417C-8EDF-9954A58FEAA6", "4E18829D-9183-43E0-ADC2-F99E1DE6C8AA", \
    "1D712652-5087-486E-B906-34D318BC3F86"
#define G_IBURSAWOLF "6ADA43FA-A2B1-4C37-8C88-9431B4F9FFD0"
#define G_IGRIDTRF "EB7B304C-1AC2-4A72-BB3E-9EEAB46CD17F"   /* IGridBasedTransformation: the CSCS grid of a transformation */

/* ------------------------------------------------------------------ helpers */
static char *xstrdup(const char *s) { return strdup(s ? s : ""); }
static int32_t put_str(char **field, const uint16_t *b) {
    char *s = su_utf8(b);
    if (!s) return E_OUTOFMEMORY;
    free(*field);
    *field = s;
    return S_OK;
}
static int32_t get_str(const char *s, uint16_t **out) {
    if (!out) return E_POINTER;
    *out = su_bstr(s);
    return *out ? S_OK : E_OUTOFMEMORY;
}
static int32_t hand_out(void *o, void **out) {   /* out-pointer carrying a new reference */
    if (!out) return E_POINTER;
    if (o) su_addref(o);
    *out = o;
    return S_OK;
}
static void set_ref(void **field, void *o) {
    if (o) su_addref(o);
    if (*field) su_release(*field);
    *field = o;
}

/* ------------------------------------------------------------------ catalogue */
typedef struct { int code; char name[64]; char abbr[16]; int base; double factor, cycle; } CatUnit;
typedef struct { int code; char name[64]; double a, rf; } CatEllipsoid;
typedef struct { int code; char name[96]; int ellipsoid; int has_towgs84; double towgs84[7]; } CatDatum;
static CatUnit g_units[64]; static int g_nunits;
static CatEllipsoid g_ellipsoids[128]; static int g_nellipsoids;
static CatDatum g_datums[256]; static int g_ndatums;
static int g_loaded;

static void catalogue_load(void) {
    if (g_loaded) return;
    g_loaded = 1;
    Dl_info info;
    char path[4096] = "catalogue.txt";
    if (dladdr((void *)catalogue_load, &info) && info.dli_fname) {
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        if (slash) strcpy(slash + 1, "catalogue.txt"); else strcpy(path, "catalogue.txt");
    }
    FILE *f = fopen(path, "r");
    if (!f) { fprintf(stderr, "SpatialReferences stand-in: cannot read %s\n", path); return; }
    char line[512];
    while (fgets(line, sizeof line, f)) {
        if (line[0] == '#' || line[0] == '\n') continue;
        line[strcspn(line, "\r\n")] = 0;
        char *fld[12] = {0}; int n = 0;
        for (char *p = line; p && n < 12;) { fld[n++] = p; p = strchr(p, '|'); if (p) *p++ = 0; }
        if (!strcmp(fld[0], "unit") && n >= 6 && g_nunits < 64) {
            CatUnit *u = &g_units[g_nunits++];
            u->code = atoi(fld[1]); snprintf(u->name, sizeof u->name, "%s", fld[2]);
            snprintf(u->abbr, sizeof u->abbr, "%s", fld[3]); u->base = atoi(fld[4]);
            u->factor = strtod(fld[5], NULL); u->cycle = n > 6 ? strtod(fld[6], NULL) : 0;
            if (u->base == 500 && !strcmp(fld[5], "pi/180")) u->factor = PI / 180;
            if (u->base == 500 && !strcmp(fld[5], "pi/200")) u->factor = PI / 200;
        } else if (!strcmp(fld[0], "ellipsoid") && n >= 5 && g_nellipsoids < 128) {
            CatEllipsoid *e = &g_ellipsoids[g_nellipsoids++];
            e->code = atoi(fld[1]); snprintf(e->name, sizeof e->name, "%s", fld[2]);
            e->a = strtod(fld[3], NULL); e->rf = strtod(fld[4], NULL);
        } else if (!strcmp(fld[0], "datum") && n >= 4 && g_ndatums < 256) {
            CatDatum *d = &g_datums[g_ndatums++];
            d->code = atoi(fld[1]); snprintf(d->name, sizeof d->name, "%s", fld[2]);
            d->ellipsoid = atoi(fld[3]);
            if (n >= 5 && fld[4][0]) {
                d->has_towgs84 = 1;
                sscanf(fld[4], "%lf,%lf,%lf,%lf,%lf,%lf,%lf", &d->towgs84[0], &d->towgs84[1], &d->towgs84[2],
                       &d->towgs84[3], &d->towgs84[4], &d->towgs84[5], &d->towgs84[6]);
            }
        }
    }
    fclose(f);
}
static const CatUnit *cat_unit(int code) { catalogue_load(); for (int i = 0; i < g_nunits; i++) if (g_units[i].code == code) return &g_units[i]; return NULL; }
static const CatEllipsoid *cat_ellipsoid(int code) { catalogue_load(); for (int i = 0; i < g_nellipsoids; i++) if (g_ellipsoids[i].code == code) return &g_ellipsoids[i]; return NULL; }
static const CatDatum *cat_datum(int code) { catalogue_load(); for (int i = 0; i < g_ndatums; i++) if (g_datums[i].code == code) return &g_datums[i]; return NULL; }

/* ------------------------------------------------------------------ objects */
typedef struct { SuObject h; int code; char *name, *abbr; int base; double factor, cycle; } Unit;
typedef struct { SuObject h; int code; char *name; double a, f; } Ellipsoid;
typedef struct GeoidModel {                /* a geoid model: a grid file (see "geoid models" below) */
    SuObject h; char *name, *dataset; double lat0, lon0, dlat, dlon; int rows, cols, ok; float *v;
} GeoidModel;
typedef struct { SuObject h; int code; char *name; double sep; GeoidModel *model; } Geoid;
typedef struct { SuObject h; int code; char *name; Ellipsoid *ell; Geoid *geoid; int has_towgs84; double towgs84[7]; } Datum;
typedef struct { SuObject h; int type, code; char *name; int zone, hemisphere, subtype;
                 double lon0, lat0, k0, x0, y0, lat1, lat2, angle; } Projection;
typedef struct SR { SuObject h; int projected, code; char *name; Datum *datum; Projection *proj; struct SR *gcs;
                    Unit *xy, *z; double pm; } SR;
typedef struct { SuObject h; char *name, *dataset; } GridModel;   /* a CSCS grid model: an NTv2 file (see "grid models" below) */
typedef struct { SuObject h; char *name, *desc; double created; Datum *d1, *d2; double p[7]; int height_kind, direction, mb; double pivot[3]; GridModel *grid; } BursaWolf;
typedef struct { SuObject h; } Factory;
typedef struct { SuObject h; char *path, *rel; } SRSet;
typedef struct { SuObject h; char **names; char **paths; int n, pos, sets; } EnumNames;
typedef struct { SuObject h; char *name, *path; } Name;

static void unit_destroy(SuObject *o) { Unit *u = (Unit *)o; free(u->name); free(u->abbr); }
static void ell_destroy(SuObject *o) { free(((Ellipsoid *)o)->name); }
static void geoid_destroy(SuObject *o) { free(((Geoid *)o)->name); su_release(((Geoid *)o)->model); }
static void datum_destroy(SuObject *o) { Datum *d = (Datum *)o; free(d->name); su_release(d->ell); su_release(d->geoid); }
static void proj_destroy_(SuObject *o) { free(((Projection *)o)->name); }
static void sr_destroy(SuObject *o) { SR *s = (SR *)o; free(s->name); su_release(s->datum); su_release(s->proj); su_release(s->gcs); su_release(s->xy); su_release(s->z); }
static void bw_destroy(SuObject *o) { BursaWolf *b = (BursaWolf *)o; free(b->name); free(b->desc); su_release(b->d1); su_release(b->d2); su_release(b->grid); }
static void set_destroy(SuObject *o) { free(((SRSet *)o)->path); free(((SRSet *)o)->rel); }
static void enum_destroy(SuObject *o) { EnumNames *e = (EnumNames *)o; for (int i = 0; i < e->n; i++) { free(e->names[i]); free(e->paths[i]); } free(e->names); free(e->paths); }
static void name_destroy(SuObject *o) { Name *n = (Name *)o; free(n->name); free(n->path); }

static SuObject *unit_clone(SuObject *);
static SuObject *ell_clone(SuObject *);
static SuObject *datum_clone(SuObject *);
static SuObject *projection_clone(SuObject *);
static SuObject *sr_clone(SuObject *);
static SuObject *bw_clone(SuObject *);
static int unit_equal(SuObject *, SuObject *);
static int ell_equal(SuObject *, SuObject *);
static int datum_equal(SuObject *, SuObject *);
static int projection_equal(SuObject *, SuObject *);
static int sr_equal(SuObject *, SuObject *);

static const char *const iid_srfact[] = {G_ISRFACT, NULL};
static const char *const iid_scfact[] = {G_ISCALARFACT, NULL};
static const char *const iid_unit_lin[] = {G_ISCALAR, G_ISCALAR_LIN, G_ICLONE, NULL};
static const char *const iid_unit_ang[] = {G_ISCALAR, G_ISCALAR_ANG, G_ICLONE, NULL};
static const char *const iid_unit_sq[] = {G_ISCALAR, G_ISCALAR_SQ, G_ICLONE, NULL};
static const char *const iid_ell[] = {G_IELLIPSOID, G_ICLONE, NULL};
static const char *const iid_geoid[] = {"A40BF052-26BE-4EDE-9366-86493DC8397C", NULL};
static const char *const iid_datum[] = {G_IDATUM, G_IHDATUM, "3F43EB0E-D481-4A15-8A12-4EE1137ABA22", G_ICLONE, NULL};
static const char *const iid_proj_merc[] = {G_IPROJ, G_IMERC, G_ICLONE, NULL};
static const char *const iid_proj_tm[] = {G_IPROJ, G_IMERC, "5D63B63E-6256-4A74-A825-F6FFB2B9C0EA", G_ICLONE, NULL};
static const char *const iid_proj_utm[] = {G_IPROJ, G_IMERC, "3BC63787-CDF0-460F-A42D-46E5BC0A7ECD", G_ICLONE, NULL};
static const char *const iid_proj_web[] = {G_IPROJ, G_IMERC, "B779C13E-106D-45C9-AEB4-EC0746F36028", G_ICLONE, NULL};
static const char *const iid_gcs[] = {G_ISR, G_IGCS, G_ICLONE, NULL};
static const char *const iid_pcs[] = {G_ISR, G_IPCS, G_ICLONE, NULL};
static const char *const iid_bw[] = {G_IDATUMTRF, G_IBURSAWOLF, G_ICLONE, G_IGRIDTRF, NULL};
static const char *const iid_mb[] = {G_IDATUMTRF, "2866E3C7-267C-4D3C-9B26-A4F4230AEAF6", G_ICLONE, G_IGRIDTRF, NULL};
static const char *const iid_set[] = {"50FDF99B-AF59-4D66-8759-8450CE8BD5B8", NULL};
static const char *const iid_enumname[] = {"27D1B24E-BDDD-4D94-8D83-20DE82CA3518", NULL};
static const char *const iid_enumset[] = {"1AF44481-BD61-4ECE-A2E1-7F0A3A2D077B", NULL};
static const char *const iid_name[] = {"FE292F9B-762E-4285-9955-9CF60AFB8CFA", NULL};
static const char *const iid_proj_cass[] = {G_IPROJ, "9ED3BFC5-7041-4F38-A6D0-9B1AA8100891", G_ICLONE, NULL};
static const char *const iid_proj_lcc[] = {G_IPROJ, "B0A640C3-B680-4D3E-A8CD-51B83DEC18CC", G_ICLONE, NULL};
static const char *const iid_proj_stereo[] = {G_IPROJ, "A766327E-7C6E-4F52-B05A-B49D61EB4B8D", G_ICLONE, NULL};

static const SuClass C_SRFACT = {"SpatialReferenceFactory", iid_srfact, NULL, NULL, NULL};
static const SuClass C_SCFACT = {"ScalarReferenceFactory", iid_scfact, NULL, NULL, NULL};
static const SuClass C_UNIT_LIN = {"ScalarReferenceLinear", iid_unit_lin, unit_destroy, unit_clone, unit_equal};
static const SuClass C_UNIT_ANG = {"ScalarReferenceAngular", iid_unit_ang, unit_destroy, unit_clone, unit_equal};
static const SuClass C_UNIT_SQ = {"ScalarReferenceSquare", iid_unit_sq, unit_destroy, unit_clone, unit_equal};
static const SuClass C_ELL = {"Ellipsoid", iid_ell, ell_destroy, ell_clone, ell_equal};
static const SuClass C_GEOID = {"Geoid", iid_geoid, geoid_destroy, NULL, NULL};
static const SuClass C_DATUM = {"Datum", iid_datum, datum_destroy, datum_clone, datum_equal};
static const SuClass C_PROJ_MERC = {"MercatorProjection", iid_proj_merc, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_PROJ_TM = {"TransverseMercatorProjection", iid_proj_tm, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_PROJ_UTM = {"UtmProjection", iid_proj_utm, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_PROJ_WEB = {"WebMercatorProjection", iid_proj_web, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_GCS = {"GeographicCoordinateSystem", iid_gcs, sr_destroy, sr_clone, sr_equal};
static const SuClass C_PCS = {"ProjectedCoordinateSystem", iid_pcs, sr_destroy, sr_clone, sr_equal};
static const SuClass C_BW = {"BursaWolfTransformation", iid_bw, bw_destroy, bw_clone, NULL};
static const SuClass C_MB = {"MolodenskyBadekasTransformation", iid_mb, bw_destroy, bw_clone, NULL};
static const SuClass C_SET = {"SpatialReferenceSet", iid_set, set_destroy, NULL, NULL};
static const SuClass C_ENUM = {"EnumName", iid_enumname, enum_destroy, NULL, NULL};
static const SuClass C_ENUMSET = {"EnumSpatialReferenceSet", iid_enumset, enum_destroy, NULL, NULL};
static const SuClass C_NAME = {"Name", iid_name, name_destroy, NULL, NULL};
static const SuClass C_PROJ_CASS = {"CassiniSoldnerProjection", iid_proj_cass, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_PROJ_LCC = {"LambertProjection", iid_proj_lcc, proj_destroy_, projection_clone, projection_equal};
static const SuClass C_PROJ_PRE;
static const SuClass C_GMODEL;
static GeoidModel *model_new(void);
static GridModel *grid_new(const char *path);
static int model_set_dataset(GeoidModel *m, const char *path, int keep);
static int model_sep(GeoidModel *m, double lon, double lat, double *n);
static const SuClass C_PROJ_STEREO = {"StereographicProjection", iid_proj_stereo, proj_destroy_, projection_clone, projection_equal};

static Unit *as_unit(void *p) { SuObject *o = su_get(p); return (o && (o->cls == &C_UNIT_LIN || o->cls == &C_UNIT_ANG || o->cls == &C_UNIT_SQ)) ? (Unit *)o : NULL; }
static Projection *as_proj(void *p) { SuObject *o = su_get(p); return (o && o->cls->destroy == proj_destroy_) ? (Projection *)o : NULL; }
static SR *as_sr(void *p) { SuObject *o = su_get(p); return (o && (o->cls == &C_GCS || o->cls == &C_PCS)) ? (SR *)o : NULL; }
#define AS(T, C, p) ((T *)su_get_as((p), &(C)))
static BursaWolf *as_trf(void *p) { SuObject *o = su_get(p); return (o && o->cls->destroy == bw_destroy) ? (BursaWolf *)o : NULL; }

/* ------------------------------------------------------------------ units */
static Unit *unit_new(int code) {
    const CatUnit *c = cat_unit(code);
    if (!c) return NULL;
    const SuClass *cls = c->base == 500 ? &C_UNIT_ANG : c->base == 2000 ? &C_UNIT_SQ : &C_UNIT_LIN;
    Unit *u = su_new(cls, sizeof(Unit));
    u->code = c->code; u->name = xstrdup(c->name); u->abbr = xstrdup(c->abbr);
    u->base = c->base; u->factor = c->factor; u->cycle = c->cycle;
    return u;
}
static SuObject *unit_clone(SuObject *o) {
    Unit *s = (Unit *)o, *u = su_new(o->cls, sizeof(Unit));
    *u = *s; u->h.refs = 1; u->h.cls = o->cls; u->name = xstrdup(s->name); u->abbr = xstrdup(s->abbr);
    return &u->h;
}
static int unit_equal(SuObject *a, SuObject *b) { return ((Unit *)a)->code == ((Unit *)b)->code && ((Unit *)a)->factor == ((Unit *)b)->factor; }

SU_EXPORT int32_t ScalarReferenceFactoryClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = su_new(&C_SCFACT, sizeof(Factory));
    return *out ? S_OK : E_OUTOFMEMORY;
}
SU_EXPORT int32_t IScalarReferenceFactory_GetScalarReferenceByType(void *ip, int32_t type, void **out) {
    if (!AS(Factory, C_SCFACT, ip) || !out) return E_POINTER;
    *out = unit_new(type);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t IScalarReferenceFactory_SaveScalarReferenceToString(void *ip, void *unit, uint16_t **out) {
    Unit *u = as_unit(unit);
    if (!AS(Factory, C_SCFACT, ip) || !u) return E_POINTER;
    char buf[32]; snprintf(buf, sizeof buf, "UNIT|%d", u->code);
    return get_str(buf, out);
}
SU_EXPORT int32_t IScalarReferenceFactory_CreateScalarReferenceFromString(void *ip, const uint16_t *s, void **out) {
    if (!AS(Factory, C_SCFACT, ip) || !out) return E_POINTER;
    char *t = su_utf8(s); int code = 0;
    int ok = t && sscanf(t, "UNIT|%d", &code) == 1;
    free(t);
    *out = ok ? unit_new(code) : NULL;
    return *out ? S_OK : E_INVALIDARG;
}
#define UNIT_GET(NAME, T, EXPR) SU_EXPORT int32_t NAME(void *ip, T *v) { Unit *u = as_unit(ip); if (!u || !v) return E_POINTER; *v = EXPR; return S_OK; }
UNIT_GET(IScalarReference_get_Code, int32_t, u->code)
UNIT_GET(IScalarReference_get_ConversionFactor, double, u->factor)
UNIT_GET(IScalarReference_get_Offset, double, 0.0)
UNIT_GET(IScalarReferenceAngular_get_Cycle, double, u->cycle)
SU_EXPORT int32_t IScalarReference_get_Name(void *ip, uint16_t **v) { Unit *u = as_unit(ip); return u ? get_str(u->name, v) : E_POINTER; }
SU_EXPORT int32_t IScalarReference_get_Abbreviation(void *ip, uint16_t **v) { Unit *u = as_unit(ip); return u ? get_str(u->abbr, v) : E_POINTER; }
SU_EXPORT int32_t IScalarReference_get_Description(void *ip, uint16_t **v) { Unit *u = as_unit(ip); return u ? get_str(u->name, v) : E_POINTER; }
SU_EXPORT int32_t IScalarReference_Convert(void *ip, double src, void *tgt, double *out) {
    Unit *u = as_unit(ip), *t = as_unit(tgt);
    if (!u || !t || !out) return E_POINTER;
    if (u->base != t->base) return E_INVALIDARG;          /* metres cannot become degrees */
    *out = src * u->factor / t->factor;
    return S_OK;
}

/* ------------------------------------------------------------------ ellipsoids, geoids, datums */
static Ellipsoid *ell_new(int code, const char *name, double a, double f) {
    Ellipsoid *e = su_new(&C_ELL, sizeof(Ellipsoid));
    e->code = code; e->name = xstrdup(name); e->a = a; e->f = f;
    return e;
}
static Ellipsoid *ell_by_code(int code) {
    const CatEllipsoid *c = cat_ellipsoid(code);
    return c ? ell_new(c->code, c->name, c->a, c->rf ? 1.0 / c->rf : 0.0) : NULL;
}
static SuObject *ell_clone(SuObject *o) { Ellipsoid *e = (Ellipsoid *)o; return &ell_new(e->code, e->name, e->a, e->f)->h; }
static int ell_equal(SuObject *a, SuObject *b) { Ellipsoid *x = (Ellipsoid *)a, *y = (Ellipsoid *)b; return fabs(x->a - y->a) < 1e-6 && fabs(x->f - y->f) < 1e-15; }

static Datum *datum_by_code(int code) {
    const CatDatum *c = cat_datum(code);
    if (!c) return NULL;
    Ellipsoid *e = ell_by_code(c->ellipsoid);
    if (!e) return NULL;
    Datum *d = su_new(&C_DATUM, sizeof(Datum));
    d->code = c->code; d->name = xstrdup(c->name); d->ell = e;
    d->has_towgs84 = c->has_towgs84; memcpy(d->towgs84, c->towgs84, sizeof d->towgs84);
    return d;
}
static SuObject *datum_clone(SuObject *o) {
    Datum *s = (Datum *)o, *d = su_new(&C_DATUM, sizeof(Datum));
    d->code = s->code; d->name = xstrdup(s->name); d->has_towgs84 = s->has_towgs84;
    memcpy(d->towgs84, s->towgs84, sizeof d->towgs84);
    d->ell = s->ell ? (Ellipsoid *)ell_clone(&s->ell->h) : NULL;
    set_ref((void **)&d->geoid, s->geoid);
    return &d->h;
}
static int datum_equal(SuObject *a, SuObject *b) {
    Datum *x = (Datum *)a, *y = (Datum *)b;
    if (!x->ell || !y->ell || !ell_equal(&x->ell->h, &y->ell->h)) return 0;
    if (x->code && x->code == y->code) return 1;
    return x->has_towgs84 == y->has_towgs84 && !memcmp(x->towgs84, y->towgs84, sizeof x->towgs84);
}

SU_EXPORT int32_t IEllipsoid_get_Name(void *ip, uint16_t **v) { Ellipsoid *e = AS(Ellipsoid, C_ELL, ip); return e ? get_str(e->name, v) : E_POINTER; }
SU_EXPORT int32_t IEllipsoid_put_Name(void *ip, const uint16_t *v) { Ellipsoid *e = AS(Ellipsoid, C_ELL, ip); return e ? put_str(&e->name, v) : E_POINTER; }
#define ELL_GET(NAME, T, EXPR) SU_EXPORT int32_t NAME(void *ip, T *v) { Ellipsoid *e = AS(Ellipsoid, C_ELL, ip); if (!e || !v) return E_POINTER; *v = EXPR; return S_OK; }
ELL_GET(IEllipsoid_get_Code, int32_t, e->code)
ELL_GET(IEllipsoid_get_SemiMajorAxis, double, e->a)
ELL_GET(IEllipsoid_get_SemiMinorAxis, double, e->a * (1 - e->f))
ELL_GET(IEllipsoid_get_Flattening, double, e->f)
SU_EXPORT int32_t IEllipsoid_Define(void *ip, const uint16_t *name, double a, double f) {
    Ellipsoid *e = AS(Ellipsoid, C_ELL, ip);
    if (!e) return E_POINTER;
    if (a <= 0 || f < 0 || f >= 1) return E_INVALIDARG;
    e->a = a; e->f = f; e->code = 0;
    return put_str(&e->name, name);
}
SU_EXPORT int32_t IEllipsoid_DefineEx(void *ip, const uint16_t *name, double a, double b) {
    if (a <= 0 || b <= 0 || b > a) return E_INVALIDARG;
    return IEllipsoid_Define(ip, name, a, (a - b) / a);
}
SU_EXPORT int32_t IEllipsoid_IsEqual(void *ip, void *other, int32_t *eq) {
    Ellipsoid *a = AS(Ellipsoid, C_ELL, ip), *b = AS(Ellipsoid, C_ELL, other);
    if (!a || !eq) return E_POINTER;
    *eq = b && ell_equal(&a->h, &b->h);
    return S_OK;
}

SU_EXPORT int32_t IDatum_get_Name(void *ip, uint16_t **v) { Datum *d = AS(Datum, C_DATUM, ip); return d ? get_str(d->name, v) : E_POINTER; }
SU_EXPORT int32_t IDatum_put_Name(void *ip, const uint16_t *v) { Datum *d = AS(Datum, C_DATUM, ip); return d ? put_str(&d->name, v) : E_POINTER; }
SU_EXPORT int32_t IDatum_get_Code(void *ip, int32_t *v) { Datum *d = AS(Datum, C_DATUM, ip); if (!d || !v) return E_POINTER; *v = d->code; return S_OK; }
SU_EXPORT int32_t IDatum_get_Ellipsoid(void *ip, void **v) { Datum *d = AS(Datum, C_DATUM, ip); return d ? hand_out(d->ell, v) : E_POINTER; }
SU_EXPORT int32_t IDatum_get_Geoid(void *ip, void **v) { Datum *d = AS(Datum, C_DATUM, ip); return d ? hand_out(d->geoid, v) : E_POINTER; }
SU_EXPORT int32_t IDatum_IsEqual(void *ip, void *other, int32_t *eq) {
    Datum *a = AS(Datum, C_DATUM, ip), *b = AS(Datum, C_DATUM, other);
    if (!a || !eq) return E_POINTER;
    *eq = b && datum_equal(&a->h, &b->h);
    return S_OK;
}
SU_EXPORT int32_t IHorizontalDatum_putref_Ellipsoid(void *ip, void *e) {
    Datum *d = AS(Datum, C_DATUM, ip);
    if (!d) return E_POINTER;
    if (!AS(Ellipsoid, C_ELL, e)) return E_INVALIDARG;
    set_ref((void **)&d->ell, e); d->code = 0;
    return S_OK;
}
SU_EXPORT int32_t IHorizontalDatum_Define(void *ip, const uint16_t *ellname, double a, double f) {
    Datum *d = AS(Datum, C_DATUM, ip);
    if (!d) return E_POINTER;
    if (a <= 0 || f < 0 || f >= 1) return E_INVALIDARG;
    char *n = su_utf8(ellname);
    Ellipsoid *e = ell_new(0, n, a, f);
    free(n);
    set_ref((void **)&d->ell, e); su_release(e); d->code = 0;
    return S_OK;
}
SU_EXPORT int32_t IHorizontalDatum_DefineEx(void *ip, const uint16_t *ellname, double a, double b) {
    if (a <= 0 || b <= 0 || b > a) return E_INVALIDARG;
    return IHorizontalDatum_Define(ip, ellname, a, (a - b) / a);
}
SU_EXPORT int32_t DatumClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    Datum *d = su_new(&C_DATUM, sizeof(Datum));
    d->name = xstrdup("");
    *out = d;
    return S_OK;
}
SU_EXPORT int32_t EllipsoidClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = ell_new(0, "", 0, 0);
    return S_OK;
}

/* Geoid: an average separation (Define), or a geoid model (DefineEx, GeoidModel). */
SU_EXPORT int32_t GeoidClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    Geoid *g = su_new(&C_GEOID, sizeof(Geoid)); g->name = xstrdup("");
    *out = g;
    return S_OK;
}
SU_EXPORT int32_t IGeoid_get_Name(void *ip, uint16_t **v) { Geoid *g = AS(Geoid, C_GEOID, ip); return g ? get_str(g->name, v) : E_POINTER; }
SU_EXPORT int32_t IGeoid_put_Name(void *ip, const uint16_t *v) { Geoid *g = AS(Geoid, C_GEOID, ip); return g ? put_str(&g->name, v) : E_POINTER; }
SU_EXPORT int32_t IGeoid_get_Code(void *ip, int32_t *v) { Geoid *g = AS(Geoid, C_GEOID, ip); if (!g || !v) return E_POINTER; *v = g->code; return S_OK; }
SU_EXPORT int32_t IGeoid_put_AverageGeoidSeparation(void *ip, double s) { Geoid *g = AS(Geoid, C_GEOID, ip); if (!g) return E_POINTER; g->sep = s; return S_OK; }
SU_EXPORT int32_t IGeoid_get_AverageGeoidSeparation(void *ip, double *s) { Geoid *g = AS(Geoid, C_GEOID, ip); if (!g || !s) return E_POINTER; *s = g->sep; return S_OK; }

/* ------------------------------------------------------------------ projections */
static const SuClass *proj_class(int type) {
    switch (type) {
    case 1: return &C_PROJ_MERC;
    case 2: return &C_PROJ_TM;
    case 4: return &C_PROJ_UTM;
    case 10: return &C_PROJ_WEB;
    case 5: return &C_PROJ_CASS;
    case 6: return &C_PROJ_LCC;
    case 7: return &C_PROJ_STEREO;
    case 9: return &C_PROJ_PRE;
    default: return NULL;
    }
}
static const char *proj_type_name(int type) {
    static const char *n[] = {"Unknown", "Mercator", "Transverse Mercator", "Oblique Mercator", "UTM", "Cassini-Soldner",
                              "Lambert Conformal Conic", "Stereographic", "RSO", "Predefined", "Web Mercator"};
    return type >= 0 && type <= 10 ? n[type] : "Unknown";
}
static Projection *projection_new(int type) {
    const SuClass *cls = proj_class(type);
    if (!cls) return NULL;
    Projection *p = su_new(cls, sizeof(Projection));
    p->type = type; p->name = xstrdup(proj_type_name(type)); p->k0 = 1.0;
    if (type == 4) { p->zone = 31; p->hemisphere = 2; p->k0 = 0.9996; }
    return p;
}
static SuObject *projection_clone(SuObject *o) {
    Projection *s = (Projection *)o, *p = su_new(o->cls, sizeof(Projection));
    *p = *s; p->h.refs = 1; p->h.cls = o->cls; p->name = xstrdup(s->name);
    return &p->h;
}
static double utm_cm(const Projection *p) { return p->zone * 6.0 - 183.0; }
static int projection_equal(SuObject *a, SuObject *b) {
    Projection *x = (Projection *)a, *y = (Projection *)b;
    return x->type == y->type && x->zone == y->zone && x->hemisphere == y->hemisphere && x->subtype == y->subtype &&
           x->lon0 == y->lon0 && x->lat0 == y->lat0 && x->k0 == y->k0 && x->x0 == y->x0 && x->y0 == y->y0 &&
           x->lat1 == y->lat1 && x->lat2 == y->lat2 && x->angle == y->angle;
}
/* The PROJ operator for a projection, or NULL when this stand-in does not compute that kind. */
static int projection_def(const Projection *p, char *buf, size_t n) {
    switch (p->type) {
    case 4: snprintf(buf, n, "+proj=utm +zone=%d%s", p->zone, p->hemisphere == 1 ? " +south" : ""); return 1;
    case 2: snprintf(buf, n, "+proj=tmerc +lat_0=%.15g +lon_0=%.15g +k_0=%.15g +x_0=%.15g +y_0=%.15g", p->lat0, p->lon0, p->k0, p->x0, p->y0); return 1;
    case 1: snprintf(buf, n, "+proj=merc +lon_0=%.15g +k_0=%.15g +x_0=%.15g +y_0=%.15g", p->lon0, p->k0, p->x0, p->y0); return 1;
    case 10: snprintf(buf, n, "+proj=webmerc +lon_0=%.15g +x_0=%.15g +y_0=%.15g", p->lon0, p->x0, p->y0); return 1;
    case 5: snprintf(buf, n, "+proj=cass +lat_0=%.15g +lon_0=%.15g +x_0=%.15g +y_0=%.15g", p->lat0, p->lon0, p->x0, p->y0); return 1;
    case 6: snprintf(buf, n, "+proj=lcc +lat_1=%.15g +lat_2=%.15g +lat_0=%.15g +lon_0=%.15g +k_0=%.15g +x_0=%.15g +y_0=%.15g",
                     p->lat1, p->subtype == 1 ? p->lat1 : p->lat2, p->lat0, p->lon0, p->k0, p->x0, p->y0); return 1;
    case 7: snprintf(buf, n, "+proj=sterea +lat_0=%.15g +lon_0=%.15g +k=%.15g +x_0=%.15g +y_0=%.15g", p->lat0, p->lon0, p->k0, p->x0, p->y0); return 1;
    default: return 0;
    }
}

SU_EXPORT int32_t IProjection_get_Name(void *ip, uint16_t **v) { Projection *p = as_proj(ip); return p ? get_str(p->name, v) : E_POINTER; }
SU_EXPORT int32_t IProjection_put_Name(void *ip, const uint16_t *v) { Projection *p = as_proj(ip); return p ? put_str(&p->name, v) : E_POINTER; }
SU_EXPORT int32_t IProjection_get_Code(void *ip, int32_t *v) { Projection *p = as_proj(ip); if (!p || !v) return E_POINTER; *v = p->code; return S_OK; }
SU_EXPORT int32_t IProjection_get_Type(void *ip, int32_t *v) { Projection *p = as_proj(ip); if (!p || !v) return E_POINTER; *v = p->type; return S_OK; }

#define PGET(NAME, T, EXPR) SU_EXPORT int32_t NAME(void *ip, T *v) { Projection *p = as_proj(ip); if (!p || !v) return E_POINTER; *v = EXPR; return S_OK; }
#define PPUT(NAME, T, FIELD) SU_EXPORT int32_t NAME(void *ip, T v) { Projection *p = as_proj(ip); if (!p) return E_POINTER; p->FIELD = v; p->code = 0; return S_OK; }
#define PDBL(IF, PROP, FIELD) PGET(IF##_get_##PROP, double, p->FIELD) PPUT(IF##_put_##PROP, double, FIELD)
PDBL(IMercatorProjection, CentralMeridian, lon0) PDBL(IMercatorProjection, FalseEasting, x0) PDBL(IMercatorProjection, FalseNorthing, y0)
PDBL(ITransverseMercatorProjection, LatitudeOfOrigin, lat0) PDBL(ITransverseMercatorProjection, Scale, k0)
PDBL(ICassiniSoldnerProjection, CentralMeridian, lon0) PDBL(ICassiniSoldnerProjection, FalseEasting, x0) PDBL(ICassiniSoldnerProjection, FalseNorthing, y0)
PDBL(ICassiniSoldnerProjection, LatitudeOfOrigin, lat0) PDBL(ICassiniSoldnerProjection, Scale, k0)
PDBL(ILambertProjection, CentralMeridian, lon0) PDBL(ILambertProjection, FalseEasting, x0) PDBL(ILambertProjection, FalseNorthing, y0)
PDBL(ILambertProjection, LatitudeOfOrigin, lat0) PDBL(ILambertProjection, Scale, k0) PDBL(ILambertProjection, Parallel1, lat1) PDBL(ILambertProjection, Parallel2, lat2)
PGET(ILambertProjection_get_LambertProjectionType, int32_t, p->subtype) PPUT(ILambertProjection_put_LambertProjectionType, int32_t, subtype)
PDBL(IStereographicProjection, CentralMeridian, lon0) PDBL(IStereographicProjection, FalseEasting, x0) PDBL(IStereographicProjection, FalseNorthing, y0)
PDBL(IStereographicProjection, LatitudeOfOrigin, lat0) PDBL(IStereographicProjection, Scale, k0)
PGET(IStereographicProjection_get_StereographicProjectionType, int32_t, p->subtype) PPUT(IStereographicProjection_put_StereographicProjectionType, int32_t, subtype)
/* UTM: the zone gives the central meridian, the hemisphere the false northing. */
PGET(IUTMProjection_get_ZoneNumber, int32_t, p->zone)
PGET(IUTMProjection_get_Hemisphere, int32_t, p->hemisphere)
PGET(IUTMProjection_get_CentralMeridian, double, utm_cm(p))
PGET(IUTMProjection_get_Scale, double, p->k0)
SU_EXPORT int32_t IUTMProjection_put_ZoneNumber(void *ip, int32_t z) { Projection *p = as_proj(ip); if (!p) return E_POINTER; if (z < 1 || z > 60) return E_INVALIDARG; p->zone = z; p->code = 0; return S_OK; }
SU_EXPORT int32_t IUTMProjection_put_Hemisphere(void *ip, int32_t h) { Projection *p = as_proj(ip); if (!p) return E_POINTER; if (h != 1 && h != 2) return E_INVALIDARG; p->hemisphere = h; p->code = 0; return S_OK; }
SU_EXPORT int32_t IUTMProjection_put_Scale(void *ip, double k) { Projection *p = as_proj(ip); if (!p) return E_POINTER; if (k != 0.9996) return E_INVALIDARG; return S_OK; }

#define PROJ_CREATE(NAME, TYPE) SU_EXPORT int32_t NAME(void **out) { if (!out) return E_POINTER; *out = projection_new(TYPE); return *out ? S_OK : E_OUTOFMEMORY; }
PROJ_CREATE(UtmProjectionClass_CreateInstance, 4)
PROJ_CREATE(TransverseMercatorProjectionClass_CreateInstance, 2)
PROJ_CREATE(MercatorProjectionClass_CreateInstance, 1)
PROJ_CREATE(WebMercatorProjectionClass_CreateInstance, 10)
PROJ_CREATE(CassiniSoldnerProjectionClass_CreateInstance, 5)
PROJ_CREATE(LambertProjectionClass_CreateInstance, 6)
PROJ_CREATE(StereographicProjectionClass_CreateInstance, 7)

/* ------------------------------------------------------------------ coordinate systems */
static SR *sr_new(int projected, const char *name, Datum *datum, Projection *proj, SR *gcs) {
    SR *s = su_new(projected ? &C_PCS : &C_GCS, sizeof(SR));
    s->projected = projected; s->name = xstrdup(name);
    set_ref((void **)&s->datum, datum); set_ref((void **)&s->proj, proj); set_ref((void **)&s->gcs, gcs);
    s->xy = unit_new(projected ? 101 : 502); s->z = unit_new(101);
    return s;
}
static SuObject *sr_clone(SuObject *o) {
    SR *s = (SR *)o;
    Datum *d = s->datum ? (Datum *)datum_clone(&s->datum->h) : NULL;
    Projection *p = s->proj ? (Projection *)projection_clone(&s->proj->h) : NULL;
    SR *g = s->gcs ? (SR *)sr_clone(&s->gcs->h) : NULL;
    SR *c = sr_new(s->projected, s->name, d, p, g);
    su_release(d); su_release(p); su_release(g);
    c->code = s->code; c->pm = s->pm;
    set_ref((void **)&c->xy, s->xy); set_ref((void **)&c->z, s->z);
    return &c->h;
}
static int sr_equal(SuObject *a, SuObject *b) {
    SR *x = (SR *)a, *y = (SR *)b;
    if (x->projected != y->projected || x->pm != y->pm) return 0;
    if (!x->datum || !y->datum || !datum_equal(&x->datum->h, &y->datum->h)) return 0;
    if (x->projected && (!x->proj || !y->proj || !projection_equal(&x->proj->h, &y->proj->h))) return 0;
    return (!x->xy || !y->xy || x->xy->factor == y->xy->factor);
}
static Datum *sr_datum(SR *s) { return s->datum ? s->datum : s->gcs ? s->gcs->datum : NULL; }

SU_EXPORT int32_t ISpatialReference_get_Name(void *ip, uint16_t **v) { SR *s = as_sr(ip); return s ? get_str(s->name, v) : E_POINTER; }
SU_EXPORT int32_t ISpatialReference_put_Name(void *ip, const uint16_t *v) { SR *s = as_sr(ip); return s ? put_str(&s->name, v) : E_POINTER; }
SU_EXPORT int32_t ISpatialReference_get_Code(void *ip, int32_t *v) { SR *s = as_sr(ip); if (!s || !v) return E_POINTER; *v = s->code; return S_OK; }
SU_EXPORT int32_t ISpatialReferenceEdit_put_Code(void *ip, int32_t v) { SR *s = as_sr(ip); if (!s) return E_POINTER; s->code = v; return S_OK; }
SU_EXPORT int32_t ISpatialReference_get_Datum(void *ip, void **v) { SR *s = as_sr(ip); return s ? hand_out(sr_datum(s), v) : E_POINTER; }
SU_EXPORT int32_t ISpatialReference_get_XYUnit(void *ip, void **v) { SR *s = as_sr(ip); return s ? hand_out(s->xy, v) : E_POINTER; }
SU_EXPORT int32_t ISpatialReference_get_ZUnit(void *ip, void **v) { SR *s = as_sr(ip); return s ? hand_out(s->z, v) : E_POINTER; }
SU_EXPORT int32_t IGeographicCoordinateSystem_putref_Datum(void *ip, void *d) {
    SR *s = AS(SR, C_GCS, ip);
    if (!s) return E_POINTER;
    if (!AS(Datum, C_DATUM, d)) return E_INVALIDARG;
    set_ref((void **)&s->datum, d); return S_OK;
}
static int32_t sr_put_unit(void *ip, const SuClass *srcls, void *u, int z) {
    SR *s = (SR *)su_get_as(ip, srcls); Unit *n = as_unit(u);
    if (!s) return E_POINTER;
    if (!n || (z || s->projected ? n->base != 100 : n->base != 500)) return E_INVALIDARG;
    set_ref(z ? (void **)&s->z : (void **)&s->xy, n); return S_OK;
}
SU_EXPORT int32_t IGeographicCoordinateSystem_putref_XYUnit(void *ip, void *u) { return sr_put_unit(ip, &C_GCS, u, 0); }
SU_EXPORT int32_t IGeographicCoordinateSystem_putref_ZUnit(void *ip, void *u) { return sr_put_unit(ip, &C_GCS, u, 1); }
SU_EXPORT int32_t IProjectedCoordinateSystem_putref_XYUnit(void *ip, void *u) { return sr_put_unit(ip, &C_PCS, u, 0); }
SU_EXPORT int32_t IProjectedCoordinateSystem_putref_ZUnit(void *ip, void *u) { return sr_put_unit(ip, &C_PCS, u, 1); }
SU_EXPORT int32_t IGeographicCoordinateSystem_get_PrimeMeridian(void *ip, double *v) { SR *s = AS(SR, C_GCS, ip); if (!s || !v) return E_POINTER; *v = s->pm; return S_OK; }
SU_EXPORT int32_t IGeographicCoordinateSystem_put_PrimeMeridian(void *ip, double v) { SR *s = AS(SR, C_GCS, ip); if (!s) return E_POINTER; s->pm = v; return S_OK; }
SU_EXPORT int32_t IProjectedCoordinateSystem_get_Projection(void *ip, void **v) { SR *s = AS(SR, C_PCS, ip); return s ? hand_out(s->proj, v) : E_POINTER; }
SU_EXPORT int32_t IProjectedCoordinateSystem_putref_Projection(void *ip, void *p) {
    SR *s = AS(SR, C_PCS, ip);
    if (!s) return E_POINTER;
    if (!as_proj(p)) return E_INVALIDARG;
    set_ref((void **)&s->proj, p); return S_OK;
}
SU_EXPORT int32_t IProjectedCoordinateSystem_get_GeographicCoordinateSystem(void *ip, void **v) { SR *s = AS(SR, C_PCS, ip); return s ? hand_out(s->gcs, v) : E_POINTER; }
SU_EXPORT int32_t GeographicCoordinateSystemClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = sr_new(0, "", NULL, NULL, NULL); return S_OK;
}
SU_EXPORT int32_t ProjectedCoordinateSystemClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = sr_new(1, "", NULL, NULL, NULL); return S_OK;
}

/* ------------------------------------------------------------------ datum transformations */
SU_EXPORT int32_t BursaWolfTransformationClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    BursaWolf *b = su_new(&C_BW, sizeof(BursaWolf));
    b->name = xstrdup(""); b->desc = xstrdup(""); b->direction = 1;
    *out = b; return S_OK;
}
static SuObject *bw_clone(SuObject *o) {
    BursaWolf *s = (BursaWolf *)o, *b = su_new(o->cls, sizeof(BursaWolf));
    b->mb = s->mb; memcpy(b->pivot, s->pivot, sizeof b->pivot);
    b->name = xstrdup(s->name); b->desc = xstrdup(s->desc); b->created = s->created;
    set_ref((void **)&b->d1, s->d1); set_ref((void **)&b->d2, s->d2); set_ref((void **)&b->grid, s->grid);
    memcpy(b->p, s->p, sizeof b->p); b->height_kind = s->height_kind; b->direction = s->direction;
    return &b->h;
}
SU_EXPORT int32_t IBursaWolfTransformation_SetParameters(void *ip, double tx, double ty, double tz, double rx, double ry, double rz, double ds) {
    BursaWolf *b = AS(BursaWolf, C_BW, ip);
    if (!b) return E_POINTER;
    double p[7] = {tx, ty, tz, rx, ry, rz, ds};
    memcpy(b->p, p, sizeof p); return S_OK;
}
SU_EXPORT int32_t IBursaWolfTransformation_GetParameters(void *ip, double *tx, double *ty, double *tz, double *rx, double *ry, double *rz, double *ds) {
    BursaWolf *b = AS(BursaWolf, C_BW, ip);
    if (!b || !tx || !ty || !tz || !rx || !ry || !rz || !ds) return E_POINTER;
    *tx = b->p[0]; *ty = b->p[1]; *tz = b->p[2]; *rx = b->p[3]; *ry = b->p[4]; *rz = b->p[5]; *ds = b->p[6];
    return S_OK;
}
SU_EXPORT int32_t ITransformation_get_Name(void *ip, uint16_t **v) { BursaWolf *b = as_trf(ip); return b ? get_str(b->name, v) : E_POINTER; }
SU_EXPORT int32_t ITransformation_put_Name(void *ip, const uint16_t *v) { BursaWolf *b = as_trf(ip); return b ? put_str(&b->name, v) : E_POINTER; }
SU_EXPORT int32_t ITransformation_get_Description(void *ip, uint16_t **v) { BursaWolf *b = as_trf(ip); return b ? get_str(b->desc, v) : E_POINTER; }
SU_EXPORT int32_t ITransformation_put_Description(void *ip, const uint16_t *v) { BursaWolf *b = as_trf(ip); return b ? put_str(&b->desc, v) : E_POINTER; }
SU_EXPORT int32_t ITransformation_get_Created(void *ip, double *v) { BursaWolf *b = as_trf(ip); if (!b || !v) return E_POINTER; *v = b->created; return S_OK; }
SU_EXPORT int32_t ITransformation_put_Created(void *ip, double v) { BursaWolf *b = as_trf(ip); if (!b) return E_POINTER; b->created = v; return S_OK; }
SU_EXPORT int32_t IDatumTransformation_get_Code(void *ip, int32_t *v) { if (!as_trf(ip) || !v) return E_POINTER; *v = 0; return S_OK; }
SU_EXPORT int32_t IDatumTransformation_get_Datum1(void *ip, void **v) { BursaWolf *b = as_trf(ip); return b ? hand_out(b->d1, v) : E_POINTER; }
SU_EXPORT int32_t IDatumTransformation_get_Datum2(void *ip, void **v) { BursaWolf *b = as_trf(ip); return b ? hand_out(b->d2, v) : E_POINTER; }
SU_EXPORT int32_t IDatumTransformation_putref_Datum1(void *ip, void *d) { BursaWolf *b = as_trf(ip); if (!b) return E_POINTER; if (d && !AS(Datum, C_DATUM, d)) return E_INVALIDARG; set_ref((void **)&b->d1, d); return S_OK; }
SU_EXPORT int32_t IDatumTransformation_putref_Datum2(void *ip, void *d) { BursaWolf *b = as_trf(ip); if (!b) return E_POINTER; if (d && !AS(Datum, C_DATUM, d)) return E_INVALIDARG; set_ref((void **)&b->d2, d); return S_OK; }
SU_EXPORT int32_t IDatumTransformation_get_HeightKind(void *ip, int32_t *v) { BursaWolf *b = as_trf(ip); if (!b || !v) return E_POINTER; *v = b->height_kind; return S_OK; }
SU_EXPORT int32_t IDatumTransformation_put_HeightKind(void *ip, int32_t v) { BursaWolf *b = as_trf(ip); if (!b) return E_POINTER; b->height_kind = v; return S_OK; }
SU_EXPORT int32_t IDatumTransformation_get_TransformationDirection(void *ip, int32_t *v) { BursaWolf *b = as_trf(ip); if (!b || !v) return E_POINTER; *v = b->direction; return S_OK; }
SU_EXPORT int32_t IDatumTransformation_put_TransformationDirection(void *ip, int32_t v) { BursaWolf *b = as_trf(ip); if (!b) return E_POINTER; b->direction = v; return S_OK; }

/* ------------------------------------------------------------------ Project (through PROJ) */
static PJ_CONTEXT *g_ctx;                     /* one PROJ context, used under g_proj_lock (contexts are not thread-safe) */
static pthread_mutex_t g_proj_lock = PTHREAD_MUTEX_INITIALIZER;
static void ellps_def(const Datum *d, char *buf, size_t n) {
    double f = d && d->ell ? d->ell->f : 1 / 298.257223563, a = d && d->ell ? d->ell->a : 6378137.0;
    if (f > 0) snprintf(buf, n, "+a=%.15g +rf=%.15g", a, 1.0 / f);
    else snprintf(buf, n, "+a=%.15g +b=%.15g", a, a);
}
static void trf_def(const BursaWolf *b, char *buf, size_t n) {
    if (b->mb)
        snprintf(buf, n, "+proj=molobadekas +x=%.15g +y=%.15g +z=%.15g +rx=%.15g +ry=%.15g +rz=%.15g +s=%.15g +px=%.15g +py=%.15g +pz=%.15g +convention=position_vector",
                 b->p[0], b->p[1], b->p[2], b->p[3], b->p[4], b->p[5], b->p[6], b->pivot[0], b->pivot[1], b->pivot[2]);
    else
        snprintf(buf, n, "+proj=helmert +x=%.15g +y=%.15g +z=%.15g +rx=%.15g +ry=%.15g +rz=%.15g +s=%.15g +convention=position_vector",
                 b->p[0], b->p[1], b->p[2], b->p[3], b->p[4], b->p[5], b->p[6]);
}
static void helmert_def(const double *p, char *buf, size_t n) {
    snprintf(buf, n, "+proj=helmert +x=%.15g +y=%.15g +z=%.15g +rx=%.15g +ry=%.15g +rz=%.15g +s=%.15g +convention=position_vector",
             p[0], p[1], p[2], p[3], p[4], p[5], p[6]);
}
static int is_wgs84_like(const Datum *d) {
    if (!d->has_towgs84) return 0;
    for (int i = 0; i < 7; i++) if (d->towgs84[i] != 0) return 0;
    return 1;
}
/* The inverse of a system's projection (metres -> radians), under g_proj_lock; NULL when not computed. */
static PJ *inverse_projection(SR *s, Datum *d) {
    char def[512], el[128], pl[768];
    if (!s->proj || !projection_def(s->proj, def, sizeof def)) return NULL;
    ellps_def(d, el, sizeof el);
    snprintf(pl, sizeof pl, "+proj=pipeline +step +inv %s %s", def, el);
    if (!g_ctx) g_ctx = proj_context_create();
    return proj_create(g_ctx, pl);
}
/* The geoid separation at a point (radians; a projected point goes through inv first): the geoid
 * model's interpolated separation, else the average separation, 0 without a geoid. 0 when found. */
static int geoid_sep(Geoid *g, PJ *inv, double x, double y, double *sep) {
    *sep = g && !g->model ? g->sep : 0;
    if (!g || !g->model) return 0;
    if (inv) {
        PJ_COORD c = proj_trans(inv, PJ_FWD, proj_coord(x, y, 0, 0));
        x = c.v[0]; y = c.v[1];
    }
    return model_sep(g->model, x * 180 / PI, y * 180 / PI, sep);
}
#define APPEND(...) do { size_t l_ = strlen(pl); snprintf(pl + l_, sizeof pl - l_, __VA_ARGS__); } while (0)

/* eInType/eOutType: alrinorPointType flags (1 orthometric, 2 ellipsoidal, 4 geographic, 8 cartesian, 16 projected). */
static int32_t do_project(SR *src, int in_type, int out_type, SR *tgt, BursaWolf *trf, SAFEARRAY *sin, SAFEARRAY *sout) {
    Datum *ds = sr_datum(src), *dt = sr_datum(tgt);
    if (!ds || !dt || !sin || !sout || !sin->pvData || !sout->pvData) return E_INVALIDARG;
    if (sin->cElements % 3 || sout->cElements < sin->cElements) return E_INVALIDARG;
    int in_kind = in_type & 28, out_kind = out_type & 28;
    if (!in_kind) in_kind = src->projected ? 16 : 4;
    if (!out_kind) out_kind = tgt->projected ? 16 : 4;
    if ((in_kind == 16 && !src->projected) || (out_kind == 16 && !tgt->projected)) return E_INVALIDARG;
    char pl[4096] = "+proj=pipeline", def[512], el[128];
    if (in_kind == 16) {
        if (!src->proj || !projection_def(src->proj, def, sizeof def)) return E_NOTIMPL;
        ellps_def(ds, el, sizeof el); APPEND(" +step +inv %s %s", def, el);
    } else if (in_kind == 8) {
        ellps_def(ds, el, sizeof el); APPEND(" +step +inv +proj=cart %s", el);
    }
    int same = datum_equal(&ds->h, &dt->h);
    int fwd = trf && trf->d1 && trf->d2 && datum_equal(&trf->d1->h, &ds->h) && datum_equal(&trf->d2->h, &dt->h);
    int rev = trf && trf->d1 && trf->d2 && datum_equal(&trf->d2->h, &ds->h) && datum_equal(&trf->d1->h, &dt->h);
    if ((fwd || rev) && !same && trf->grid) {
        /* With a grid model: the parameters on Datum1's ellipsoid, then the grid's shift, whose NTv2
         * source system is Datum2 and target Datum1 (e.g. BETA2007: DHDN -> ETRS89), so taken inversely. */
        ellps_def(trf->d1, el, sizeof el); trf_def(trf, def, sizeof def);
        if (fwd) APPEND(" +step +proj=cart %s +step %s +step +inv +proj=cart %s +step +inv +proj=hgridshift +grids=%s", el, def, el, trf->grid->dataset);
        else APPEND(" +step +proj=hgridshift +grids=%s +step +proj=cart %s +step +inv %s +step +inv +proj=cart %s", trf->grid->dataset, el, def, el);
    } else if (!same) {
        ellps_def(ds, el, sizeof el); APPEND(" +step +proj=cart %s", el);
        if (fwd) {
            trf_def(trf, def, sizeof def); APPEND(" +step %s", def);
        } else if (rev) {
            trf_def(trf, def, sizeof def); APPEND(" +step +inv %s", def);
        } else {
            if (!ds->has_towgs84 || !dt->has_towgs84) return E_FAIL;   /* no known way between the datums */
            if (!is_wgs84_like(ds)) { helmert_def(ds->towgs84, def, sizeof def); APPEND(" +step %s", def); }
            if (!is_wgs84_like(dt)) { helmert_def(dt->towgs84, def, sizeof def); APPEND(" +step +inv %s", def); }
        }
        ellps_def(dt, el, sizeof el); APPEND(" +step +inv +proj=cart %s", el);
    }
    if (out_kind == 16) {
        if (!tgt->proj || !projection_def(tgt->proj, def, sizeof def)) return E_NOTIMPL;
        ellps_def(dt, el, sizeof el); APPEND(" +step %s %s", def, el);
    } else if (out_kind == 8) {
        ellps_def(dt, el, sizeof el); APPEND(" +step +proj=cart %s", el);
    }
    if (!strcmp(pl, "+proj=pipeline")) strcpy(pl, "+proj=noop");
    pthread_mutex_lock(&g_proj_lock);
    if (!g_ctx) g_ctx = proj_context_create();
    PJ *P = proj_create(g_ctx, pl);
    if (!P) { pthread_mutex_unlock(&g_proj_lock); fprintf(stderr, "SpatialReferences stand-in: PROJ rejects %s\n", pl); return E_FAIL; }
    size_t n = sin->cElements / 3;
    double *in = sin->pvData, *out = sout->pvData;
    double xyf = src->xy ? src->xy->factor : 1, zf = src->z ? src->z->factor : 1;
    double oxyf = tgt->xy ? tgt->xy->factor : 1, ozf = tgt->z ? tgt->z->factor : 1;
    int ortho_in = in_kind != 8 && (in_type & 1), ortho_out = out_kind != 8 && (out_type & 1);
    PJ *Gs = NULL, *Gt = NULL;                /* projected -> geographic, for a geoid model's separation */
    if (ortho_in && in_kind == 16 && ds->geoid && ds->geoid->model) Gs = inverse_projection(src, ds);
    if (ortho_out && out_kind == 16 && dt->geoid && dt->geoid->model) Gt = inverse_projection(tgt, dt);
    int32_t hr = S_OK;
    for (size_t i = 0; i < n; i++) {
        double x = in[3 * i] * xyf, y = in[3 * i + 1] * xyf, z = in[3 * i + 2] * (in_kind == 8 ? xyf : zf), sep;
        if (in_kind == 4) x += src->pm * PI / 180;
        if (ortho_in) { if (geoid_sep(ds->geoid, Gs, x, y, &sep)) { hr = E_FAIL; break; } z += sep; }
        PJ_COORD c = proj_coord(x, y, z, 0);
        c = proj_trans(P, PJ_FWD, c);
        if (c.v[0] == HUGE_VAL || isnan(c.v[0]) || isnan(c.v[1])) { hr = E_FAIL; break; }
        if (ortho_out) { if (geoid_sep(dt->geoid, Gt, c.v[0], c.v[1], &sep)) { hr = E_FAIL; break; } c.v[2] -= sep; }
        if (out_kind == 4) c.v[0] -= tgt->pm * PI / 180;
        out[3 * i] = c.v[0] / oxyf; out[3 * i + 1] = c.v[1] / oxyf;
        out[3 * i + 2] = c.v[2] / (out_kind == 8 ? oxyf : ozf);
    }
    proj_destroy(P);
    if (Gs) proj_destroy(Gs);
    if (Gt) proj_destroy(Gt);
    pthread_mutex_unlock(&g_proj_lock);
    return hr;
}
SU_EXPORT int32_t ISpatialReference_Project(void *ip, int32_t in_type, int32_t out_type, void *tgt, void *trf, SAFEARRAY *sin, SAFEARRAY *sout) {
    SR *s = as_sr(ip), *t = tgt ? as_sr(tgt) : s;
    if (!s || !t) return E_POINTER;
    BursaWolf *b = trf ? as_trf(trf) : NULL;
    if (trf && !b) return E_NOTIMPL;
    return do_project(s, in_type, out_type, t, b, sin, sout);
}

/* ------------------------------------------------------------------ save / load as string */
static void datum_str(const Datum *d, char *buf, size_t n) {
    snprintf(buf, n, "datum=%d;dname=%s;ell=%d;ename=%s;a=%.17g;f=%.17g;tw=%d;w=%.17g,%.17g,%.17g,%.17g,%.17g,%.17g,%.17g;geoid=%.17g",
             d->code, d->name, d->ell ? d->ell->code : 0, d->ell ? d->ell->name : "", d->ell ? d->ell->a : 0, d->ell ? d->ell->f : 0,
             d->has_towgs84, d->towgs84[0], d->towgs84[1], d->towgs84[2], d->towgs84[3], d->towgs84[4], d->towgs84[5], d->towgs84[6],
             d->geoid ? d->geoid->sep : 0);
    size_t l = strlen(buf);
    if (d->geoid) snprintf(buf + l, n - l, ";geoidname=%s%s%s", d->geoid->name ? d->geoid->name : "",
                           d->geoid->model ? ";geoidmodel=" : "", d->geoid->model ? d->geoid->model->dataset : "");
}
static char *sr_to_string(SR *s) {
    char *buf = malloc(4096), d[1024] = "";
    Datum *dt = sr_datum(s);
    if (dt) datum_str(dt, d, sizeof d);
    int n = snprintf(buf, 4096, "SR;kind=%s;name=%s;code=%d;pm=%.17g;xy=%d;z=%d;%s", s->projected ? "PCS" : "GCS",
                     s->name, s->code, s->pm, s->xy ? s->xy->code : 0, s->z ? s->z->code : 0, d);
    if (s->projected && s->proj) {
        Projection *p = s->proj;
        snprintf(buf + n, 4096 - n, ";ptype=%d;pname=%s;zone=%d;hem=%d;sub=%d;lon0=%.17g;lat0=%.17g;k0=%.17g;x0=%.17g;y0=%.17g;lat1=%.17g;lat2=%.17g;angle=%.17g;gname=%s",
                 p->type, p->name, p->zone, p->hemisphere, p->subtype, p->lon0, p->lat0, p->k0, p->x0, p->y0, p->lat1, p->lat2, p->angle,
                 s->gcs ? s->gcs->name : "");
    }
    return buf;
}
/* value of key in a "k=v;k=v" string (names must not contain ';') */
static int kv(const char *s, const char *key, char *out, size_t n) {
    size_t kl = strlen(key);
    for (const char *p = s; p && *p; p = strchr(p, ';') ? strchr(p, ';') + 1 : NULL) {
        if (!strncmp(p, key, kl) && p[kl] == '=') {
            const char *v = p + kl + 1, *e = strchr(v, ';');
            size_t l = e ? (size_t)(e - v) : strlen(v);
            if (l >= n) l = n - 1;
            memcpy(out, v, l); out[l] = 0;
            return 1;
        }
    }
    return 0;
}
static double kvd(const char *s, const char *k) { char b[64]; return kv(s, k, b, sizeof b) ? strtod(b, NULL) : 0; }
static int kvi(const char *s, const char *k) { char b[64]; return kv(s, k, b, sizeof b) ? atoi(b) : 0; }
static Datum *datum_from_string(const char *s) {
    char name[256] = "", ename[256] = "", w[512] = "";
    Datum *d = su_new(&C_DATUM, sizeof(Datum));
    kv(s, "dname", name, sizeof name); kv(s, "ename", ename, sizeof ename); kv(s, "w", w, sizeof w);
    d->code = kvi(s, "datum"); d->name = xstrdup(name);
    d->ell = ell_new(kvi(s, "ell"), ename, kvd(s, "a"), kvd(s, "f"));
    d->has_towgs84 = kvi(s, "tw");
    sscanf(w, "%lf,%lf,%lf,%lf,%lf,%lf,%lf", &d->towgs84[0], &d->towgs84[1], &d->towgs84[2], &d->towgs84[3], &d->towgs84[4], &d->towgs84[5], &d->towgs84[6]);
    double sep = kvd(s, "geoid");
    char gname[256] = "", gmodel[1024] = "";
    int has_model = kv(s, "geoidmodel", gmodel, sizeof gmodel) && gmodel[0];
    if (sep != 0 || has_model) {
        Geoid *g = su_new(&C_GEOID, sizeof(Geoid)); kv(s, "geoidname", gname, sizeof gname); g->name = xstrdup(gname); g->sep = sep; d->geoid = g;
        if (has_model) { g->model = model_new(); model_set_dataset(g->model, gmodel, 1); }   /* kept even when the file has gone: not valid */
    }
    return d;
}
static SR *sr_from_string(const char *s) {
    char kind[8] = "", name[256] = "", pname[256] = "", gname[256] = "";
    if (strncmp(s, "SR;", 3) || !kv(s, "kind", kind, sizeof kind) || !kv(s, "dname", name, sizeof name)) return NULL;
    kv(s, "name", name, sizeof name);
    Datum *d = datum_from_string(s);
    if (!d->ell || d->ell->a <= 0) { su_release(d); return NULL; }
    SR *r;
    if (!strcmp(kind, "PCS")) {
        Projection *p = projection_new(kvi(s, "ptype"));
        if (!p) { su_release(d); return NULL; }
        kv(s, "pname", pname, sizeof pname); free(p->name); p->name = xstrdup(pname);
        p->zone = kvi(s, "zone"); p->hemisphere = kvi(s, "hem"); p->subtype = kvi(s, "sub");
        p->lon0 = kvd(s, "lon0"); p->lat0 = kvd(s, "lat0"); p->k0 = kvd(s, "k0"); p->x0 = kvd(s, "x0"); p->y0 = kvd(s, "y0");
        p->lat1 = kvd(s, "lat1"); p->lat2 = kvd(s, "lat2"); p->angle = kvd(s, "angle");
        kv(s, "gname", gname, sizeof gname);
        SR *g = sr_new(0, gname, d, NULL, NULL);
        r = sr_new(1, name, NULL, p, g);
        su_release(g); su_release(p);
    } else if (!strcmp(kind, "GCS")) {
        r = sr_new(0, name, d, NULL, NULL);
        r->pm = kvd(s, "pm");
    } else { su_release(d); return NULL; }
    su_release(d);
    r->code = kvi(s, "code");
    Unit *xy = unit_new(kvi(s, "xy")), *z = unit_new(kvi(s, "z"));
    if (xy) { set_ref((void **)&r->xy, xy); su_release(xy); }
    if (z) { set_ref((void **)&r->z, z); su_release(z); }
    return r;
}

/* ------------------------------------------------------------------ spatial reference factory */
SU_EXPORT int32_t SpatialReferenceFactoryClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = su_new(&C_SRFACT, sizeof(Factory));
    return *out ? S_OK : E_OUTOFMEMORY;
}
#define FACT(ip) if (!AS(Factory, C_SRFACT, ip)) return E_POINTER
SU_EXPORT int32_t ISpatialReferenceFactory_GetDatumByType(void *ip, int32_t type, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = datum_by_code(type);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t ISpatialReferenceFactory_GetEllipsoidByType(void *ip, int32_t type, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = ell_by_code(type);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t ISpatialReferenceFactory_CreateDatum(void *ip, const uint16_t *name, void *ell, void *geoid, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    if (!AS(Ellipsoid, C_ELL, ell) || (geoid && !AS(Geoid, C_GEOID, geoid))) return E_INVALIDARG;
    Datum *d = su_new(&C_DATUM, sizeof(Datum));
    d->name = su_utf8(name);
    set_ref((void **)&d->ell, ell); set_ref((void **)&d->geoid, geoid);
    *out = d; return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory_CreateEllipsoid(void *ip, const uint16_t *name, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    char *n = su_utf8(name);
    *out = ell_new(0, n, 0, 0); free(n);
    return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory_CreateProjection(void *ip, int32_t type, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = projection_new(type);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t ISpatialReferenceFactory_CreateGeographicCoordinateSystem(void *ip, const uint16_t *name, void *datum, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    Datum *d = AS(Datum, C_DATUM, datum);
    if (!d) return E_INVALIDARG;
    char *n = su_utf8(name);
    *out = sr_new(0, n, d, NULL, NULL); free(n);
    return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory_CreateProjectedCoordinateSystem(void *ip, const uint16_t *name, void *proj, void *gcs, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    Projection *p = as_proj(proj); SR *g = AS(SR, C_GCS, gcs);
    if (!p || !g) return E_INVALIDARG;
    char *n = su_utf8(name);
    *out = sr_new(1, n, NULL, p, g); free(n);
    return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory_SaveSpatialReferenceToString(void *ip, void *sr, uint16_t **out) {
    FACT(ip);
    SR *s = as_sr(sr);
    if (!s) return E_INVALIDARG;
    char *t = sr_to_string(s);
    int32_t hr = get_str(t, out); free(t);
    return hr;
}
SU_EXPORT int32_t ISpatialReferenceFactory_LoadSpatialReferenceFromString(void *ip, const uint16_t *str, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    char *t = su_utf8(str);
    *out = t ? sr_from_string(t) : NULL; free(t);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t ISpatialReferenceFactory_SaveDatumTransformationToString(void *ip, void *trf, uint16_t **out) {
    FACT(ip);
    BursaWolf *b = as_trf(trf);
    if (!b) return trf ? E_NOTIMPL : E_INVALIDARG;
    char d1[1024] = "", d2[1024] = "", buf[4096];
    if (b->d1) datum_str(b->d1, d1, sizeof d1);
    if (b->d2) datum_str(b->d2, d2, sizeof d2);
    for (char *c = d1; *c; c++) if (*c == ';') *c = '&';   /* nested records */
    for (char *c = d2; *c; c++) if (*c == ';') *c = '&';
    snprintf(buf, sizeof buf, "TRF;kind=%s;name=%s;desc=%s;created=%.17g;hk=%d;dir=%d;p=%.17g,%.17g,%.17g,%.17g,%.17g,%.17g,%.17g;c=%.17g,%.17g,%.17g;d1=%s;d2=%s;grid=%s",
             b->mb ? "MB" : "BW", b->name, b->desc, b->created, b->height_kind, b->direction, b->p[0], b->p[1], b->p[2], b->p[3], b->p[4], b->p[5], b->p[6],
             b->pivot[0], b->pivot[1], b->pivot[2], d1, d2, b->grid ? b->grid->dataset : "");
    return get_str(buf, out);
}
SU_EXPORT int32_t ISpatialReferenceFactory_LoadDatumTransformationFromString(void *ip, const uint16_t *str, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = NULL;
    char *s = su_utf8(str), kind[8] = "", name[256] = "", desc[512] = "", p[512] = "", d[1024];
    if (!s || strncmp(s, "TRF;", 4) || !kv(s, "kind", kind, sizeof kind) || (strcmp(kind, "BW") && strcmp(kind, "MB")) || !kv(s, "p", p, sizeof p)) { free(s); return E_INVALIDARG; }
    BursaWolf *b = su_new(strcmp(kind, "MB") ? &C_BW : &C_MB, sizeof(BursaWolf));
    b->mb = !strcmp(kind, "MB");
    if (kv(s, "c", d, sizeof d)) sscanf(d, "%lf,%lf,%lf", &b->pivot[0], &b->pivot[1], &b->pivot[2]);
    kv(s, "name", name, sizeof name); kv(s, "desc", desc, sizeof desc);
    b->name = xstrdup(name); b->desc = xstrdup(desc); b->created = kvd(s, "created");
    b->height_kind = kvi(s, "hk"); b->direction = kvi(s, "dir");
    sscanf(p, "%lf,%lf,%lf,%lf,%lf,%lf,%lf", &b->p[0], &b->p[1], &b->p[2], &b->p[3], &b->p[4], &b->p[5], &b->p[6]);
    const char *keys[2] = {"d1", "d2"};
    Datum **slots[2] = {&b->d1, &b->d2};
    for (int i = 0; i < 2; i++)
        if (kv(s, keys[i], d, sizeof d) && d[0]) {
            for (char *c = d; *c; c++) if (*c == '&') *c = ';';
            *slots[i] = datum_from_string(d);
        }
    if (kv(s, "grid", d, sizeof d) && d[0]) b->grid = grid_new(d);   /* kept even when the file has gone */
    free(s);
    *out = b; return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory4_GetCoordinateSystemForWGS84(void *ip, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    Datum *d = datum_by_code(6326);
    if (!d) return E_FAIL;
    SR *s = sr_new(0, "WGS 1984", d, NULL, NULL); su_release(d);
    s->code = 4326; *out = s; return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory4_GetWebMercatorCoordinateSystem(void *ip, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    Datum *d = datum_by_code(6326);
    if (!d) return E_FAIL;
    SR *g = sr_new(0, "WGS 1984", d, NULL, NULL); su_release(d);
    Projection *p = projection_new(10);
    SR *s = sr_new(1, "WGS 1984 Web Mercator", NULL, p, g); su_release(p); su_release(g);
    s->code = 3857; *out = s; return S_OK;
}
/* The UTM coordinate system of the zone that holds (lon, lat) in degrees, on the given GCS. */
SU_EXPORT int32_t ISpatialReferenceFactory4_GetProjectedCoordinateSystem(void *ip, void *gcs, double lon, double lat, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    SR *g = AS(SR, C_GCS, gcs);
    if (!g || lat < -80 || lat > 84 || lon < -180 || lon > 180) return E_INVALIDARG;
    Projection *p = projection_new(4);
    p->zone = (int)floor((lon + 180) / 6) + 1; if (p->zone > 60) p->zone = 60;
    p->hemisphere = lat < 0 ? 1 : 2;
    char name[128]; snprintf(name, sizeof name, "UTM Zone %d%s", p->zone, lat < 0 ? "S" : "N");
    free(p->name); p->name = xstrdup(name);
    SR *s = sr_new(1, name, NULL, p, g); su_release(p);
    *out = s; return S_OK;
}

/* ------------------------------------------------------------------ the saved coordinate-system library */
static char *join(const char *dir, const char *name, const char *ext) {
    size_t n = strlen(dir) + strlen(name) + strlen(ext) + 2;
    char *r = malloc(n); snprintf(r, n, "%s/%s%s", dir, name, ext); return r;
}
/* A set is a folder; a saved coordinate system is a file "<name>.crs" holding its string. The
 * library's root set (path "") is the app's CoordinateSystems folder; other paths of sets are
 * relative to it (an absolute path is taken as it is). */
static int valid_name(const char *n) { return n && n[0] && !strchr(n, '/') && strcmp(n, ".") && strcmp(n, ".."); }
/* Fills a new library root with the coordinate systems the catalogue lists. */
static void library_seed(const char *root) {
    catalogue_load();
    Dl_info info;
    char path[4096] = "catalogue.txt", line[512];
    if (dladdr((void *)library_seed, &info) && info.dli_fname) {
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        if (slash) strcpy(slash + 1, "catalogue.txt");
    }
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        if (strncmp(line, "crs|", 4)) continue;
        line[strcspn(line, "\r\n")] = 0;
        char *fld[13] = {0}; int n = 0;
        for (char *p = line; p && n < 13;) { fld[n++] = p; p = strchr(p, '|'); if (p) *p++ = 0; }
        if (n < 5 || !valid_name(fld[2])) continue;
        Datum *d = datum_by_code(atoi(fld[3]));
        if (!d) continue;
        int type = atoi(fld[4]);
        SR *sr;
        if (type == 0) sr = sr_new(0, fld[2], d, NULL, NULL);
        else {
            Projection *p = projection_new(type);
            if (!p) { su_release(d); continue; }
            if (n > 5 && fld[5][0]) p->zone = atoi(fld[5]);
            if (n > 6 && fld[6][0]) p->hemisphere = atoi(fld[6]);
            if (n > 7 && fld[7][0]) p->lon0 = strtod(fld[7], NULL);
            if (n > 8 && fld[8][0]) p->lat0 = strtod(fld[8], NULL);
            if (n > 9 && fld[9][0]) p->k0 = strtod(fld[9], NULL);
            if (n > 10 && fld[10][0]) p->x0 = strtod(fld[10], NULL);
            if (n > 11 && fld[11][0]) p->y0 = strtod(fld[11], NULL);
            SR *g = sr_new(0, d->name, d, NULL, NULL);
            sr = sr_new(1, fld[2], NULL, p, g);
            su_release(p); su_release(g);
        }
        su_release(d);
        char *dir = fld[1][0] && valid_name(fld[1]) ? join(root, fld[1], "") : strdup(root);
        mkdir(dir, 0777);
        char *file = join(dir, fld[2], ".crs"), *t = sr_to_string(sr);
        FILE *o = fopen(file, "w");
        if (o) { fputs(t, o); fclose(o); }
        free(file); free(t); free(dir); su_release(sr);
    }
    fclose(f);
}
static int32_t set_new(const char *rel, void **out) {
    char *root = rel[0] == '/' ? xstrdup("") : su_app_path(7);
    if (!root) return E_FAIL;
    size_t n = strlen(root) + strlen(rel) + 2;
    char *full = malloc(n);
    if (rel[0] == '/') snprintf(full, n, "%s", rel);
    else if (rel[0]) snprintf(full, n, "%s/%s", root, rel);
    else snprintf(full, n, "%s", root);
    free(root);
    if (mkdir(full, 0777) && errno != EEXIST) { free(full); return E_FAIL; }
    if (!rel[0]) {                                   /* the root: seeded once, marked by a file */
        char *mark = join(full, ".seeded", "");
        FILE *m = fopen(mark, "r");
        if (m) fclose(m);
        else { library_seed(full); if ((m = fopen(mark, "w"))) fclose(m); }
        free(mark);
    }
    SRSet *s = su_new(&C_SET, sizeof(SRSet)); s->path = full; s->rel = xstrdup(rel);
    *out = s; return S_OK;
}
static int32_t set_child(SRSet *parent, const char *name, void **out) {
    char *rel = parent->rel[0] ? join(parent->rel, name, "") : xstrdup(name);
    int32_t hr = set_new(rel, out); free(rel);
    return hr;
}
SU_EXPORT int32_t ISpatialReferenceFactory_GetSpatialReferenceSet(void *ip, const uint16_t *path, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    char *p = su_utf8(path);
    if (!p || strstr(p, "..")) { free(p); return E_INVALIDARG; }
    int32_t hr = set_new(p, out); free(p);
    return hr;
}
SU_EXPORT int32_t ISpatialReferenceSet_get_Name(void *ip, uint16_t **v) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s) return E_POINTER;
    const char *b = strrchr(s->path, '/'); return get_str(b ? b + 1 : s->path, v);
}
SU_EXPORT int32_t ISpatialReferenceSet_get_Path(void *ip, uint16_t **v) { SRSet *s = AS(SRSet, C_SET, ip); return s ? get_str(s->rel, v) : E_POINTER; }
SU_EXPORT int32_t ISpatialReferenceSet_get_ParentSet(void *ip, void **out) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER;
    *out = NULL;
    if (!s->rel[0]) return S_OK;                 /* the root has no parent */
    char *p = xstrdup(s->rel), *b = strrchr(p, '/');
    if (b) *b = 0; else p[0] = 0;
    int32_t hr = set_new(p, out);
    free(p); return hr;
}
SU_EXPORT int32_t ISpatialReferenceSet_SaveSpatialReference(void *ip, void *sr) {
    SRSet *s = AS(SRSet, C_SET, ip); SR *r = as_sr(sr);
    if (!s) return E_POINTER;
    if (!r || !valid_name(r->name)) return E_INVALIDARG;
    char *f = join(s->path, r->name, ".crs"), *t = sr_to_string(r);
    FILE *fp = fopen(f, "w");
    int ok = fp && fputs(t, fp) >= 0;
    if (fp && fclose(fp)) ok = 0;
    free(f); free(t);
    return ok ? S_OK : E_FAIL;
}
static SR *load_file(const char *f) {
    FILE *fp = fopen(f, "r");
    if (!fp) return NULL;
    char buf[4096]; size_t n = fread(buf, 1, sizeof buf - 1, fp); fclose(fp); buf[n] = 0;
    return sr_from_string(buf);
}
SU_EXPORT int32_t ISpatialReferenceSet_GetSpatialReferenceByName(void *ip, const uint16_t *name, void **out) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER;
    char *n = su_utf8(name);
    if (!valid_name(n)) { free(n); return E_INVALIDARG; }
    char *f = join(s->path, n, ".crs"); free(n);
    *out = load_file(f); free(f);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t ISpatialReferenceSet_DeleteSpatialReference(void *ip, const uint16_t *name) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s) return E_POINTER;
    char *n = su_utf8(name);
    if (!valid_name(n)) { free(n); return E_INVALIDARG; }
    char *f = join(s->path, n, ".crs"); free(n);
    int r = unlink(f); free(f);
    return r ? E_INVALIDARG : S_OK;
}
SU_EXPORT int32_t ISpatialReferenceSet_CreateSubSet(void *ip, const uint16_t *name, void **out) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER;
    char *n = su_utf8(name);
    if (!valid_name(n)) { free(n); return E_INVALIDARG; }
    int32_t hr = set_child(s, n, out); free(n);
    return hr;
}
SU_EXPORT int32_t ISpatialReferenceSet_GetSubSetByName(void *ip, const uint16_t *name, void **out) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER;
    char *n = su_utf8(name);
    if (!valid_name(n)) { free(n); return E_INVALIDARG; }
    char *f = join(s->path, n, "");
    struct stat st;
    int32_t hr = (!stat(f, &st) && S_ISDIR(st.st_mode)) ? set_child(s, n, out) : E_INVALIDARG;
    free(f); free(n); return hr;
}
static int32_t list_dir(SRSet *s, int sets, void **out) {
    DIR *d = opendir(s->path);
    if (!d) return E_FAIL;
    EnumNames *e = su_new(sets ? &C_ENUMSET : &C_ENUM, sizeof(EnumNames)); e->sets = sets;
    struct dirent *de;
    while ((de = readdir(d))) {
        if (de->d_name[0] == '.') continue;
        char *f = join(s->path, de->d_name, "");
        struct stat st;
        size_t l = strlen(de->d_name);
        int isdir = !stat(f, &st) && S_ISDIR(st.st_mode);
        int take = sets ? isdir : (!isdir && l > 4 && !strcmp(de->d_name + l - 4, ".crs"));
        if (take) {
            e->names = realloc(e->names, (e->n + 1) * sizeof(char *)); e->paths = realloc(e->paths, (e->n + 1) * sizeof(char *));
            e->names[e->n] = strndup(de->d_name, sets ? l : l - 4); e->paths[e->n++] = f;
        } else free(f);
    }
    closedir(d);
    *out = e; return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceSet_GetSpatialReferences(void *ip, void **out) { SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER; return list_dir(s, 0, out); }
SU_EXPORT int32_t ISpatialReferenceSet_GetSubSets(void *ip, void **out) { SRSet *s = AS(SRSet, C_SET, ip); if (!s || !out) return E_POINTER; return list_dir(s, 1, out); }
SU_EXPORT int32_t ISpatialReferenceSet_IsEmpty(void *ip, int32_t *empty) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s || !empty) return E_POINTER;
    void *a = NULL, *b = NULL;
    if (list_dir(s, 0, &a) || list_dir(s, 1, &b)) { su_release(a); return E_FAIL; }
    *empty = ((EnumNames *)a)->n == 0 && ((EnumNames *)b)->n == 0;
    su_release(a); su_release(b); return S_OK;
}
static int32_t enum_reset(void *ip, const SuClass *c) { EnumNames *e = (EnumNames *)su_get_as(ip, c); if (!e) return E_POINTER; e->pos = 0; return S_OK; }
SU_EXPORT int32_t IEnumName_Next(void *ip, void **out) {
    EnumNames *e = AS(EnumNames, C_ENUM, ip); if (!e || !out) return E_POINTER;
    *out = NULL;
    if (e->pos >= e->n) return S_FALSE;
    Name *n = su_new(&C_NAME, sizeof(Name)); n->name = xstrdup(e->names[e->pos]); n->path = xstrdup(e->paths[e->pos]); e->pos++;
    *out = n; return S_OK;
}
SU_EXPORT int32_t IEnumName_Reset(void *ip) { return enum_reset(ip, &C_ENUM); }
SU_EXPORT int32_t IEnumSpatialReferenceSet_Reset(void *ip) { return enum_reset(ip, &C_ENUMSET); }
SU_EXPORT int32_t IEnumSpatialReferenceSet_Next(void *ip, void **out) {
    EnumNames *e = AS(EnumNames, C_ENUMSET, ip); if (!e || !out) return E_POINTER;
    *out = NULL;
    if (e->pos >= e->n) return S_FALSE;
    const char *full = e->paths[e->pos++];
    char *root = su_app_path(7);
    size_t l = root ? strlen(root) : 0;
    int32_t hr = set_new(root && !strncmp(full, root, l) && full[l] == '/' ? full + l + 1 : full, out);
    free(root);
    return hr;
}
SU_EXPORT int32_t IName_get_Name(void *ip, uint16_t **v) { Name *n = AS(Name, C_NAME, ip); return n ? get_str(n->name, v) : E_POINTER; }
SU_EXPORT int32_t IName_Open(void *ip, void **out) {
    Name *n = AS(Name, C_NAME, ip); if (!n || !out) return E_POINTER;
    *out = load_file(n->path);
    return *out ? S_OK : E_FAIL;
}

/* ------------------------------------------------------------------ Molodensky-Badekas */
SU_EXPORT int32_t MolodenskyBadekasTransformationClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    BursaWolf *b = su_new(&C_MB, sizeof(BursaWolf));
    b->name = xstrdup(""); b->desc = xstrdup(""); b->direction = 1; b->mb = 1;
    *out = b; return S_OK;
}
SU_EXPORT int32_t IMolodenskyBadekasTransformation_SetParameters(void *ip, double x0, double y0, double z0, double tx, double ty, double tz, double rx, double ry, double rz, double ds) {
    BursaWolf *b = AS(BursaWolf, C_MB, ip);
    if (!b) return E_POINTER;
    double p[7] = {tx, ty, tz, rx, ry, rz, ds};
    memcpy(b->p, p, sizeof p); b->pivot[0] = x0; b->pivot[1] = y0; b->pivot[2] = z0;
    return S_OK;
}
SU_EXPORT int32_t IMolodenskyBadekasTransformation_GetParameters(void *ip, double *x0, double *y0, double *z0, double *tx, double *ty, double *tz, double *rx, double *ry, double *rz, double *ds) {
    BursaWolf *b = AS(BursaWolf, C_MB, ip);
    if (!b || !x0 || !y0 || !z0 || !tx || !ty || !tz || !rx || !ry || !rz || !ds) return E_POINTER;
    *x0 = b->pivot[0]; *y0 = b->pivot[1]; *z0 = b->pivot[2];
    *tx = b->p[0]; *ty = b->p[1]; *tz = b->p[2]; *rx = b->p[3]; *ry = b->p[4]; *rz = b->p[5]; *ds = b->p[6];
    return S_OK;
}

/* ------------------------------------------------------------------ lists (IEnumDatum, IEnumEllipsoid, ...) */
typedef struct { SuObject h; void **items; int n, pos; } List;
static void list_destroy(SuObject *o) { List *l = (List *)o; for (int i = 0; i < l->n; i++) su_release(l->items[i]); free(l->items); }
static const char *const iid_enumdatum[] = {"59A4D1DC-8439-4F83-AFD6-25DE8287DEE3", NULL};
static const char *const iid_enumell[] = {"9DAA5885-BC28-40DD-85D7-2079138791BE", NULL};
static const char *const iid_enumunit[] = {"C6005D09-F555-4884-82F7-2853F3D6A4B1", NULL};
static const char *const iid_enumbase[] = {"A557E740-D2FC-43F6-8D14-3646458E86D3", NULL};
static const char *const iid_enumtrf[] = {"E6E26C9F-9CBE-4CA5-801C-AF8C4FA90B40", NULL};
static const SuClass C_LDATUM = {"EnumDatum", iid_enumdatum, list_destroy, NULL, NULL};
static const SuClass C_LELL = {"EnumEllipsoid", iid_enumell, list_destroy, NULL, NULL};
static const SuClass C_LUNIT = {"EnumScalarReference", iid_enumunit, list_destroy, NULL, NULL};
static const SuClass C_LBASE = {"EnumScalarReferenceBase", iid_enumbase, list_destroy, NULL, NULL};
static const SuClass C_LTRF = {"EnumDatumTransformation", iid_enumtrf, list_destroy, NULL, NULL};
static List *list_new(const SuClass *c) { return su_new(c, sizeof(List)); }
static void list_add(List *l, void *o) {   /* takes over the caller's reference */
    if (!o) return;
    l->items = realloc(l->items, (l->n + 1) * sizeof(void *)); l->items[l->n++] = o;
}
static int32_t list_reset(void *ip, const SuClass *c) { List *l = (List *)su_get_as(ip, c); if (!l) return E_POINTER; l->pos = 0; return S_OK; }
static int32_t list_next(void *ip, const SuClass *c, void **out) {
    List *l = (List *)su_get_as(ip, c); if (!l || !out) return E_POINTER;
    *out = NULL;
    if (l->pos >= l->n) return S_FALSE;
    return hand_out(l->items[l->pos++], out);
}
#define LIST_API(IF, C) \
    SU_EXPORT int32_t IF##_Reset(void *ip) { return list_reset(ip, &C); } \
    SU_EXPORT int32_t IF##_Next(void *ip, void **out) { return list_next(ip, &C, out); }
LIST_API(IEnumDatum, C_LDATUM)
LIST_API(IEnumEllipsoid, C_LELL)
LIST_API(IEnumScalarReference, C_LUNIT)
LIST_API(IEnumScalarReferenceBase, C_LBASE)
LIST_API(IEnumDatumTransformation, C_LTRF)

SU_EXPORT int32_t ISpatialReferenceFactory_GetDatums(void *ip, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    catalogue_load();
    List *l = list_new(&C_LDATUM);
    for (int i = 0; i < g_ndatums; i++) list_add(l, datum_by_code(g_datums[i].code));
    *out = l; return S_OK;
}
SU_EXPORT int32_t ISpatialReferenceFactory_GetEllipsoids(void *ip, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    catalogue_load();
    List *l = list_new(&C_LELL);
    for (int i = 0; i < g_nellipsoids; i++) list_add(l, ell_by_code(g_ellipsoids[i].code));
    *out = l; return S_OK;
}
/* Re-reads the catalogue file. */
SU_EXPORT int32_t ISpatialReferenceFactory3_Reload(void *ip) {
    if (!su_get_as(ip, &C_SRFACT)) return E_POINTER;
    g_nunits = g_nellipsoids = g_ndatums = 0; g_loaded = 0;
    catalogue_load();
    return g_ndatums ? S_OK : E_FAIL;
}

/* ------------------------------------------------------------------ unit kinds (scalar reference bases) */
typedef struct { SuObject h; int code; } UnitBase;
static const char *const iid_ubase[] = {"B1237C79-0EA3-4A62-AD70-B0888A133B4F", NULL};
static const SuClass C_UBASE = {"ScalarReferenceBase", iid_ubase, NULL, NULL, NULL};
static const char *base_name(int code) { return code == 100 ? "Length" : code == 500 ? "Angles" : code == 2000 ? "Areas" : NULL; }
static const char *base_abbr(int code) { return code == 100 ? "m" : code == 500 ? "rad" : "m²"; }
static UnitBase *ubase_new(int code) {
    if (!base_name(code)) return NULL;
    UnitBase *b = su_new(&C_UBASE, sizeof(UnitBase)); b->code = code; return b;
}
SU_EXPORT int32_t IScalarReferenceFactory_GetScalarReferenceBase(void *ip, int32_t type, void **out) {
    if (!su_get_as(ip, &C_SCFACT) || !out) return E_POINTER;
    *out = ubase_new(type);
    return *out ? S_OK : E_INVALIDARG;
}
SU_EXPORT int32_t IScalarReference_get_Base(void *ip, void **out) { Unit *u = as_unit(ip); if (!u || !out) return E_POINTER; *out = ubase_new(u->base); return *out ? S_OK : E_FAIL; }
SU_EXPORT int32_t IScalarReferenceBase_get_Code(void *ip, int32_t *v) { UnitBase *b = AS(UnitBase, C_UBASE, ip); if (!b || !v) return E_POINTER; *v = b->code; return S_OK; }
SU_EXPORT int32_t IScalarReferenceBase_get_Name(void *ip, uint16_t **v) { UnitBase *b = AS(UnitBase, C_UBASE, ip); return b ? get_str(base_name(b->code), v) : E_POINTER; }
SU_EXPORT int32_t IScalarReferenceBase_get_Description(void *ip, uint16_t **v) { UnitBase *b = AS(UnitBase, C_UBASE, ip); return b ? get_str(base_name(b->code), v) : E_POINTER; }
SU_EXPORT int32_t IScalarReferenceBase_get_Abbreviation(void *ip, uint16_t **v) { UnitBase *b = AS(UnitBase, C_UBASE, ip); return b ? get_str(base_abbr(b->code), v) : E_POINTER; }
SU_EXPORT int32_t IScalarReferenceBase_GetScalarReferences(void *ip, void **out) {
    UnitBase *b = AS(UnitBase, C_UBASE, ip); if (!b || !out) return E_POINTER;
    catalogue_load();
    List *l = list_new(&C_LUNIT);
    for (int i = 0; i < g_nunits; i++) if (g_units[i].base == b->code) list_add(l, unit_new(g_units[i].code));
    *out = l; return S_OK;
}

/* ------------------------------------------------------------------ geoids on vertical datums */
SU_EXPORT int32_t IGeoid_Define(void *ip, const uint16_t *name, double sep) {
    Geoid *g = AS(Geoid, C_GEOID, ip); if (!g) return E_POINTER;
    g->sep = sep; return put_str(&g->name, name);
}
/* A geoid defined by a geoid model: its separation comes from the model, the average separation is 0. */
SU_EXPORT int32_t IGeoid_DefineEx(void *ip, const uint16_t *name, void *model) {
    Geoid *g = AS(Geoid, C_GEOID, ip); if (!g) return E_POINTER;
    if (!AS(GeoidModel, C_GMODEL, model)) return E_INVALIDARG;
    set_ref((void **)&g->model, model); g->sep = 0; return put_str(&g->name, name);
}
SU_EXPORT int32_t IGeoid_putref_GeoidModel(void *ip, void *model) {
    Geoid *g = AS(Geoid, C_GEOID, ip); if (!g) return E_POINTER;
    if (model && !AS(GeoidModel, C_GMODEL, model)) return E_INVALIDARG;
    set_ref((void **)&g->model, model); return S_OK;
}
SU_EXPORT int32_t IGeoid_get_GeoidModel(void *ip, void **out) { Geoid *g = AS(Geoid, C_GEOID, ip); return g ? hand_out(g->model, out) : E_POINTER; }
/* alrinorGeoidModelTypeModel with a geoid model, else alrinorGeoidModelTypeOffset (average separation). */
SU_EXPORT int32_t IGeoid_get_Type(void *ip, int32_t *v) { Geoid *g = AS(Geoid, C_GEOID, ip); if (!g || !v) return E_POINTER; *v = g->model ? 2 : 1; return S_OK; }
SU_EXPORT int32_t IVerticalDatum_putref_Geoid(void *ip, void *g) {
    Datum *d = AS(Datum, C_DATUM, ip); if (!d) return E_POINTER;
    if (g && !AS(Geoid, C_GEOID, g)) return E_INVALIDARG;
    set_ref((void **)&d->geoid, g); return S_OK;
}
SU_EXPORT int32_t IVerticalDatum_Define(void *ip, const uint16_t *name, double sep) {
    Datum *d = AS(Datum, C_DATUM, ip); if (!d) return E_POINTER;
    Geoid *g = su_new(&C_GEOID, sizeof(Geoid)); g->name = su_utf8(name); g->sep = sep;
    set_ref((void **)&d->geoid, g); su_release(g); return S_OK;
}
SU_EXPORT int32_t IVerticalDatum_DefineEx(void *ip, const uint16_t *name, void *model) {
    Datum *d = AS(Datum, C_DATUM, ip); if (!d) return E_POINTER;
    if (!AS(GeoidModel, C_GMODEL, model)) return E_INVALIDARG;
    Geoid *g = su_new(&C_GEOID, sizeof(Geoid)); g->name = su_utf8(name); set_ref((void **)&g->model, model);
    set_ref((void **)&d->geoid, g); su_release(g); return S_OK;
}

/* ------------------------------------------------------------------ datum transformation sets (kept for the process) */
typedef struct { int code; double a, f; List *trfs; void *deflt; } TrfStore;
static TrfStore g_stores[64]; static int g_nstores;
typedef struct { SuObject h; Datum *datum; TrfStore *store; } TrfSet;
static void trfset_destroy(SuObject *o) { su_release(((TrfSet *)o)->datum); }
static const char *const iid_trfset[] = {"700AF988-9F68-48E8-881E-2D92EAAD0AA7", NULL};
static const SuClass C_TRFSET = {"DatumTransformationSet", iid_trfset, trfset_destroy, NULL, NULL};
static TrfStore *store_for(Datum *d) {
    for (int i = 0; i < g_nstores; i++)
        if (g_stores[i].code == d->code && g_stores[i].a == d->ell->a && g_stores[i].f == d->ell->f) return &g_stores[i];
    if (g_nstores == 64) return NULL;
    TrfStore *s = &g_stores[g_nstores++];
    s->code = d->code; s->a = d->ell->a; s->f = d->ell->f; s->trfs = list_new(&C_LTRF);
    return s;
}
SU_EXPORT int32_t ISpatialReferenceFactory_GetDatumTransformationSet(void *ip, void *datum, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    Datum *d = AS(Datum, C_DATUM, datum);
    if (!d || !d->ell) return E_INVALIDARG;
    TrfStore *st = store_for(d);
    if (!st) return E_OUTOFMEMORY;
    TrfSet *t = su_new(&C_TRFSET, sizeof(TrfSet)); set_ref((void **)&t->datum, d); t->store = st;
    *out = t; return S_OK;
}
#define TSET(ip) TrfSet *t = AS(TrfSet, C_TRFSET, ip); if (!t) return E_POINTER
SU_EXPORT int32_t IDatumTransformationSet_get_Datum(void *ip, void **out) { TSET(ip); return hand_out(t->datum, out); }
SU_EXPORT int32_t IDatumTransformationSet_GetDatumTransformations(void *ip, void **out) {
    TSET(ip); if (!out) return E_POINTER;
    List *l = list_new(&C_LTRF);
    for (int i = 0; i < t->store->trfs->n; i++) { su_addref(t->store->trfs->items[i]); list_add(l, t->store->trfs->items[i]); }
    *out = l; return S_OK;
}
SU_EXPORT int32_t IDatumTransformationSet_SaveDatumTransformation(void *ip, void *trf) {
    TSET(ip);
    BursaWolf *b = as_trf(trf);
    if (!b) return E_INVALIDARG;
    List *l = t->store->trfs;
    for (int i = 0; i < l->n; i++)
        if (!strcmp(((BursaWolf *)l->items[i])->name, b->name)) {    /* same name: replaced */
            su_addref(b); su_release(l->items[i]); l->items[i] = b;
            return S_OK;
        }
    su_addref(b); list_add(l, b);
    return S_OK;
}
SU_EXPORT int32_t IDatumTransformationSet_DeleteDatumTransformation(void *ip, void *trf) {
    TSET(ip);
    BursaWolf *b = as_trf(trf);
    if (!b) return E_INVALIDARG;
    List *l = t->store->trfs;
    for (int i = 0; i < l->n; i++)
        if (l->items[i] == b || !strcmp(((BursaWolf *)l->items[i])->name, b->name)) {
            if (t->store->deflt == l->items[i]) t->store->deflt = NULL;
            su_release(l->items[i]);
            memmove(&l->items[i], &l->items[i + 1], (l->n - i - 1) * sizeof(void *)); l->n--;
            return S_OK;
        }
    return E_INVALIDARG;
}
SU_EXPORT int32_t IDatumTransformationSet_DeleteAllDatumTransformations(void *ip) {
    TSET(ip);
    List *l = t->store->trfs;
    for (int i = 0; i < l->n; i++) su_release(l->items[i]);
    l->n = 0; t->store->deflt = NULL;
    return S_OK;
}
SU_EXPORT int32_t IDatumTransformationSet_SetDefaultDatumTransformation(void *ip, void *trf) {
    TSET(ip);
    if (!trf) { t->store->deflt = NULL; return S_OK; }
    BursaWolf *b = as_trf(trf);
    if (!b) return E_INVALIDARG;
    List *l = t->store->trfs;
    for (int i = 0; i < l->n; i++)
        if (l->items[i] == b || !strcmp(((BursaWolf *)l->items[i])->name, b->name)) { t->store->deflt = l->items[i]; return S_OK; }
    return E_INVALIDARG;   /* only a saved transformation can be the default */
}
/* The default transformation from the set's datum to the given datum (NULL when none is set). */
SU_EXPORT int32_t IDatumTransformationSet_GetDefaultDatumTransformation(void *ip, void *datum, void **out) {
    TSET(ip); if (!out) return E_POINTER;
    *out = NULL;
    BursaWolf *b = t->store->deflt;
    Datum *d = datum ? AS(Datum, C_DATUM, datum) : NULL;
    if (datum && !d) return E_INVALIDARG;
    if (b && d && !((b->d1 && datum_equal(&b->d1->h, &d->h)) || (b->d2 && datum_equal(&b->d2->h, &d->h)))) b = NULL;
    return hand_out(b, out);
}

/* ------------------------------------------------------------------ the library: deleting and renaming folders */
static int rm_tree(const char *path) {
    DIR *d = opendir(path);
    if (!d) return unlink(path);
    struct dirent *de;
    int r = 0;
    while ((de = readdir(d))) {
        if (!strcmp(de->d_name, ".") || !strcmp(de->d_name, "..")) continue;
        char *f = join(path, de->d_name, "");
        r |= rm_tree(f); free(f);
    }
    closedir(d);
    return r | rmdir(path);
}
static int32_t set_delete_kind(void *ip, int sets) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s) return E_POINTER;
    void *e = NULL;
    if (list_dir(s, sets, &e)) return E_FAIL;
    EnumNames *n = e;
    int r = 0;
    for (int i = 0; i < n->n; i++) r |= sets ? rm_tree(n->paths[i]) : unlink(n->paths[i]);
    su_release(e);
    return r ? E_FAIL : S_OK;
}
SU_EXPORT int32_t ISpatialReferenceSet_DeleteAllSpatialReferences(void *ip) { return set_delete_kind(ip, 0); }
SU_EXPORT int32_t ISpatialReferenceSet_DeleteAllSubSets(void *ip) { return set_delete_kind(ip, 1); }
SU_EXPORT int32_t ISpatialReferenceSet_DeleteSubSet(void *ip, const uint16_t *name) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s) return E_POINTER;
    char *n = su_utf8(name);
    if (!valid_name(n)) { free(n); return E_INVALIDARG; }
    char *f = join(s->path, n, ""); free(n);
    int r = rm_tree(f); free(f);
    return r ? E_INVALIDARG : S_OK;
}
SU_EXPORT int32_t ISpatialReferenceSet_RenameSubSet(void *ip, const uint16_t *from, const uint16_t *to) {
    SRSet *s = AS(SRSet, C_SET, ip); if (!s) return E_POINTER;
    char *a = su_utf8(from), *b = su_utf8(to);
    int32_t hr = E_INVALIDARG;
    if (valid_name(a) && valid_name(b)) {
        char *fa = join(s->path, a, ""), *fb = join(s->path, b, "");
        struct stat st;
        if (stat(fb, &st) && !rename(fa, fb)) hr = S_OK;
        free(fa); free(fb);
    }
    free(a); free(b);
    return hr;
}

/* ------------------------------------------------------------------ predefined projections: type only */
static const char *const iid_proj_pre[] = {G_IPROJ, "75AF17A1-70CD-41AA-B401-B58738B33443", G_ICLONE, NULL};
static const SuClass C_PROJ_PRE = {"PredefinedProjection", iid_proj_pre, proj_destroy_, projection_clone, projection_equal};
SU_EXPORT int32_t PredefinedProjectionClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    Projection *p = su_new(&C_PROJ_PRE, sizeof(Projection));
    p->type = 9; p->name = xstrdup(proj_type_name(9)); p->k0 = 1.0;
    *out = p; return S_OK;
}
PGET(IPredefinedProjection_get_PredefinedProjectionType, int32_t, p->subtype) PPUT(IPredefinedProjection_put_PredefinedProjectionType, int32_t, subtype)

/* ------------------------------------------------------------------ geoid models (grid files) */
/* The maker's geoid-model format is not known; a geoid model file (the app lists "*.gem" files of
 * its GeoidModels folder) is read in the public GTX grid layout (NOAA VDatum .gtx): a 40-byte
 * big-endian header lat0, lon0, dlat, dlon (doubles, degrees), rows, cols (int32), then rows*cols
 * big-endian float32 geoid separations (metres, geoid above the ellipsoid), rows from south to
 * north, each west to east; the longitude origin may be 0..360; -88.8888 = no data. PROJ's
 * vgridshift opens such a grid only by a ".gtx" name, so the grid is read here. The separation
 * at a point is interpolated bilinearly between the 4 nodes around it (longitudes wrap round on a
 * world-wide grid). */
static const char *const iid_gmodel[] = {"F6C7D99E-1811-404E-BA81-038CC8507227", NULL};
static void gmodel_destroy(SuObject *o) { GeoidModel *m = (GeoidModel *)o; free(m->name); free(m->dataset); free(m->v); }
static const SuClass C_GMODEL = {"AlrinorGeoidModel", iid_gmodel, gmodel_destroy, NULL, NULL};
static pthread_mutex_t g_grid_lock = PTHREAD_MUTEX_INITIALIZER;
static double be_double(const unsigned char *b) { uint64_t u = 0; for (int i = 0; i < 8; i++) u = u << 8 | b[i]; double d; memcpy(&d, &u, 8); return d; }
static uint32_t be_u32(const unsigned char *b) { return (uint32_t)b[0] << 24 | (uint32_t)b[1] << 16 | (uint32_t)b[2] << 8 | b[3]; }
static GeoidModel *model_new(void) {
    GeoidModel *m = su_new(&C_GMODEL, sizeof(GeoidModel));
    if (m) { m->name = xstrdup(""); m->dataset = xstrdup(""); }
    return m;
}
/* Points the model at a grid file, reading its header; a file that is not a whole grid is refused
 * (-1), unless keep: then the path is kept all the same and the model is not valid. */
static int model_set_dataset(GeoidModel *m, const char *path, int keep) {
    unsigned char h[40];
    struct stat st;
    FILE *f = path && *path ? fopen(path, "rb") : NULL;
    int ok = f && fread(h, 1, 40, f) == 40 && !fstat(fileno(f), &st);
    if (f) fclose(f);
    double lat0 = ok ? be_double(h) : 0, lon0 = ok ? be_double(h + 8) : 0, dlat = ok ? be_double(h + 16) : 0, dlon = ok ? be_double(h + 24) : 0;
    int32_t rows = ok ? (int32_t)be_u32(h + 32) : 0, cols = ok ? (int32_t)be_u32(h + 36) : 0;
    ok = ok && dlat > 0 && dlon > 0 && rows >= 2 && cols >= 2 && lat0 >= -90 - 1e-9 && lat0 + (rows - 1) * dlat <= 90 + 1e-9 &&
         fabs(lon0) <= 360 && (double)st.st_size == 40 + 4.0 * rows * cols;
    if (!ok && !keep) return -1;
    pthread_mutex_lock(&g_grid_lock);
    free(m->v); m->v = NULL;
    free(m->dataset); m->dataset = xstrdup(path);
    const char *b = strrchr(m->dataset, '/'), *e;
    b = b ? b + 1 : m->dataset; e = strrchr(b, '.');
    free(m->name); m->name = strndup(b, e && e != b ? (size_t)(e - b) : strlen(b));
    m->ok = ok; m->lat0 = lat0; m->lon0 = lon0; m->dlat = dlat; m->dlon = dlon; m->rows = rows; m->cols = cols;
    pthread_mutex_unlock(&g_grid_lock);
    return ok ? 0 : -1;
}
/* The separation at (lon, lat) in degrees; -1 outside the grid, at no-data nodes or when the grid does not read. */
static int model_sep(GeoidModel *m, double lon, double lat, double *n) {
    pthread_mutex_lock(&g_grid_lock);
    size_t count = m->ok ? (size_t)m->rows * m->cols : 0;
    if (count && !m->v) {                                /* the nodes are read at the first use */
        unsigned char *b = malloc(4 * count);
        float *v = malloc(sizeof(float) * count);
        FILE *f = fopen(m->dataset, "rb");
        int ok = b && v && f && !fseek(f, 40, SEEK_SET) && fread(b, 4, count, f) == count;
        if (f) fclose(f);
        for (size_t i = 0; ok && i < count; i++) { uint32_t u = be_u32(b + 4 * i); memcpy(&v[i], &u, 4); }
        free(b);
        if (ok) m->v = v; else free(v);
    }
    int r = -1;
    double fy = (lat - m->lat0) / m->dlat, fx = fmod(lon - m->lon0, 360.0);
    if (fx < 0) fx += 360;
    fx /= m->dlon;
    int world = m->cols * m->dlon >= 360 - 1e-9;
    if (m->v && fy >= -1e-9 && fy <= m->rows - 1 + 1e-9 && (world || fx <= m->cols - 1 + 1e-9)) {
        int iy = fy < 0 ? 0 : (int)floor(fy), ix = (int)floor(fx);
        if (iy > m->rows - 2) iy = m->rows - 2;
        if (!world && ix > m->cols - 2) ix = m->cols - 2;
        double ty = fy - iy, tx = fx - ix;
        int ix1 = (ix + 1) % m->cols;
        ix %= m->cols;
        const float *s = m->v + (size_t)iy * m->cols, *t = s + m->cols;
        float q[4] = {s[ix], s[ix1], t[ix], t[ix1]};
        r = 0;
        for (int i = 0; i < 4; i++) if (fabsf(q[i] + 88.8888f) < 1e-3f || isnan(q[i])) r = -1;
        if (!r) *n = (1 - ty) * ((1 - tx) * q[0] + tx * q[1]) + ty * ((1 - tx) * q[2] + tx * q[3]);
    }
    pthread_mutex_unlock(&g_grid_lock);
    return r;
}
SU_EXPORT int32_t AlrinorGeoidModelClass_CreateInstance(void **out) {
    if (!out) return E_POINTER;
    *out = model_new();
    return *out ? S_OK : E_OUTOFMEMORY;
}
#define GMODEL(ip) GeoidModel *m = AS(GeoidModel, C_GMODEL, ip); if (!m) return E_POINTER
SU_EXPORT int32_t IGeoidModel_get_Name(void *ip, uint16_t **v) { GMODEL(ip); return get_str(m->name, v); }
SU_EXPORT int32_t IGeoidModel_get_Dataset(void *ip, uint16_t **v) { GMODEL(ip); return get_str(m->dataset, v); }
/* A file that does not read as a grid (missing, short, a wrong header) is refused: the model stays as it was. */
SU_EXPORT int32_t IGeoidModel_put_Dataset(void *ip, const uint16_t *v) {
    GMODEL(ip);
    char *s = su_utf8(v);
    int r = s ? model_set_dataset(m, s, 0) : -1;
    free(s);
    return r ? E_INVALIDARG : S_OK;
}
/* XY: longitude, latitude in degrees. */
SU_EXPORT int32_t IGeoidModel_InterpolateSeparation(void *ip, const double *xy, double *sep) {
    GMODEL(ip);
    if (!xy || !sep) return E_POINTER;
    return model_sep(m, xy[0], xy[1], sep) ? E_FAIL : S_OK;
}

/* ------------------------------------------------------------------ geoid and grid models */
/* The geoid models are the "*.gem" files of the app's GeoidModels folder that read as grids (above).
 * The maker's CSCS format is not known; the CSCS grid models are the "*.csc" files of the app's
 * CSCSModels folder in the public NTv2 layout (a file that begins "NUM_OREC"), which PROJ's
 * hgridshift reads by the file's path when a transformation with such a model projects (see
 * do_project). NADCON/HARN/NTv2 model lists hold none. AddModel refuses. */
static const char *const iid_gridmodel[] = {"D0707469-4951-4FEB-823A-8FFCE2FDAD09", NULL};
static void gridmodel_destroy(SuObject *o) { free(((GridModel *)o)->name); free(((GridModel *)o)->dataset); }
static const SuClass C_GRIDMODEL = {"AlrinorCSCSModel", iid_gridmodel, gridmodel_destroy, NULL, NULL};
static GridModel *grid_new(const char *path) {
    GridModel *m = su_new(&C_GRIDMODEL, sizeof(GridModel));
    const char *b = strrchr(path, '/'), *e;
    b = b ? b + 1 : path; e = strrchr(b, '.');
    m->dataset = xstrdup(path); m->name = strndup(b, e && e != b ? (size_t)(e - b) : strlen(b));
    return m;
}
static int is_ntv2(const char *path) {
    char h[8] = "";
    FILE *f = fopen(path, "rb");
    int ok = f && fread(h, 1, 8, f) == 8 && !memcmp(h, "NUM_OREC", 8);
    if (f) fclose(f);
    return ok;
}
SU_EXPORT int32_t IGridBasedTransformationModel_get_Dataset(void *ip, uint16_t **v) { GridModel *m = AS(GridModel, C_GRIDMODEL, ip); return m ? get_str(m->dataset, v) : E_POINTER; }
static const char *const iid_geoidmodels[] = {"E23DAF9E-BA51-4159-9E3F-1C137CA6297A", NULL};
static const char *const iid_gridmodels[] = {"BEE4DA4C-54AA-49F4-8975-FF5C8317BA86", NULL};
static const SuClass C_GEOIDMODELS = {"GeoidModels", iid_geoidmodels, list_destroy, NULL, NULL};
static const SuClass C_GRIDMODELS = {"GridBasedTransformationModels", iid_gridmodels, list_destroy, NULL, NULL};
/* The models of the files "*<ext>" of an app folder (Sys.ApplicationPathType) that open (non-NULL). */
static List *folder_models(const SuClass *c, int folder, const char *ext, void *(*open)(const char *)) {
    List *l = list_new(c);
    char *dir = folder ? su_app_path(folder) : NULL;
    DIR *d = dir ? opendir(dir) : NULL;
    struct dirent *de;
    while (d && (de = readdir(d))) {
        size_t n = strlen(de->d_name);
        if (de->d_name[0] == '.' || n < 5 || strcmp(de->d_name + n - 4, ext)) continue;
        char *f = join(dir, de->d_name, "");
        list_add(l, open(f));
        free(f);
    }
    if (d) closedir(d);
    free(dir);
    return l;
}
static void *geoid_open(const char *f) {
    GeoidModel *m = model_new();
    if (model_set_dataset(m, f, 0)) { su_release(m); return NULL; }
    return m;
}
static void *cscs_open(const char *f) { return is_ntv2(f) ? grid_new(f) : NULL; }
SU_EXPORT int32_t ISpatialReferenceFactory_GetGeoidModels(void *ip, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = folder_models(&C_GEOIDMODELS, 6, ".gem", geoid_open); return S_OK;
}
/* alrinorCCSModelType (1): the CSCSModels folder's files (5); the other kinds: none. */
SU_EXPORT int32_t ISpatialReferenceFactory_GetDatumTransformationModels(void *ip, int32_t type, void **out) {
    FACT(ip); if (!out) return E_POINTER;
    *out = folder_models(&C_GRIDMODELS, type == 1 ? 5 : 0, ".csc", cscs_open); return S_OK;
}
/* A model of the list by its name or its file's path (both lists' models begin as GridModel). */
static int32_t model_by_name(List *l, const uint16_t *name, void **out) {
    char *n = su_utf8(name);
    *out = NULL;
    for (int i = 0; n && i < l->n && !*out; i++)
        if (!strcmp(((GridModel *)l->items[i])->name, n) || !strcmp(((GridModel *)l->items[i])->dataset, n)) hand_out(l->items[i], out);
    free(n);
    return *out ? S_OK : E_INVALIDARG;
}
#define MODELS_API(IF, C) \
    SU_EXPORT int32_t IF##_get_Count(void *ip, int32_t *n) { List *l = (List *)su_get_as(ip, &C); if (!l || !n) return E_POINTER; *n = l->n; return S_OK; } \
    SU_EXPORT int32_t IF##_get_Model(void *ip, int32_t i, void **out) { List *l = (List *)su_get_as(ip, &C); if (!l || !out) return E_POINTER; if (i < 0 || i >= l->n) return E_INVALIDARG; return hand_out(l->items[i], out); } \
    SU_EXPORT int32_t IF##_AddModel(void *ip, void *m) { if (!su_get_as(ip, &C)) return E_POINTER; (void)m; return E_NOTIMPL; } \
    SU_EXPORT int32_t IF##_DeleteModel(void *ip, const uint16_t *name) { if (!su_get_as(ip, &C)) return E_POINTER; (void)name; return E_INVALIDARG; } \
    SU_EXPORT int32_t IF##_GetModelByName(void *ip, const uint16_t *name, void **out) { List *l = (List *)su_get_as(ip, &C); if (!l || !out) return E_POINTER; return model_by_name(l, name, out); }
MODELS_API(IGeoidModels, C_GEOIDMODELS)
MODELS_API(IGridBasedTransformationModels, C_GRIDMODELS)
/* A transformation's CSCS grid model (or none), applied when it projects. */
SU_EXPORT int32_t IGridBasedTransformation_putref_Model(void *ip, void *m) {
    BursaWolf *b = as_trf(ip); if (!b) return E_POINTER;
    if (m && !AS(GridModel, C_GRIDMODEL, m)) return E_INVALIDARG;
    set_ref((void **)&b->grid, m); return S_OK;
}
SU_EXPORT int32_t IGridBasedTransformation_get_Model(void *ip, void **out) { BursaWolf *b = as_trf(ip); return b ? hand_out(b->grid, out) : E_POINTER; }

/* ------------------------------------------------------------------ definitions by EPSG code (PROJ's database) */
SU_EXPORT int32_t ISpatialReferenceFactory2_GetSpatialReferenceDefinition(void *ip, int32_t epsg, int32_t type, uint16_t **out) {
    FACT(ip); if (!out) return E_POINTER;
    if (type != 1) return E_INVALIDARG;          /* alrinorCrdSysTypeProj4 */
    pthread_mutex_lock(&g_proj_lock);
    if (!g_ctx) g_ctx = proj_context_create();
    char code[16]; snprintf(code, sizeof code, "%d", epsg);
    PJ *crs = proj_create_from_database(g_ctx, "EPSG", code, PJ_CATEGORY_CRS, 0, NULL);
    const char *def = crs ? proj_as_proj_string(g_ctx, crs, PJ_PROJ_4, NULL) : NULL;
    int32_t hr = !crs ? E_INVALIDARG : def ? get_str(def, out) : E_FAIL;
    if (crs) proj_destroy(crs);
    pthread_mutex_unlock(&g_proj_lock);
    return hr;
}
