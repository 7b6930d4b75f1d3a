/*
 * Stand-in for Apple's CoreFoundation.dll: only the functions the program's wrapper
 * (quameVik.Device.CoreFoundation) calls. Objects are reference counted; property lists are
 * read and written (XML and binary) with Debian's libplist.
 */
#include "standin.h"
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

static struct cfobj cf_true = { .type = CF_BOOLEAN, .refs = -1, .b = true };
static struct cfobj cf_false = { .type = CF_BOOLEAN, .refs = -1, .b = false };

static CFTypeRef cf_new(int type)
{
    CFTypeRef obj = calloc(1, sizeof *obj);
    obj->type = type;
    obj->refs = 1;
    return obj;
}

static CFTypeRef cf_retain(CFTypeRef obj)
{
    if (obj && obj->refs >= 0)
        __atomic_add_fetch(&obj->refs, 1, __ATOMIC_SEQ_CST);
    return obj;
}

EXPORT void CFRelease(CFTypeRef obj)
{
    if (!obj || obj->refs < 0 || __atomic_sub_fetch(&obj->refs, 1, __ATOMIC_SEQ_CST) > 0)
        return;
    for (CFIndex i = 0; i < obj->count; i++) {
        if (obj->keys)
            CFRelease(obj->keys[i]);
        CFRelease(obj->vals[i]);
    }
    CFRelease(obj->data);
    free(obj->str);
    free(obj->bytes);
    free(obj->keys);
    free(obj->vals);
    free(obj);
}

EXPORT unsigned long CFGetTypeID(CFTypeRef obj) { return obj->type; }
EXPORT unsigned long CFStringGetTypeID(void) { return CF_STRING; }
EXPORT unsigned long CFNumberGetTypeID(void) { return CF_NUMBER; }
EXPORT unsigned long CFBooleanGetTypeID(void) { return CF_BOOLEAN; }
EXPORT unsigned long CFDataGetTypeID(void) { return CF_DATA; }
EXPORT unsigned long CFDateGetTypeID(void) { return CF_DATE; }
EXPORT unsigned long CFArrayGetTypeID(void) { return CF_ARRAY; }
EXPORT unsigned long CFDictionaryGetTypeID(void) { return CF_DICTIONARY; }

/* ---- strings (kept as UTF-8) ---- */

CFTypeRef cf_string(const char *text)
{
    CFTypeRef obj = cf_new(CF_STRING);
    obj->str = strdup(text ? text : "");
    return obj;
}

/* A copy of the string's text, or NULL when obj is no string. */
char *cf_string_text(CFTypeRef obj)
{
    return obj && obj->type == CF_STRING ? strdup(obj->str) : NULL;
}

EXPORT CFTypeRef CFStringCreateWithCString(void *allocator, const char *cstr, uint32_t encoding)
{
    return cstr ? cf_string(cstr) : NULL;
}

/* The length in UTF-16 units. */
EXPORT CFIndex CFStringGetLength(CFTypeRef str)
{
    CFIndex units = 0;
    for (const unsigned char *p = (const unsigned char *)str->str; *p; p++) {
        if ((*p & 0xC0) != 0x80)
            units++;
        if ((*p & 0xF8) == 0xF0)
            units++;
    }
    return units;
}

EXPORT bool CFStringGetCString(CFTypeRef str, char *buffer, CFIndex size, uint32_t encoding)
{
    size_t length = strlen(str->str);
    if ((CFIndex)length + 1 > size)
        return false;
    memcpy(buffer, str->str, length + 1);
    return true;
}

static pthread_mutex_t constants_lock = PTHREAD_MUTEX_INITIALIZER;
static CFTypeRef constants[256];
static int constant_count;

/* A shared string that lives as long as the process; equal texts give the same object. */
EXPORT CFTypeRef __CFStringMakeConstantString(const char *cstr)
{
    CFTypeRef result = NULL;
    pthread_mutex_lock(&constants_lock);
    for (int i = 0; i < constant_count && !result; i++)
        if (strcmp(constants[i]->str, cstr) == 0)
            result = constants[i];
    if (!result) {
        result = cf_string(cstr);
        result->refs = -1;
        if (constant_count < 256)
            constants[constant_count++] = result;
    }
    pthread_mutex_unlock(&constants_lock);
    return result;
}

