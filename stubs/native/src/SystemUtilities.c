/*
 * Stand-in for the maker's native library SystemUtilities: the COM-style object runtime that
 * every wrapper in ALRINOR.Renvirio calls (AddRef, Release, QueryInterface, IClone). It holds the one
 * object table that the SpatialReferences and Geometry stand-ins register their objects in.
 */
#include "su.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <errno.h>
#include <sys/stat.h>

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static void **g_table;
static size_t g_count, g_cap;

static long find_locked(void *p) {
    for (size_t i = 0; i < g_count; i++)
        if (g_table[i] == p) return (long)i;
    return -1;
}

void *su_new(const SuClass *cls, size_t size) {
    SuObject *o = calloc(1, size);
    if (!o) return NULL;
    o->cls = cls;
    o->refs = 1;
    pthread_mutex_lock(&g_lock);
    if (g_count == g_cap) {
        size_t cap = g_cap ? g_cap * 2 : 64;
        void **t = realloc(g_table, cap * sizeof(void *));
        if (!t) { pthread_mutex_unlock(&g_lock); free(o); return NULL; }
        g_table = t; g_cap = cap;
    }
    g_table[g_count++] = o;
    pthread_mutex_unlock(&g_lock);
    return o;
}

SuObject *su_get(void *p) {
    if (!p) return NULL;
    pthread_mutex_lock(&g_lock);
    long i = find_locked(p);
    pthread_mutex_unlock(&g_lock);
    return i < 0 ? NULL : (SuObject *)p;
}

void *su_get_as(void *p, const SuClass *cls) {
    SuObject *o = su_get(p);
    return (o && o->cls == cls) ? o : NULL;
}

void su_addref(void *p) {
    pthread_mutex_lock(&g_lock);
    if (find_locked(p) >= 0) ((SuObject *)p)->refs++;
    pthread_mutex_unlock(&g_lock);
}

