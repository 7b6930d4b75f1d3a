/*
 * Stand-in for an iOS device and Apple's iTunesMobileDevice.dll: the entry points the program
 * imports (quameVik/src/Device/Native/MobileDeviceNative.cs). It presents one USB device kept in the
 * folder named by the environment variable QUAMEVIK_DEVICE_DIR:
 *   lockdown.plist   lockdown values (a dictionary; a domain is a dictionary under its name).
 *                    The device is plugged in while this file exists.
 *   recovery         while this file exists the device is in recovery mode instead.
 *   apps.plist       installed apps: bundle identifier -> Info.plist values.
 *   Media/           the file system served over AFC; Containers/<bundle id>/ the app folders
 *                    served through house arrest.
 *   screenshot.png, wallpaper.png   what the screenshot and springboard services answer.
 * AFC and house-arrest paths resolve inside their folder: one that would leave it (through ".."
 * or a link to outside) is answered as a missing object, as a device does.
 * Service sockets are socketpairs speaking 4-byte big-endian length-prefixed property lists.
 * Entry points no job needs answer a plain "not supported" error.
 */
#define _GNU_SOURCE
#include "standin.h"
#include <arpa/inet.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <unistd.h>
#include <zlib.h>

#define AMD_SUCCESS 0
#define AMD_UNDEFINED_ERROR ((int)0xE8000001)      /* also the "not supported" answer */
#define AMD_INVALID_ARGUMENT ((int)0xE8000007)
#define AMD_NOT_FOUND ((int)0xE8000008)
#define AMD_NOT_CONNECTED ((int)0xE800000B)
#define AMD_INVALID_HOST_ID ((int)0xE800001C)
#define AMD_INVALID_SERVICE ((int)0xE8000022)
#define NOT_SUPPORTED AMD_UNDEFINED_ERROR

/* AFC answers. */
#define AFC_UNKNOWN_ERROR 1
#define AFC_INVALID_ARG 7
#define AFC_OBJECT_NOT_FOUND 8
#define AFC_OBJECT_IS_DIR 9
#define AFC_PERM_DENIED 10
#define AFC_OBJECT_EXISTS 16
#define AFC_DIR_NOT_EMPTY 33

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- the device folder ---- */

static char *device_path(const char *name)
{
    const char *dir = getenv("QUAMEVIK_DEVICE_DIR");
    char *path = NULL;
    if (!dir || !*dir)
        return NULL;
    if (asprintf(&path, "%s/%s", dir, name) < 0)
        return NULL;
    return path;
}

static bool device_file_exists(const char *name)
{
    char *path = device_path(name);
    bool exists = path && access(path, F_OK) == 0;
    free(path);
    return exists;
}

static void make_dirs(const char *path)
{
    char *copy = strdup(path);
    for (char *p = copy + 1; *p; p++)
        if (*p == '/') {
            *p = 0;
            mkdir(copy, 0755);
            *p = '/';
        }
    mkdir(copy, 0755);
    free(copy);
}

static plist_t read_plist_file(const char *path)
{
    plist_t node = NULL;
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    char *bytes = malloc(size > 0 ? size : 1);
    fseek(f, 0, SEEK_SET);
    if (size > 0 && fread(bytes, 1, size, f) == (size_t)size)
        plist_from_memory(bytes, (uint32_t)size, &node);
    fclose(f);
    free(bytes);
    return node;
}

/* The named property-list file of the device folder; a dictionary, empty when missing. */
static plist_t load(const char *name)
{
    char *path = device_path(name);
    plist_t node = read_plist_file(path);
    free(path);
    if (node && plist_get_node_type(node) != PLIST_DICT) {
        plist_free(node);
        node = NULL;
    }
    return node ? node : plist_new_dict();
}

static bool save(const char *name, plist_t node)
{
    char *path = device_path(name), *xml = NULL;
    uint32_t length = 0;
    bool ok = false;
    FILE *f = path ? fopen(path, "wb") : NULL;
    if (f) {
        plist_to_xml(node, &xml, &length);
        ok = fwrite(xml, 1, length, f) == length;
        fclose(f);
        free(xml);
    }
    free(path);
    return ok;
}

static char *dict_string(plist_t dict, const char *key)
{
    plist_t item = dict ? plist_dict_get_item(dict, key) : NULL;
    char *text = NULL;
    if (item && plist_get_node_type(item) == PLIST_STRING)
        plist_get_string_val(item, &text);
    return text;
}

static uint64_t dict_uint(plist_t dict, const char *key)
{
    plist_t item = dict ? plist_dict_get_item(dict, key) : NULL;
    uint64_t value = 0;
    if (item && plist_get_node_type(item) == PLIST_UINT)
        plist_get_uint_val(item, &value);
    return value;
}

/* ---- device arrival and removal ---- */

typedef struct am_device { char magic[8]; uint32_t number; } am_device;

struct notification_info {
    am_device *device;
    uint32_t message;           /* 1 connected, 2 disconnected */
    uint32_t notification_id;
} __attribute__((packed));

/* What the recovery and DFU callbacks receive (the program copies 128 bytes of it). */
typedef struct recovery_device {
    char magic[8];
    char serial[64];
    uint32_t location_id, product_id, product_type;
    uint8_t auto_boot;
    char reserved[128 - 8 - 64 - 13];
} recovery_device;
_Static_assert(sizeof(recovery_device) == 128, "the program copies 128 bytes");

typedef void (*device_callback)(struct notification_info *info);
typedef void (*restore_callback)(recovery_device *device);

static device_callback subscribers[8];
static int subscriber_count;
static restore_callback recovery_connected, recovery_disconnected, dfu_connected, dfu_disconnected;
static pthread_t watcher;
static bool watching;
static am_device *plugged;          /* the device while it is plugged in */
static bool paired = true;

static void fill_recovery_device(recovery_device *device)
{
    plist_t values = load("lockdown.plist");
    char *serial = dict_string(values, "SerialNumber");
    memset(device, 0, sizeof *device);
    memcpy(device->magic, "RECOVERY", 8);
    snprintf(device->serial, sizeof device->serial, "%s", serial ? serial : "");
    device->location_id = 1;
    device->product_id = 0x1281;
    device->product_type = (uint32_t)dict_uint(values, "ChipID");
    free(serial);
    plist_free(values);
}

/* One notification, run on a thread of its own that ends after it (the runtime that receives
 * the callback then lets go of that thread; the watcher itself never runs managed code). */
struct notification { device_callback device; struct notification_info info; restore_callback restore; recovery_device recovery; };

static void *notify(void *arg)
{
    struct notification *n = arg;
    if (n->device)
        n->device(&n->info);
    else
        n->restore(&n->recovery);
    return NULL;
}