/* ---- numbers, booleans, dates, data ---- */

static bool number_is_real(int type) { return type == 5 || type == 6 || type == 12 || type == 13 || type == 16; }

static int number_size(int type)
{
    switch (type) {
    case 1: case 7: return 1;
    case 2: case 8: return 2;
    case 3: case 9: case 5: case 12: return 4;
    default: return 8;
    }
}

EXPORT CFTypeRef CFNumberCreate(void *allocator, int type, const void *value)
{
    CFTypeRef obj = cf_new(CF_NUMBER);
    obj->numtype = type;
    if (number_is_real(type))
        obj->d = number_size(type) == 4 ? *(const float *)value : *(const double *)value;
    else
        switch (number_size(type)) {
        case 1: obj->i = *(const int8_t *)value; break;
        case 2: obj->i = *(const int16_t *)value; break;
        case 4: obj->i = *(const int32_t *)value; break;
        default: obj->i = *(const int64_t *)value; break;
        }
    return obj;
}

EXPORT int CFNumberGetType(CFTypeRef number) { return number->numtype; }

EXPORT bool CFNumberGetValue(CFTypeRef number, int type, void *value)
{
    bool real = number_is_real(number->numtype);
    if (number_is_real(type)) {
        double d = real ? number->d : (double)number->i;
        if (number_size(type) == 4)
            *(float *)value = (float)d;
        else
            *(double *)value = d;
        return true;
    }
    int64_t i = real ? (int64_t)number->d : number->i;
    switch (number_size(type)) {
    case 1: *(int8_t *)value = (int8_t)i; break;
    case 2: *(int16_t *)value = (int16_t)i; break;
    case 4: *(int32_t *)value = (int32_t)i; break;
    default: *(int64_t *)value = i; break;
    }
    return true;
}

EXPORT bool CFBooleanGetValue(CFTypeRef boolean) { return boolean->b; }

EXPORT CFTypeRef CFDateCreate(void *allocator, double at)
{
    CFTypeRef obj = cf_new(CF_DATE);
    obj->d = at;
    return obj;
}

EXPORT double CFDateGetAbsoluteTime(CFTypeRef date) { return date->d; }

static void data_append(CFTypeRef data, const void *bytes, CFIndex length)
{
    data->bytes = realloc(data->bytes, data->len + length + 1);
    if (length > 0)
        memcpy(data->bytes + data->len, bytes, length);
    data->len += length;
}

EXPORT CFTypeRef CFDataCreate(void *allocator, const uint8_t *bytes, CFIndex length)
{
    CFTypeRef obj = cf_new(CF_DATA);
    data_append(obj, bytes, length);
    return obj;
}

EXPORT CFIndex CFDataGetLength(CFTypeRef data) { return data->len; }
EXPORT const uint8_t *CFDataGetBytePtr(CFTypeRef data) { return data->bytes; }

/* ---- arrays and dictionaries (they keep a reference to what they hold) ---- */

static void container_append(CFTypeRef obj, CFTypeRef key, CFTypeRef value)
{
    obj->vals = realloc(obj->vals, (obj->count + 1) * sizeof *obj->vals);
    obj->vals[obj->count] = cf_retain(value);
    if (key) {
        obj->keys = realloc(obj->keys, (obj->count + 1) * sizeof *obj->keys);
        obj->keys[obj->count] = cf_retain(key);
    }
    obj->count++;
}

EXPORT CFIndex CFArrayGetCount(CFTypeRef array) { return array->count; }
EXPORT CFTypeRef CFArrayGetValueAtIndex(CFTypeRef array, CFIndex index) { return array->vals[index]; }
EXPORT void CFArrayAppendValue(CFTypeRef array, CFTypeRef value) { container_append(array, NULL, value); }