static uint32_t release_impl(void *p) {
    SuObject *o = NULL;
    uint32_t left = 0;
    pthread_mutex_lock(&g_lock);
    long i = find_locked(p);
    if (i >= 0) {
        o = p;
        left = (uint32_t)--o->refs;
        if (o->refs <= 0) g_table[i] = g_table[--g_count];
        else o = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    if (o) {                      /* last reference: the object leaves the table and is freed */
        if (o->cls->destroy) o->cls->destroy(o);
        free(o);
    }
    return left;
}

void su_release(void *p) { if (p) release_impl(p); }

uint16_t *su_bstr(const char *s) {
    if (!s) s = "";
    size_t n = strlen(s);
    char *block = malloc(sizeof(void *) + 2 * n + 2);
    if (!block) return NULL;
    uint16_t *w = (uint16_t *)(block + sizeof(void *));
    size_t k = 0;
    for (size_t i = 0; i < n;) {   /* UTF-8 -> UTF-16 */
        unsigned c = (unsigned char)s[i];
        uint32_t cp; int len;
        if (c < 0x80) { cp = c; len = 1; }
        else if ((c >> 5) == 6) { cp = c & 0x1F; len = 2; }
        else if ((c >> 4) == 14) { cp = c & 0x0F; len = 3; }
        else { cp = c & 0x07; len = 4; }
        for (int j = 1; j < len && i + j < n; j++) cp = (cp << 6) | ((unsigned char)s[i + j] & 0x3F);
        i += len;
        if (cp >= 0x10000) { cp -= 0x10000; w[k++] = 0xD800 + (cp >> 10); w[k++] = 0xDC00 + (cp & 0x3FF); }
        else w[k++] = (uint16_t)cp;
    }
    w[k] = 0;
    ((uint32_t *)w)[-1] = (uint32_t)(2 * k);
    return w;
}

char *su_utf8(const uint16_t *w) {
    size_t n = w ? ((const uint32_t *)w)[-1] / 2 : 0;
    char *s = malloc(4 * n + 1), *d = s;
    if (!s) return NULL;
    for (size_t i = 0; i < n; i++) {
        uint32_t cp = w[i];
        if (cp >= 0xD800 && cp < 0xDC00 && i + 1 < n) cp = 0x10000 + ((cp - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (cp < 0x80) *d++ = (char)cp;
        else if (cp < 0x800) { *d++ = 0xC0 | (cp >> 6); *d++ = 0x80 | (cp & 0x3F); }
        else if (cp < 0x10000) { *d++ = 0xE0 | (cp >> 12); *d++ = 0x80 | ((cp >> 6) & 0x3F); *d++ = 0x80 | (cp & 0x3F); }
        else { *d++ = 0xF0 | (cp >> 18); *d++ = 0x80 | ((cp >> 12) & 0x3F); *d++ = 0x80 | ((cp >> 6) & 0x3F); *d++ = 0x80 | (cp & 0x3F); }
    }
    *d = 0;
    return s;
}

/* ---- exports called by ComObjectRoot / ComObject<T> / IClone ---- */

SU_EXPORT uint32_t AddRef(void *ip) {
    uint32_t n = 0;
    pthread_mutex_lock(&g_lock);
    if (find_locked(ip) >= 0) n = (uint32_t)++((SuObject *)ip)->refs;
    pthread_mutex_unlock(&g_lock);
    return n;
}

SU_EXPORT uint32_t Release(void *ip) { return release_impl(ip); }

#define IID_IUNKNOWN "00000000-0000-0000-C000-000000000046"

SU_EXPORT int32_t QueryInterface(void *ip, const IID *iid, void **out) {
    if (!out) return E_POINTER;
    *out = NULL;
    SuObject *o = su_get(ip);
    if (!o || !iid) return E_POINTER;
    char g[37];
    snprintf(g, sizeof g, "%08X-%04X-%04X-%02X%02X-%02X%02X%02X%02X%02X%02X", iid->d1, iid->d2, iid->d3,
             iid->d4[0], iid->d4[1], iid->d4[2], iid->d4[3], iid->d4[4], iid->d4[5], iid->d4[6], iid->d4[7]);
    int ok = strcasecmp(g, IID_IUNKNOWN) == 0;
    for (const char *const *p = o->cls->iids; !ok && p && *p; p++) ok = strcasecmp(g, *p) == 0;
    if (!ok) return E_NOINTERFACE;
    su_addref(o);            /* COM rule: the returned pointer carries a reference */
    *out = o;
    return S_OK;
}

SU_EXPORT int32_t IClone_Clone(void *ip, void **out) {
    if (!out) return E_POINTER;
    *out = NULL;
    SuObject *o = su_get(ip);
    if (!o) return E_POINTER;
    if (!o->cls->clone) return E_NOTIMPL;
    *out = o->cls->clone(o);
    return *out ? S_OK : E_OUTOFMEMORY;
}

SU_EXPORT int32_t IClone_IsEqual(void *ip, void *other, int32_t *equal) {
    SuObject *a = su_get(ip), *b = su_get(other);
    if (!a || !equal) return E_POINTER;
    *equal = 0;
    if (!b) return S_OK;
    if (a == b) { *equal = 1; return S_OK; }
    if (a->cls != b->cls) return S_OK;
    if (!a->cls->equal) return E_NOTIMPL;
    *equal = a->cls->equal(a, b) ? 1 : 0;
    return S_OK;
}

/* ---- application folders (Sys.GetApplicationPath) ---- */

static int mkdirs(char *path) {
    for (char *p = path + 1; *p; p++)
        if (*p == '/') { *p = 0; if (mkdir(path, 0777) && errno != EEXIST) { *p = '/'; return -1; } *p = '/'; }
    return (mkdir(path, 0777) && errno != EEXIST) ? -1 : 0;
}

char *su_app_path(int type) {
    static const char *const sub[] = {NULL, "Assets", "Cache", "Settings", "Projects", "CSCSModels", "GeoidModels",
                                      "CoordinateSystems", "DatumTransformations", "Fonts"};
    if (type < 1 || type > 9) return NULL;
    const char *base = getenv("RENVIRIO_APP_DATA"), *xdg = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    char root[4096];
    if (base && *base) snprintf(root, sizeof root, "%s", base);
    else if (xdg && *xdg) snprintf(root, sizeof root, "%s/RenvirioConnect", xdg);
    else snprintf(root, sizeof root, "%s/.local/share/RenvirioConnect", home && *home ? home : "/tmp");
    size_t n = strlen(root) + strlen(sub[type]) + 2;
    char *path = malloc(n);
    if (!path) return NULL;
    snprintf(path, n, "%s/%s", root, sub[type]);
    if (mkdirs(path)) { free(path); return NULL; }
    return path;
}

SU_EXPORT int32_t GetApplicationPath(int32_t type, uint16_t **out) {
    if (!out) return 0;
    char *p = su_app_path(type);
    *out = su_bstr(p ? p : "");
    free(p);
    return p != NULL;
}