/* A new subscriber hears of the device already there, as with the real library. */
static void *announce(void *arg)
{
    notify(arg);
    free(arg);
    return NULL;
}

static void run_announcement(struct notification *n)
{
    pthread_t thread;
    struct notification *copy = malloc(sizeof *copy);
    *copy = *n;
    if (pthread_create(&thread, NULL, announce, copy) == 0)
        pthread_detach(thread);
    else
        free(copy);
}

static void run_notification(struct notification *n)
{
    pthread_t thread;
    if (pthread_create(&thread, NULL, notify, n) == 0)
        pthread_join(thread, NULL);
}

static bool was_normal, was_recovery;

static void notify_device(bool normal)
{
    static uint32_t arrivals;
    pthread_mutex_lock(&lock);
    was_normal = normal;
    if (normal) {
        plugged = calloc(1, sizeof *plugged);
        memcpy(plugged->magic, "AMDEVICE", 8);
        plugged->number = ++arrivals;
    }
    struct notification n = { .info = { plugged, normal ? 1 : 2, 0 } };
    int count = subscriber_count;
    device_callback callbacks[8];
    memcpy(callbacks, subscribers, sizeof callbacks);
    if (!normal)
        plugged = NULL;    /* the old handle stays valid: handles are never freed */
    pthread_mutex_unlock(&lock);
    for (int i = 0; i < count; i++)
        if (callbacks[i]) {
            n.device = callbacks[i];
            n.info.notification_id = i + 1;
            run_notification(&n);
        }
}

static void notify_recovery(bool arrived)
{
    pthread_mutex_lock(&lock);
    was_recovery = arrived;
    struct notification n = { .restore = arrived ? recovery_connected : recovery_disconnected };
    pthread_mutex_unlock(&lock);
    fill_recovery_device(&n.recovery);
    if (n.restore)
        run_notification(&n);
}

/* Polls the device folder and tells the subscribers when the device comes and goes (a
 * departure before an arrival, when it switches between normal and recovery mode). */
static void *watch(void *unused)
{
    for (;;) {
        bool present = device_file_exists("lockdown.plist"), recovery = device_file_exists("recovery");
        bool normal = present && !recovery, in_recovery = present && recovery;
        if (was_normal && !normal)
            notify_device(false);
        if (was_recovery && !in_recovery)
            notify_recovery(false);
        if (!was_normal && normal)
            notify_device(true);
        if (!was_recovery && in_recovery)
            notify_recovery(true);
        usleep(200 * 1000);
    }
    return NULL;
}

static void start_watching(void)
{
    pthread_mutex_lock(&lock);
    if (!watching) {
        watching = true;
        pthread_create(&watcher, NULL, watch, NULL);
        pthread_detach(watcher);
    }
    pthread_mutex_unlock(&lock);
}

EXPORT int AMDeviceNotificationSubscribe(device_callback callback, uint32_t unused0, uint32_t unused1, uint32_t unused2, void **notification)
{
    pthread_mutex_lock(&lock);
    if (subscriber_count == 8) {
        pthread_mutex_unlock(&lock);
        return AMD_UNDEFINED_ERROR;
    }
    subscribers[subscriber_count++] = callback;
    *notification = (void *)(intptr_t)subscriber_count;
    struct notification n = { .device = callback, .info = { plugged, 1, subscriber_count } };
    if (was_normal && plugged)
        run_announcement(&n);
    pthread_mutex_unlock(&lock);
    start_watching();
    return AMD_SUCCESS;
}

EXPORT int AMDeviceNotificationUnsubscribe(void *notification)
{
    int index = (int)(intptr_t)notification - 1;
    pthread_mutex_lock(&lock);
    if (index >= 0 && index < subscriber_count)
        subscribers[index] = NULL;
    while (subscriber_count > 0 && !subscribers[subscriber_count - 1])
        subscriber_count--;
    pthread_mutex_unlock(&lock);
    return AMD_SUCCESS;
}

EXPORT int AMRestoreRegisterForDeviceNotifications(restore_callback dfuConnected, restore_callback recoveryConnected,
    restore_callback dfuDisconnected, restore_callback recoveryDisconnected, uint32_t unused, void **userInfo)
{
    pthread_mutex_lock(&lock);
    dfu_connected = dfuConnected;
    dfu_disconnected = dfuDisconnected;
    recovery_connected = recoveryConnected;
    recovery_disconnected = recoveryDisconnected;
    bool announce_recovery = was_recovery && recoveryConnected;
    pthread_mutex_unlock(&lock);
    if (announce_recovery) {
        struct notification n = { .restore = recoveryConnected };
        fill_recovery_device(&n.recovery);
        run_announcement(&n);
    }
    start_watching();
    return AMD_SUCCESS;
}

/* ---- the device: connection, pairing, lockdown values ---- */

static bool is_plugged(am_device *device)
{
    pthread_mutex_lock(&lock);
    bool result = device && device == plugged;
    pthread_mutex_unlock(&lock);
    return result;
}

EXPORT int AMDeviceConnect(am_device *device) { return is_plugged(device) ? AMD_SUCCESS : AMD_NOT_CONNECTED; }
EXPORT int AMDeviceDisconnect(am_device *device) { return AMD_SUCCESS; }
EXPORT int AMDeviceIsPaired(am_device *device) { return is_plugged(device) && paired ? 1 : 0; }
EXPORT int AMDevicePair(am_device *device) { if (!is_plugged(device)) return AMD_NOT_CONNECTED; paired = true; return AMD_SUCCESS; }
EXPORT int AMDeviceUnpair(am_device *device) { if (!is_plugged(device)) return AMD_NOT_CONNECTED; paired = false; return AMD_SUCCESS; }
EXPORT int AMDeviceValidatePairing(am_device *device) { return !is_plugged(device) ? AMD_NOT_CONNECTED : paired ? AMD_SUCCESS : AMD_INVALID_HOST_ID; }
EXPORT int AMDeviceStartSession(am_device *device) { return !is_plugged(device) ? AMD_NOT_CONNECTED : paired ? AMD_SUCCESS : AMD_INVALID_HOST_ID; }
EXPORT int AMDeviceStopSession(am_device *device) { return AMD_SUCCESS; }
EXPORT void AMDeviceRetain(am_device *device) { }
EXPORT int AMDeviceRelease(am_device *device) { return AMD_SUCCESS; }
EXPORT int AMSInitialize(void) { return AMD_SUCCESS; }
EXPORT int AMDeviceGetConnectionID(am_device *device) { return device ? (int)device->number : 0; }
EXPORT int AMDeviceGetInterfaceType(am_device *device) { return 1; /* USB */ }