static bool cf_equal(CFTypeRef a, CFTypeRef b)
{
    if (a == b)
        return true;
    if (!a || !b || a->type != b->type)
        return false;
    switch (a->type) {
    case CF_STRING: return strcmp(a->str, b->str) == 0;
    case CF_NUMBER: return number_is_real(a->numtype) || number_is_real(b->numtype)
                        ? (number_is_real(a->numtype) ? a->d : a->i) == (number_is_real(b->numtype) ? b->d : b->i)
                        : a->i == b->i;
    case CF_DATE: return a->d == b->d;
    case CF_DATA: return a->len == b->len && memcmp(a->bytes, b->bytes, a->len) == 0;
    default: return false;
    }
}

EXPORT CFIndex CFDictionaryGetCount(CFTypeRef dict) { return dict->count; }

EXPORT void CFDictionaryGetKeysAndValues(CFTypeRef dict, CFTypeRef *keys, CFTypeRef *values)
{
    for (CFIndex i = 0; i < dict->count; i++) {
        if (keys)
            keys[i] = dict->keys[i];
        if (values)
            values[i] = dict->vals[i];
    }
}

EXPORT void CFDictionarySetValue(CFTypeRef dict, CFTypeRef key, CFTypeRef value)
{
    for (CFIndex i = 0; i < dict->count; i++)
        if (cf_equal(dict->keys[i], key)) {
            CFTypeRef old = dict->vals[i];
            dict->vals[i] = cf_retain(value);
            CFRelease(old);
            return;
        }
    container_append(dict, key, value);
}

/* ---- property lists ---- */

CFTypeRef cf_from_plist(plist_t node)
{
    CFTypeRef obj = NULL;
    switch (plist_get_node_type(node)) {
    case PLIST_BOOLEAN: {
        uint8_t b = 0;
        plist_get_bool_val(node, &b);
        return b ? &cf_true : &cf_false;
    }
    case PLIST_UINT:
    case PLIST_UID: {
        uint64_t v = 0;
        if (plist_get_node_type(node) == PLIST_UID)
            plist_get_uid_val(node, &v);
        else
            plist_get_uint_val(node, &v);
        obj = cf_new(CF_NUMBER);
        obj->i = (int64_t)v;
        obj->numtype = obj->i >= INT32_MIN && obj->i <= INT32_MAX ? 3 : 4;
        return obj;
    }
    case PLIST_REAL:
        obj = cf_new(CF_NUMBER);
        obj->numtype = 6;
        plist_get_real_val(node, &obj->d);
        return obj;
    case PLIST_STRING:
    case PLIST_KEY:
        obj = cf_new(CF_STRING);
        if (plist_get_node_type(node) == PLIST_KEY)
            plist_get_key_val(node, &obj->str);
        else
            plist_get_string_val(node, &obj->str);
        if (!obj->str)
            obj->str = strdup("");
        return obj;
    case PLIST_DATA: {
        char *bytes = NULL;
        uint64_t length = 0;
        plist_get_data_val(node, &bytes, &length);
        obj = CFDataCreate(NULL, (const uint8_t *)bytes, (CFIndex)length);
        free(bytes);
        return obj;
    }
    case PLIST_DATE: {
        int32_t sec = 0, usec = 0;
        plist_get_date_val(node, &sec, &usec);
        return CFDateCreate(NULL, sec + usec / 1e6);
    }
    case PLIST_ARRAY:
        obj = cf_new(CF_ARRAY);
        for (uint32_t i = 0; i < plist_array_get_size(node); i++) {
            CFTypeRef item = cf_from_plist(plist_array_get_item(node, i));
            container_append(obj, NULL, item);
            CFRelease(item);
        }
        return obj;
    case PLIST_DICT: {
        plist_dict_iter iter = NULL;
        char *name = NULL;
        plist_t item = NULL;
        obj = cf_new(CF_DICTIONARY);
        plist_dict_new_iter(node, &iter);
        for (plist_dict_next_item(node, iter, &name, &item); name; plist_dict_next_item(node, iter, &name, &item)) {
            CFTypeRef key = cf_string(name), value = cf_from_plist(item);
            container_append(obj, key, value);
            CFRelease(key);
            CFRelease(value);
            free(name);
            name = NULL;
        }
        free(iter);
        return obj;
    }
    default:
        return NULL;
    }
}

