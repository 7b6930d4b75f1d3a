/*
 * Stand-in for an iOS device and for Apple's libraries (iTunesMobileDevice.dll and
 * CoreFoundation.dll), which these machines lack. Mono's dllmap (quameVik.exe.config) loads
 * this library in their place. See cf.c (the CoreFoundation part) and device.c (the device).
 */
#ifndef STANDIN_H
#define STANDIN_H

#include <stdbool.h>
#include <stdint.h>
#include <plist/plist.h>

#define EXPORT __attribute__((visibility("default")))

/* The program's declarations pass lengths and indexes as 32-bit ints. */
typedef int CFIndex;

enum { CF_STRING = 7, CF_NUMBER = 22, CF_BOOLEAN = 21, CF_DATA = 20, CF_DATE = 42,
       CF_ARRAY = 19, CF_DICTIONARY = 18, CF_WRITESTREAM = 38 };

typedef struct cfobj {
    int type;
    int refs;                       /* below zero: shared, never freed */
    char *str;                      /* string: UTF-8, zero-terminated */
    int numtype;                    /* number: its CFNumberType */
    int64_t i;                      /* number: integer value */
    double d;                       /* number: real value; date: absolute time */
    bool b;                         /* boolean */
    uint8_t *bytes;                 /* data */
    CFIndex len;
    struct cfobj **keys, **vals;    /* array: vals; dictionary: keys and vals */
    CFIndex count;
    struct cfobj *data;             /* write stream: the data written so far */
} *CFTypeRef;

CFTypeRef cf_from_plist(plist_t node);
plist_t cf_to_plist(CFTypeRef obj);
CFTypeRef cf_string(const char *text);
char *cf_string_text(CFTypeRef obj);

EXPORT void CFRelease(CFTypeRef obj);
EXPORT CFTypeRef CFDataCreate(void *allocator, const uint8_t *bytes, CFIndex length);
EXPORT void CFDictionarySetValue(CFTypeRef dict, CFTypeRef key, CFTypeRef value);

#endif