EXPORT CFTypeRef AMDeviceCopyDeviceIdentifier(am_device *device)
{
    plist_t values = load("lockdown.plist");
    char *udid = dict_string(values, "UniqueDeviceID");
    CFTypeRef result = udid ? cf_string(udid) : NULL;
    free(udid);
    plist_free(values);
    return result;
}

/* A domain's values are the dictionary under its name; no key gives the whole domain. */
EXPORT CFTypeRef AMDeviceCopyValue(am_device *device, CFTypeRef domain, CFTypeRef key)
{
    CFTypeRef result = NULL;
    if (!is_plugged(device))
        return NULL;
    pthread_mutex_lock(&lock);
    plist_t values = load("lockdown.plist"), scope = values;
    if (domain && domain->type == CF_STRING)
        scope = plist_dict_get_item(values, domain->str);
    if (scope && plist_get_node_type(scope) == PLIST_DICT) {
        plist_t item = key && key->type == CF_STRING ? plist_dict_get_item(scope, key->str) : scope;
        if (item)
            result = cf_from_plist(item);
    }
    plist_free(values);
    pthread_mutex_unlock(&lock);
    return result;
}

EXPORT int AMDeviceSetValue(am_device *device, CFTypeRef domain, CFTypeRef key, CFTypeRef value)
{
    plist_t item = cf_to_plist(value);
    bool ok;
    if (!is_plugged(device))
        return AMD_NOT_CONNECTED;
    if (!key || key->type != CF_STRING || !item)
        return AMD_INVALID_ARGUMENT;
    pthread_mutex_lock(&lock);
    plist_t values = load("lockdown.plist"), scope = values;
    if (domain && domain->type == CF_STRING) {
        scope = plist_dict_get_item(values, domain->str);
        if (!scope || plist_get_node_type(scope) != PLIST_DICT) {
            scope = plist_new_dict();
            plist_dict_set_item(values, domain->str, scope);
        }
    }
    plist_dict_set_item(scope, key->str, item);
    ok = save("lockdown.plist", values);
    plist_free(values);
    pthread_mutex_unlock(&lock);
    return ok ? AMD_SUCCESS : AMD_UNDEFINED_ERROR;
}

/* The device restarts into recovery mode. */
EXPORT int AMDeviceEnterRecovery(am_device *device)
{
    char *path = device_path("recovery");
    FILE *f;
    if (!is_plugged(device) || !path || !(f = fopen(path, "w"))) {
        free(path);
        return AMD_NOT_CONNECTED;
    }
    fclose(f);
    free(path);
    return AMD_SUCCESS;
}

/* ---- apps ---- */

/* The Info.plist of Payload/<name>.app/ inside an .ipa (a zip file), or NULL. */
static plist_t ipa_info(const char *path)
{
    plist_t info = NULL;
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    uint8_t *zip = malloc(size > 0 ? size : 1);
    fseek(f, 0, SEEK_SET);
    bool read_ok = size > 22 && fread(zip, 1, size, f) == (size_t)size;
    fclose(f);
    long end = size - 22;
    while (read_ok && end >= 0 && !(zip[end] == 'P' && zip[end + 1] == 'K' && zip[end + 2] == 5 && zip[end + 3] == 6))
        end--;
#define U16(p) ((uint32_t)(p)[0] | (uint32_t)(p)[1] << 8)
#define U32(p) (U16(p) | U16((p) + 2) << 16)
    if (read_ok && end >= 0) {
        uint32_t entries = U16(zip + end + 10), offset = U32(zip + end + 16);
        for (uint32_t n = 0; n < entries && offset + 46 <= (uint32_t)size && !info; n++) {
            uint8_t *entry = zip + offset;
            uint32_t method = U16(entry + 10), packed = U32(entry + 20), length = U32(entry + 24);
            uint32_t name_length = U16(entry + 28), local = U32(entry + 42);
            char *name = strndup((char *)entry + 46, name_length);
            char *app = strstr(name, ".app/Info.plist");
            offset += 46 + name_length + U16(entry + 30) + U16(entry + 32);
            if (strncmp(name, "Payload/", 8) == 0 && app && strcmp(app, ".app/Info.plist") == 0
                && !memchr(name + 8, '/', app - name - 8) && local + 30 <= (uint32_t)size) {
                uint8_t *data = zip + local + 30 + U16(zip + local + 26) + U16(zip + local + 28);
                char *bytes = malloc(length + 1);
                uLongf out = length;
                if (method == 0) {
                    memcpy(bytes, data, length);
                } else {
                    z_stream z = { .next_in = data, .avail_in = packed, .next_out = (Bytef *)bytes, .avail_out = length };
                    inflateInit2(&z, -MAX_WBITS);
                    inflate(&z, Z_FINISH);
                    out = z.total_out;
                    inflateEnd(&z);
                }
                plist_from_memory(bytes, (uint32_t)out, &info);
                free(bytes);
            }
            free(name);
        }
    }
    free(zip);
    return info;
}

/* The Info.plist of Payload/<name>.app/ in an unpacked package folder, or NULL. */
static plist_t folder_info(const char *path)
{
    plist_t info = NULL;
    char *payload = NULL;
    struct dirent *entry;
    if (asprintf(&payload, "%s/Payload", path) < 0)
        return NULL;
    DIR *dir = opendir(payload);
    while (dir && !info && (entry = readdir(dir))) {
        size_t length = strlen(entry->d_name);
        char *plist = NULL;
        if (length > 4 && strcmp(entry->d_name + length - 4, ".app") == 0
            && asprintf(&plist, "%s/%s/Info.plist", payload, entry->d_name) >= 0) {
            info = read_plist_file(plist);
            free(plist);
        }
    }
    if (dir)
        closedir(dir);
    free(payload);
    return info;
}

/* The path (relative to root; leading slashes, "." and ".." as a device reads them) inside the
 * folder root, or NULL when it would leave it: through ".." above the root, or through a link
 * whose target lies outside. A device answers such a path as a missing object. */
static char *inside(const char *root, const char *path)
{
    char *full = NULL, *real_root = root ? realpath(root, NULL) : NULL, *copy = strdup(path ? path : "");
    char *rest = copy, *part;
    size_t base = root ? strlen(root) : 0, length = base, depth = 0;
    bool ok = real_root && copy && (full = malloc(base + strlen(copy) + 2));
    if (ok)
        memcpy(full, root, base + 1);
    while (ok && (part = strsep(&rest, "/"))) {
        if (!*part || strcmp(part, ".") == 0)
            continue;
        if (strcmp(part, "..") == 0) {
            ok = depth-- > 0;
            while (ok && full[--length] != '/')
                ;
            if (ok)
                full[length] = 0;
        } else {
            length += sprintf(full + length, "/%s", part);
            depth++;
        }
    }
    /* The deepest part that exists must lie inside the root once its links are followed. */
    struct stat st;
    char *probe = ok ? strdup(full) : NULL, *real = NULL;
    while (probe && lstat(probe, &st) != 0 && strlen(probe) > base)
        *strrchr(probe, '/') = 0;
    if (probe && (real = realpath(probe, NULL))) {
        size_t n = strlen(real_root);
        ok = strncmp(real, real_root, n) == 0 && (real[n] == 0 || real[n] == '/');
    } else {
        ok = false;
    }
    free(real);
    free(probe);
    free(copy);
    free(real_root);
    if (!ok) {
        free(full);
        full = NULL;
    }
    return full;
}