plist_t cf_to_plist(CFTypeRef obj)
{
    plist_t node = NULL;
    if (!obj)
        return NULL;
    switch (obj->type) {
    case CF_STRING: return plist_new_string(obj->str);
    case CF_BOOLEAN: return plist_new_bool(obj->b);
    case CF_NUMBER: return number_is_real(obj->numtype) ? plist_new_real(obj->d) : plist_new_uint((uint64_t)obj->i);
    case CF_DATE: {
        int32_t sec = (int32_t)obj->d;
        if (sec > obj->d)
            sec--;
        return plist_new_date(sec, (int32_t)((obj->d - sec) * 1e6));
    }
    case CF_DATA: return plist_new_data((const char *)obj->bytes, obj->len);
    case CF_ARRAY:
        node = plist_new_array();
        for (CFIndex i = 0; i < obj->count; i++) {
            plist_t item = cf_to_plist(obj->vals[i]);
            if (item)
                plist_array_append_item(node, item);
        }
        return node;
    case CF_DICTIONARY:
        node = plist_new_dict();
        for (CFIndex i = 0; i < obj->count; i++) {
            plist_t item = cf_to_plist(obj->vals[i]);
            if (item && obj->keys[i]->type == CF_STRING)
                plist_dict_set_item(node, obj->keys[i]->str, item);
            else if (item)
                plist_free(item);
        }
        return node;
    default:
        return NULL;
    }
}

/* Reads an XML or a binary property list. */
EXPORT CFTypeRef CFPropertyListCreateFromXMLData(void *allocator, CFTypeRef data, int options, CFTypeRef *errorString)
{
    plist_t node = NULL;
    CFTypeRef result = NULL;
    if (data && data->len > 0)
        plist_from_memory((const char *)data->bytes, data->len, &node);
    if (node) {
        result = cf_from_plist(node);
        plist_free(node);
    }
    if (!result && errorString)
        *errorString = cf_string("the data is no property list");
    return result;
}

static CFTypeRef plist_bytes(CFTypeRef propertyList, bool binary)
{
    plist_t node = cf_to_plist(propertyList);
    char *bytes = NULL;
    uint32_t length = 0;
    CFTypeRef result;
    if (!node)
        return NULL;
    if (binary)
        plist_to_bin(node, &bytes, &length);
    else
        plist_to_xml(node, &bytes, &length);
    result = CFDataCreate(NULL, (const uint8_t *)bytes, length);
    free(bytes);
    plist_free(node);
    return result;
}

EXPORT CFTypeRef CFPropertyListCreateXMLData(void *allocator, CFTypeRef propertyList)
{
    return plist_bytes(propertyList, false);
}

/* ---- write streams into memory ---- */

EXPORT CFTypeRef CFWriteStreamCreateWithAllocatedBuffers(void *allocator, void *bufferAllocator)
{
    CFTypeRef stream = cf_new(CF_WRITESTREAM);
    stream->data = CFDataCreate(NULL, NULL, 0);
    return stream;
}

EXPORT bool CFWriteStreamOpen(CFTypeRef stream) { return stream->type == CF_WRITESTREAM; }
EXPORT void CFWriteStreamClose(CFTypeRef stream) { }

EXPORT CFTypeRef CFWriteStreamCopyProperty(CFTypeRef stream, CFTypeRef propertyName)
{
    if (propertyName && propertyName->type == CF_STRING && strcmp(propertyName->str, "kCFStreamPropertyDataWritten") == 0)
        return cf_retain(stream->data);
    return NULL;
}

/* Format 200 writes a binary property list, any other format XML. Returns the bytes written. */
EXPORT CFIndex CFPropertyListWriteToStream(CFTypeRef propertyList, CFTypeRef stream, int format, CFTypeRef *errorString)
{
    CFTypeRef data = plist_bytes(propertyList, format == 200);
    CFIndex written = 0;
    if (data) {
        data_append(stream->data, data->bytes, data->len);
        written = data->len;
        CFRelease(data);
    } else if (errorString) {
        *errorString = cf_string("the value is no property list");
    }
    return written;
}

/* The stand-in has no run loops; one shared object stands for the current one. */
EXPORT CFTypeRef CFRunLoopGetCurrent(void)
{
    static struct cfobj run_loop = { .type = 43, .refs = -1 };
    return &run_loop;
}
