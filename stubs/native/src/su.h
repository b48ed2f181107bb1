/*
 * Stand-in for the maker's native COM runtime (SystemUtilities) as the other native stand-ins
 * see it: the shared object header, the one object table, HRESULTs, BSTR and SAFEARRAY access.
 */
#ifndef SU_H
#define SU_H
#include <stdint.h>
#include <stddef.h>

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_POINTER ((int32_t)0x80004003)
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define E_OUTOFMEMORY ((int32_t)0x8007000E)

#define SU_EXPORT __attribute__((visibility("default")))

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } IID;

/* The SAFEARRAY layout that ALRINOR.Renvirio.SafeArray marshals (one dimension of doubles). */
typedef struct {
    uint16_t cDims, fFeatures;
    uint32_t cbElements, cLocks;
    void *pvData;
    uint32_t cElements;
    int32_t lLbound;
} SAFEARRAY;

typedef struct SuObject SuObject;
typedef struct {
    const char *name;                 /* kind name, for messages */
    const char *const *iids;          /* interfaces the object has, NULL-terminated GUID strings */
    void (*destroy)(SuObject *);      /* frees what the object holds (not the object itself) */
    SuObject *(*clone)(SuObject *);   /* a new object with refcount 1, or NULL */
    int (*equal)(SuObject *, SuObject *);
} SuClass;

struct SuObject {
    const SuClass *cls;
    int refs;
};

/* Object table (SystemUtilities). */
SU_EXPORT void *su_new(const SuClass *cls, size_t size);   /* zeroed, refcount 1, registered */
SU_EXPORT SuObject *su_get(void *p);                          /* NULL when p is not a live object */
SU_EXPORT void *su_get_as(void *p, const SuClass *cls);       /* NULL unless live and of that class */
SU_EXPORT void su_addref(void *p);
SU_EXPORT void su_release(void *p);

/* BSTR as .NET on Unix lays it out: 4-byte byte length before the UTF-16 text, block starts one pointer earlier. */
SU_EXPORT uint16_t *su_bstr(const char *utf8);
SU_EXPORT char *su_utf8(const uint16_t *bstr);               /* malloc'd UTF-8 copy; "" for NULL */

/* The app's data folder for a Sys.ApplicationPathType (created when missing): $RENVIRIO_APP_DATA, else
 * $XDG_DATA_HOME/RenvirioConnect, else ~/.local/share/RenvirioConnect; one subfolder per kind. */
SU_EXPORT char *su_app_path(int type);                        /* malloc'd, NULL for an unknown kind */

#endif