static char *media_path(const char *path)
{
    char *media = device_path("Media"), *full = NULL;
    if (media) {
        make_dirs(media);
        full = inside(media, path);
    }
    free(media);
    return full;
}

/* Installs the package (an .ipa or an unpacked folder) at path in the device's Media folder. */
static int install_package(const char *path)
{
    char *full = media_path(path), *identifier = NULL;
    struct stat st;
    plist_t info = NULL;
    if (full && stat(full, &st) == 0)
        info = S_ISDIR(st.st_mode) ? folder_info(full) : ipa_info(full);
    free(full);
    identifier = dict_string(info, "CFBundleIdentifier");
    if (!identifier) {
        plist_free(info);
        return AMD_NOT_FOUND;
    }
    if (!plist_dict_get_item(info, "ApplicationType"))
        plist_dict_set_item(info, "ApplicationType", plist_new_string("User"));
    pthread_mutex_lock(&lock);
    plist_t apps = load("apps.plist");
    plist_dict_set_item(apps, identifier, info);
    bool ok = save("apps.plist", apps);
    plist_free(apps);
    pthread_mutex_unlock(&lock);
    free(identifier);
    return ok ? AMD_SUCCESS : AMD_UNDEFINED_ERROR;
}

static int uninstall(const char *identifier)
{
    bool ok = false;
    pthread_mutex_lock(&lock);
    plist_t apps = load("apps.plist");
    if (identifier && plist_dict_get_item(apps, identifier)) {
        plist_dict_remove_item(apps, identifier);
        ok = save("apps.plist", apps);
    }
    plist_free(apps);
    pthread_mutex_unlock(&lock);
    return ok ? AMD_SUCCESS : AMD_NOT_FOUND;
}

/* The installed apps whose ApplicationType is the one asked (all with none or "Any"). */
static plist_t apps_of_type(const char *type)
{
    pthread_mutex_lock(&lock);
    plist_t apps = load("apps.plist"), result = plist_new_dict();
    pthread_mutex_unlock(&lock);
    plist_dict_iter iter = NULL;
    char *identifier = NULL;
    plist_t app = NULL;
    plist_dict_new_iter(apps, &iter);
    for (plist_dict_next_item(apps, iter, &identifier, &app); identifier; plist_dict_next_item(apps, iter, &identifier, &app)) {
        char *app_type = dict_string(app, "ApplicationType");
        if (!type || strcmp(type, "Any") == 0 || (app_type && strcmp(app_type, type) == 0)) {
            plist_t copy = plist_copy(app);
            plist_dict_set_item(copy, "CFBundleIdentifier", plist_new_string(identifier));
            plist_dict_set_item(result, identifier, copy);
        }
        free(app_type);
        free(identifier);
        identifier = NULL;
    }
    free(iter);
    plist_free(apps);
    return result;
}

typedef void (*install_callback)(CFTypeRef status, void *context);

static void report_complete(install_callback callback, void *context)
{
    if (callback) {
        plist_t status = plist_new_dict();
        plist_dict_set_item(status, "Status", plist_new_string("Complete"));
        plist_dict_set_item(status, "PercentComplete", plist_new_uint(100));
        CFTypeRef cf = cf_from_plist(status);
        callback(cf, context);
        CFRelease(cf);
        plist_free(status);
    }
}

EXPORT int AMDeviceInstallApplication(int socket, CFTypeRef path, CFTypeRef options, install_callback callback, void *context)
{
    int result = path && path->type == CF_STRING ? install_package(path->str) : AMD_INVALID_ARGUMENT;
    if (result == AMD_SUCCESS)
        report_complete(callback, context);
    return result;
}

EXPORT int AMDeviceUninstallApplication(int socket, CFTypeRef bundleId, CFTypeRef options, install_callback callback, void *context)
{
    int result = bundleId && bundleId->type == CF_STRING ? uninstall(bundleId->str) : AMD_INVALID_ARGUMENT;
    if (result == AMD_SUCCESS)
        report_complete(callback, context);
    return result;
}

/* Copies a package from this computer into the device's PublicStaging folder. */
EXPORT int AMDeviceTransferApplication(void *serviceConnection, CFTypeRef path, CFTypeRef options, install_callback callback, void *context)
{
    char buffer[65536], *staging = media_path("PublicStaging"), *target = NULL;
    size_t n;
    bool ok = false;
    if (!path || path->type != CF_STRING || !staging)
        return AMD_INVALID_ARGUMENT;
    const char *name = strrchr(path->str, '/') ? strrchr(path->str, '/') + 1 : path->str;
    make_dirs(staging);
    FILE *in = fopen(path->str, "rb"), *out = NULL;
    if (in && asprintf(&target, "%s/%s", staging, name) >= 0 && (out = fopen(target, "wb"))) {
        ok = true;
        while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
            ok = ok && fwrite(buffer, 1, n, out) == n;
        fclose(out);
    }
    if (in)
        fclose(in);
    free(target);
    free(staging);
    if (ok)
        report_complete(callback, context);
    return ok ? AMD_SUCCESS : AMD_NOT_FOUND;
}

EXPORT int AMDeviceLookupApplications(am_device *device, CFTypeRef options, CFTypeRef *applications)
{
    char *type = NULL;
    if (!is_plugged(device))
        return AMD_NOT_CONNECTED;
    if (options && options->type == CF_DICTIONARY)
        for (CFIndex i = 0; i < options->count; i++)
            if (options->keys[i]->type == CF_STRING && strcmp(options->keys[i]->str, "ApplicationType") == 0)
                type = cf_string_text(options->vals[i]);
    plist_t apps = apps_of_type(type);
    *applications = cf_from_plist(apps);
    plist_free(apps);
    free(type);
    return AMD_SUCCESS;
}

/* ---- services: socketpairs speaking length-prefixed property lists ---- */

static const char *services[] = {
    "com.apple.afc", "com.apple.mobile.house_arrest", "com.apple.mobile.installation_proxy",
    "com.apple.springboardservices", "com.apple.mobile.screenshotr", "com.apple.mobile.notification_proxy",
};

/* The folder an AFC connection opened on a service socket serves. */
static struct { int socket; char *root; } afc_roots[64];

static void set_afc_root(int socket, char *root)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 64; i++)
        if (afc_roots[i].socket == socket || (root && !afc_roots[i].root)) {
            free(afc_roots[i].root);
            afc_roots[i].socket = socket;
            afc_roots[i].root = root;
            break;
        }
    pthread_mutex_unlock(&lock);
}

static char *afc_root(int socket)
{
    char *root = NULL;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 64 && !root; i++)
        if (afc_roots[i].root && afc_roots[i].socket == socket)
            root = strdup(afc_roots[i].root);
    pthread_mutex_unlock(&lock);
    return root ? root : device_path("Media");
}

static bool write_all(int fd, const void *bytes, size_t length)
{
    for (size_t done = 0; done < length;) {
        ssize_t n = write(fd, (const char *)bytes + done, length - done);
        if (n <= 0)
            return false;
        done += n;
    }
    return true;
}

static bool read_all(int fd, void *bytes, size_t length)
{
    for (size_t done = 0; done < length;) {
        ssize_t n = read(fd, (char *)bytes + done, length - done);
        if (n <= 0)
            return false;
        done += n;
    }
    return true;
}

static bool send_plist(int fd, plist_t message)
{
    char *bytes = NULL;
    uint32_t length = 0;
    plist_to_bin(message, &bytes, &length);
    uint32_t header = htonl(length);
    bool ok = write_all(fd, &header, 4) && write_all(fd, bytes, length);
    free(bytes);
    return ok;
}

static plist_t receive_plist(int fd)
{
    uint32_t header;
    plist_t message = NULL;
    if (!read_all(fd, &header, 4))
        return NULL;
    uint32_t length = ntohl(header);
    char *bytes = malloc(length ? length : 1);
    if (read_all(fd, bytes, length))
        plist_from_memory(bytes, length, &message);
    free(bytes);
    return message;
}

static plist_t file_data(const char *name)
{
    char *path = device_path(name);
    FILE *f = path ? fopen(path, "rb") : NULL;
    plist_t data = NULL;
    free(path);
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    char *bytes = malloc(size > 0 ? size : 1);
    fseek(f, 0, SEEK_SET);
    if (size >= 0 && fread(bytes, 1, size, f) == (size_t)size)
        data = plist_new_data(bytes, size);
    fclose(f);
    free(bytes);
    return data;
}

/* DeviceLink messages of the screenshot service: an array whose first item names the message. */
static bool answer_device_link(int fd, plist_t message)
{
    char *name = NULL;
    plist_t first = plist_array_get_item(message, 0), reply = NULL;
    if (first && plist_get_node_type(first) == PLIST_STRING)
        plist_get_string_val(first, &name);
    if (!name || strcmp(name, "DLMessageDisconnect") == 0) {
        free(name);
        return false;
    }
    reply = plist_new_array();
    if (strcmp(name, "DLMessageVersionExchange") == 0) {
        plist_array_append_item(reply, plist_new_string("DLMessageDeviceReady"));
    } else {
        plist_t body = plist_new_dict(), data = file_data("screenshot.png");
        plist_dict_set_item(body, "MessageType", plist_new_string("ScreenShotReply"));
        plist_dict_set_item(body, "ScreenShotData", data ? data : plist_new_data("", 0));
        plist_array_append_item(reply, plist_new_string("DLMessageProcessMessage"));
        plist_array_append_item(reply, body);
    }
    send_plist(fd, reply);
    plist_free(reply);
    free(name);
    return true;
}

/* Requests carrying a "Command", from the installation proxy, springboard, house arrest and
 * notification services. */
static void answer_command(int fd, int host_socket, plist_t message)
{
    char *command = dict_string(message, "Command");
    plist_t options = plist_dict_get_item(message, "ClientOptions");
    plist_t reply = plist_new_dict();
    if (!command) {
        plist_dict_set_item(reply, "Error", plist_new_string("MissingCommand"));
    } else if (strcmp(command, "Browse") == 0 || strcmp(command, "Lookup") == 0) {
        char *type = dict_string(options, "ApplicationType");
        plist_t apps = apps_of_type(type);
        if (strcmp(command, "Lookup") == 0) {
            plist_dict_set_item(reply, "LookupResult", apps);
        } else {
            plist_t page = plist_new_dict(), list = plist_new_array();
            plist_dict_iter iter = NULL;
            char *identifier = NULL;
            plist_t app = NULL;
            plist_dict_new_iter(apps, &iter);
            for (plist_dict_next_item(apps, iter, &identifier, &app); identifier; plist_dict_next_item(apps, iter, &identifier, &app)) {
                plist_array_append_item(list, plist_copy(app));
                free(identifier);
                identifier = NULL;
            }
            free(iter);
            plist_dict_set_item(page, "Status", plist_new_string("BrowseApplications"));
            plist_dict_set_item(page, "CurrentIndex", plist_new_uint(0));
            plist_dict_set_item(page, "CurrentAmount", plist_new_uint(plist_array_get_size(list)));
            plist_dict_set_item(page, "Total", plist_new_uint(plist_array_get_size(list)));
            plist_dict_set_item(page, "CurrentList", list);
            send_plist(fd, page);
            plist_free(page);
            plist_free(apps);
        }
        plist_dict_set_item(reply, "Status", plist_new_string("Complete"));
        free(type);
    } else if (strcmp(command, "Install") == 0 || strcmp(command, "Upgrade") == 0 || strcmp(command, "Uninstall") == 0) {
        char *argument = dict_string(message, command[0] == 'U' && command[1] == 'n' ? "ApplicationIdentifier" : "PackagePath");
        int result = !argument ? AMD_INVALID_ARGUMENT : command[1] == 'n' ? uninstall(argument) : install_package(argument);
        if (result == AMD_SUCCESS)
            plist_dict_set_item(reply, "Status", plist_new_string("Complete"));
        else
            plist_dict_set_item(reply, "Error", plist_new_string(result == AMD_NOT_FOUND ? "APIInternalError" : "InvalidArgument"));
        free(argument);
    } else if (strcmp(command, "VendContainer") == 0 || strcmp(command, "VendDocuments") == 0) {
        char *identifier = dict_string(message, "Identifier"), *root = NULL, *name = NULL, *folder = NULL;
        plist_t apps = apps_of_type(NULL);
        /* An app's folder is Containers/<identifier>, which must lie inside Containers. */
        if (identifier && plist_dict_get_item(apps, identifier) && (root = device_path("Containers"))
            && asprintf(&name, "%s%s", identifier, command[4] == 'D' ? "/Documents" : "") >= 0) {
            make_dirs(root);
            folder = inside(root, name);
        }
        if (folder && strlen(folder) > strlen(root)) {
            make_dirs(folder);
            set_afc_root(host_socket, folder);
            plist_dict_set_item(reply, "Status", plist_new_string("Complete"));
        } else {
            plist_dict_set_item(reply, "Error", plist_new_string("ApplicationLookupFailed"));
            free(folder);
        }
        free(name);
        free(root);
        free(identifier);
        plist_free(apps);
    } else if (strcmp(command, "getInterfaceOrientation") == 0) {
        plist_dict_set_item(reply, "interfaceOrientation", plist_new_uint(1));
    } else if (strcmp(command, "getHomeScreenWallpaperPNGData") == 0) {
        plist_t data = file_data("wallpaper.png");
        if (data)
            plist_dict_set_item(reply, "PNGData", data);
    } else if (strcmp(command, "ObserveNotification") == 0 || strcmp(command, "PostNotification") == 0) {
        plist_free(reply);
        reply = NULL;                   /* these have no answer */
    } else {
        plist_dict_set_item(reply, "Error", plist_new_string("UnknownCommand"));
    }
    if (reply)
        send_plist(fd, reply);
    plist_free(reply);
    free(command);
}

struct service { int fd, host_socket; bool device_link; };

static void *serve(void *arg)
{
    struct service *service = arg;
    plist_t message;
    if (service->device_link) {
        plist_t hello = plist_new_array();
        plist_array_append_item(hello, plist_new_string("DLMessageVersionExchange"));
        plist_array_append_item(hello, plist_new_uint(300));
        plist_array_append_item(hello, plist_new_uint(0));
        send_plist(service->fd, hello);
        plist_free(hello);
    }
    while ((message = receive_plist(service->fd))) {
        bool go_on = true;
        if (plist_get_node_type(message) == PLIST_ARRAY)
            go_on = answer_device_link(service->fd, message);
        else
            answer_command(service->fd, service->host_socket, message);
        plist_free(message);
        if (!go_on)
            break;
    }
    close(service->fd);
    set_afc_root(service->host_socket, NULL);
    free(service);
    return NULL;
}

static int start_service(am_device *device, CFTypeRef name, int *socket_out)
{
    int pair[2];
    bool known = false;
    pthread_t thread;
    if (!is_plugged(device))
        return AMD_NOT_CONNECTED;
    for (size_t i = 0; name && name->type == CF_STRING && i < sizeof services / sizeof *services; i++)
        known = known || strcmp(name->str, services[i]) == 0;
    if (!known)
        return AMD_INVALID_SERVICE;
    if (socketpair(AF_UNIX, SOCK_STREAM, 0, pair) != 0)
        return AMD_UNDEFINED_ERROR;
    struct service *service = calloc(1, sizeof *service);
    service->fd = pair[1];
    service->host_socket = pair[0];
    service->device_link = strcmp(name->str, "com.apple.mobile.screenshotr") == 0;
    set_afc_root(pair[0], NULL);
    pthread_create(&thread, NULL, serve, service);
    pthread_detach(thread);
    *socket_out = pair[0];
    return AMD_SUCCESS;
}

EXPORT int AMDeviceStartService(am_device *device, CFTypeRef serviceName, int *socket, void *unused)
{
    return start_service(device, serviceName, socket);
}

/* A service connection is its socket number. */
EXPORT int AMDeviceSecureStartService(am_device *device, CFTypeRef serviceName, CFTypeRef options, void **serviceConnection)
{
    int socket = 0, result = start_service(device, serviceName, &socket);
    if (result == AMD_SUCCESS)
        *serviceConnection = (void *)(intptr_t)socket;
    return result;
}

EXPORT int AMDServiceConnectionGetSocket(void *serviceConnection) { return (int)(intptr_t)serviceConnection; }
EXPORT int AMDServiceConnectionGetSecureIOContext(void *serviceConnection) { return 0; /* no SSL over USB */ }
EXPORT int AMDServiceConnectionSend(int serviceConnection, const void *data, int length) { return (int)send(serviceConnection, data, length, 0); }
EXPORT int AMDServiceConnectionReceive(int serviceConnection, void *data, int length) { return (int)recv(serviceConnection, data, length, 0); }

static int notification_request(int socket, const char *command, CFTypeRef name)
{
    if (!name || name->type != CF_STRING)
        return AMD_INVALID_ARGUMENT;
    plist_t message = plist_new_dict();
    plist_dict_set_item(message, "Command", plist_new_string(command));
    plist_dict_set_item(message, "Name", plist_new_string(name->str));
    bool ok = send_plist(socket, message);
    plist_free(message);
    return ok ? AMD_SUCCESS : AMD_UNDEFINED_ERROR;
}

EXPORT int AMDPostNotification(int socket, CFTypeRef notification, uint32_t userInfo) { return notification_request(socket, "PostNotification", notification); }
EXPORT int AMDObserveNotification(int socket, CFTypeRef notification) { return notification_request(socket, "ObserveNotification", notification); }
/* The stand-in device posts no notifications of its own. */
EXPORT int AMDListenForNotifications(int socket, void *callback, void *context) { return AMD_SUCCESS; }

/* ---- AFC: the device's files ---- */

typedef struct afc_connection { char *root; char *info_buffer; } afc_connection;
typedef struct afc_directory { DIR *dir; } afc_directory;
typedef struct afc_dictionary { int count, next; char *keys[8], *values[8]; } afc_dictionary;

static int afc_error(void)
{
    switch (errno) {
    case ENOENT: case ENOTDIR: return AFC_OBJECT_NOT_FOUND;
    case EISDIR: return AFC_OBJECT_IS_DIR;
    case EACCES: case EPERM: return AFC_PERM_DENIED;
    case EEXIST: return AFC_OBJECT_EXISTS;
    case ENOTEMPTY: return AFC_DIR_NOT_EMPTY;
    default: return AFC_UNKNOWN_ERROR;
    }
}

/* The path inside the connection's folder, or NULL when it would leave it (see inside). */
static char *afc_path(afc_connection *connection, const char *path)
{
    return connection && path ? inside(connection->root, path) : NULL;
}

/* The answer for a path afc_path gave no folder path for: leaving the folder reads as missing. */
static int afc_refused(afc_connection *connection, const char *path)
{
    return connection && path ? AFC_OBJECT_NOT_FOUND : AFC_INVALID_ARG;
}

/* The folder itself is not removed or renamed. */
static bool is_root(afc_connection *connection, const char *full)
{
    return strcmp(full, connection->root) == 0;
}

static void add_value(afc_dictionary *dict, const char *key, const char *format, ...)
{
    va_list args;
    va_start(args, format);
    dict->keys[dict->count] = strdup(key);
    if (vasprintf(&dict->values[dict->count], format, args) >= 0)
        dict->count++;
    else
        free(dict->keys[dict->count]);
    va_end(args);
}

EXPORT int AFCConnectionOpen(int socket, uint32_t ioTimeout, afc_connection **connection)
{
    afc_connection *result = calloc(1, sizeof *result);
    result->root = afc_root(socket);
    if (!result->root) {
        free(result);
        return AFC_OBJECT_NOT_FOUND;
    }
    make_dirs(result->root);
    *connection = result;
    return 0;
}

EXPORT int AFCConnectionClose(afc_connection *connection)
{
    if (connection) {
        free(connection->root);
        free(connection->info_buffer);
        free(connection);
    }
    return 0;
}

EXPORT int AFCConnectionSetSecureContext(afc_connection *connection, void *context) { return 0; }

EXPORT int AFCDeviceInfoOpen(afc_connection *connection, afc_dictionary **info)
{
    struct statvfs fs;
    if (!connection || statvfs(connection->root, &fs) != 0)
        return afc_error();
    plist_t values = load("lockdown.plist");
    char *model = dict_string(values, "ProductType");
    afc_dictionary *dict = calloc(1, sizeof *dict);
    add_value(dict, "Model", "%s", model ? model : "");
    add_value(dict, "FSTotalBytes", "%llu", (unsigned long long)fs.f_blocks * fs.f_frsize);
    add_value(dict, "FSFreeBytes", "%llu", (unsigned long long)fs.f_bavail * fs.f_frsize);
    add_value(dict, "FSBlockSize", "%lu", (unsigned long)fs.f_bsize);
    free(model);
    plist_free(values);
    *info = dict;
    return 0;
}

EXPORT int AFCDirectoryOpen(afc_connection *connection, const char *path, afc_directory **directory)
{
    char *full = afc_path(connection, path);
    DIR *dir = full ? opendir(full) : NULL;
    int result = dir ? 0 : full ? afc_error() : afc_refused(connection, path);
    free(full);
    if (dir) {
        *directory = calloc(1, sizeof **directory);
        (*directory)->dir = dir;
    }
    return result;
}

/* Gives the next name (with "." and ".."), and NULL after the last. */
EXPORT int AFCDirectoryRead(afc_connection *connection, afc_directory *directory, char **entry)
{
    struct dirent *next = directory ? readdir(directory->dir) : NULL;
    *entry = next ? next->d_name : NULL;
    return directory ? 0 : AFC_INVALID_ARG;
}

EXPORT int AFCDirectoryClose(afc_connection *connection, afc_directory *directory)
{
    if (directory) {
        closedir(directory->dir);
        free(directory);
    }
    return 0;
}

EXPORT int AFCDirectoryCreate(afc_connection *connection, const char *path)
{
    char *full = afc_path(connection, path);
    struct stat st;
    if (!full)
        return afc_refused(connection, path);
    make_dirs(full);
    int result = stat(full, &st) == 0 && S_ISDIR(st.st_mode) ? 0 : afc_error();
    free(full);
    return result;
}

EXPORT int AFCRemovePath(afc_connection *connection, const char *path)
{
    char *full = afc_path(connection, path);
    int result = !full ? afc_refused(connection, path) : is_root(connection, full) ? AFC_PERM_DENIED : remove(full) == 0 ? 0 : afc_error();
    free(full);
    return result;
}

EXPORT int AFCRenamePath(afc_connection *connection, const char *oldPath, const char *newPath)
{
    char *from = afc_path(connection, oldPath), *to = afc_path(connection, newPath);
    int result = !from ? afc_refused(connection, oldPath) : !to ? afc_refused(connection, newPath)
        : is_root(connection, from) || is_root(connection, to) ? AFC_PERM_DENIED : rename(from, to) == 0 ? 0 : afc_error();
    free(from);
    free(to);
    return result;
}

static int file_info(afc_connection *connection, const char *path, afc_dictionary **info)
{
    char *full = afc_path(connection, path), target[4096];
    struct stat st;
    if (!full)
        return afc_refused(connection, path);
    if (lstat(full, &st) != 0) {
        free(full);
        return afc_error();
    }
    afc_dictionary *dict = calloc(1, sizeof *dict);
    add_value(dict, "st_size", "%lld", (long long)st.st_size);
    add_value(dict, "st_blocks", "%lld", (long long)st.st_blocks);
    add_value(dict, "st_nlink", "%lu", (unsigned long)st.st_nlink);
    add_value(dict, "st_ifmt", "%s", S_ISDIR(st.st_mode) ? "S_IFDIR" : S_ISLNK(st.st_mode) ? "S_IFLNK" : "S_IFREG");
    add_value(dict, "st_mtime", "%lld", (long long)st.st_mtim.tv_sec * 1000000000LL + st.st_mtim.tv_nsec);
    add_value(dict, "st_birthtime", "%lld", (long long)st.st_ctim.tv_sec * 1000000000LL + st.st_ctim.tv_nsec);
    ssize_t length = S_ISLNK(st.st_mode) ? readlink(full, target, sizeof target - 1) : -1;
    if (length >= 0) {
        target[length] = 0;
        add_value(dict, "LinkTarget", "%s", target);
    }
    free(full);
    *info = dict;
    return 0;
}

EXPORT int AFCFileInfoOpen(afc_connection *connection, const char *path, afc_dictionary **info)
{
    return file_info(connection, path, info);
}

EXPORT int AFCKeyValueRead(afc_dictionary *dict, char **key, char **value)
{
    bool more = dict && dict->next < dict->count;
    *key = more ? dict->keys[dict->next] : NULL;
    *value = more ? dict->values[dict->next] : NULL;
    if (more)
        dict->next++;
    return dict ? 0 : AFC_INVALID_ARG;
}

EXPORT int AFCKeyValueClose(afc_dictionary *dict)
{
    for (int i = 0; dict && i < dict->count; i++) {
        free(dict->keys[i]);
        free(dict->values[i]);
    }
    free(dict);
    return 0;
}

/* The file information as one buffer of zero-terminated key and value strings; the buffer
 * belongs to the connection until its next call. */
EXPORT int AFCGetFileInfo(afc_connection *connection, const char *path, char **buffer, uint32_t *length)
{
    afc_dictionary *dict = NULL;
    int result = file_info(connection, path, &dict);
    if (result != 0)
        return result;
    size_t size = 0;
    for (int i = 0; i < dict->count; i++)
        size += strlen(dict->keys[i]) + strlen(dict->values[i]) + 2;
    free(connection->info_buffer);
    connection->info_buffer = malloc(size);
    char *p = connection->info_buffer;
    for (int i = 0; i < dict->count; i++) {
        p = stpcpy(p, dict->keys[i]) + 1;
        p = stpcpy(p, dict->values[i]) + 1;
    }
    AFCKeyValueClose(dict);
    *buffer = connection->info_buffer;
    *length = (uint32_t)size;
    return 0;
}

/* Modes: 1 read, 2 read-write, 3 write (created, emptied), 4 read-write (created, emptied),
 * 5 append, 6 read-append. The handle is the file descriptor. */
EXPORT int AFCFileRefOpen(afc_connection *connection, const char *path, int mode, int unused, int64_t *handle)
{
    static const int flags[] = { 0, O_RDONLY, O_RDWR, O_WRONLY | O_CREAT | O_TRUNC, O_RDWR | O_CREAT | O_TRUNC,
                                 O_WRONLY | O_CREAT | O_APPEND, O_RDWR | O_CREAT | O_APPEND };
    if (mode < 1 || mode > 6)
        return AFC_INVALID_ARG;
    char *full = afc_path(connection, path);
    int fd = full ? open(full, flags[mode], 0644) : -1;
    int result = fd >= 0 ? 0 : full ? afc_error() : afc_refused(connection, path);
    free(full);
    if (fd >= 0)
        *handle = fd;
    return result;
}

EXPORT int AFCFileRefClose(afc_connection *connection, int64_t handle) { return close((int)handle) == 0 ? 0 : afc_error(); }

EXPORT int AFCFileRefRead(afc_connection *connection, int64_t handle, uint8_t *buffer, uint32_t *length)
{
    uint32_t done = 0;
    while (done < *length) {
        ssize_t n = read((int)handle, buffer + done, *length - done);
        if (n < 0)
            return afc_error();
        if (n == 0)
            break;
        done += n;
    }
    *length = done;
    return 0;
}

EXPORT int AFCFileRefWrite(afc_connection *connection, int64_t handle, const uint8_t *buffer, uint32_t length)
{
    return write_all((int)handle, buffer, length) ? 0 : afc_error();
}

EXPORT int AFCFileRefLock(afc_connection *connection, int64_t handle) { return flock((int)handle, LOCK_EX) == 0 ? 0 : afc_error(); }
EXPORT int AFCFileRefUnlock(afc_connection *connection, int64_t handle) { return flock((int)handle, LOCK_UN) == 0 ? 0 : afc_error(); }

EXPORT int AFCFileRefTell(afc_connection *connection, int64_t handle, int64_t *position)
{
    off_t at = lseek((int)handle, 0, SEEK_CUR);
    if (at < 0)
        return afc_error();
    *position = at;
    return 0;
}

EXPORT int AFCFlushData(afc_connection *connection, int64_t handle) { return fsync((int)handle) == 0 ? 0 : afc_error(); }

EXPORT int AFCFileRefSeek(afc_connection *connection, int64_t handle, int64_t offset, uint32_t origin)
{
    return lseek((int)handle, offset, origin == 1 ? SEEK_CUR : origin == 2 ? SEEK_END : SEEK_SET) < 0 ? afc_error() : 0;
}

EXPORT int AFCFileRefSetFileSize(afc_connection *connection, int64_t handle, uint32_t size)
{
    return ftruncate((int)handle, size) == 0 ? 0 : afc_error();
}

/* ---- recovery mode ---- */

static bool is_recovery(const uint8_t *device) { return device && memcmp(device, "RECOVERY", 8) == 0; }

EXPORT CFTypeRef AMRecoveryModeDeviceCopySerialNumber(const uint8_t *device)
{
    return is_recovery(device) ? cf_string(((const recovery_device *)device)->serial) : NULL;
}

EXPORT int AMRecoveryModeDeviceGetLocationID(const uint8_t *device) { return is_recovery(device) ? (int)((const recovery_device *)device)->location_id : 0; }
EXPORT int AMRecoveryModeDeviceGetProductID(const uint8_t *device) { return is_recovery(device) ? (int)((const recovery_device *)device)->product_id : 0; }
EXPORT int AMRecoveryModeDeviceGetProductType(const uint8_t *device) { return is_recovery(device) ? (int)((const recovery_device *)device)->product_type : 0; }
EXPORT int AMRecoveryModeDeviceGetTypeID(void) { return 0x52; }

static bool auto_boot;

EXPORT int AMRecoveryModeDeviceSetAutoBoot(const uint8_t *device, uint8_t autoBoot)
{
    if (!is_recovery(device))
        return AMD_NOT_CONNECTED;
    auto_boot = autoBoot != 0;
    return AMD_SUCCESS;
}

/* With auto-boot set the device restarts into normal mode. */
EXPORT int AMRecoveryModeDeviceReboot(const uint8_t *device)
{
    char *path = device_path("recovery");
    if (!is_recovery(device) || !path) {
        free(path);
        return AMD_NOT_CONNECTED;
    }
    if (auto_boot)
        unlink(path);
    free(path);
    return AMD_SUCCESS;
}

/* ---- not supported: no job needs these ---- */

EXPORT CFTypeRef AMRecoveryModeDeviceCopyAuthlnstallPreflightOptions(const uint8_t *device, void *options, void *result) { return NULL; }
EXPORT CFTypeRef AMRecoveryModeDeviceCopyIMEI(const uint8_t *device) { return NULL; }
EXPORT int AMRecoveryModeDeviceGetProgress(const uint8_t *device, void *progress, void *error) { return NOT_SUPPORTED; }
EXPORT int AMRecoveryModeGetSoftwareBuildVersion(void) { return 0; }
EXPORT CFTypeRef AMDFUModeDeviceCopyAuthlnstallPreflightOptions(const uint8_t *device, void *options, void *result) { return NULL; }
EXPORT int AMDFUModeDeviceGetLocationID(const uint8_t *device) { return 0; }
EXPORT int AMDFUModeDeviceGetProductID(const uint8_t *device) { return 0; }
EXPORT int AMDFUModeDeviceGetProductType(const uint8_t *device) { return 0; }
EXPORT int AMDFUModeDeviceGetProgress(const uint8_t *device, void *progress, void *error) { return NOT_SUPPORTED; }
EXPORT int AMDFUModeDeviceGetTypeID(void) { return 0x53; }
EXPORT int AMRestoreModeDeviceCreate(uint32_t unused0, int connectionId, uint32_t unused1) { return 0; }
EXPORT void *AMDeviceWakeupOperationCreateWithToken(void *allocator, CFTypeRef identifier, CFTypeRef token) { return NULL; }
EXPORT int AMDeviceWakeupOperationSchedule(void *operation, void *runLoop, void *mode) { return NOT_SUPPORTED; }
