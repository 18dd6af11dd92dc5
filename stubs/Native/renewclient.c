/* Native stand-in of the client-certificate renew library (IRC_*): keeps the PKCS#12 of the client certificate in its store; with no renewal service to ask, it never renews. */
#include "common.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define IRC_ERROR_INVALID_PARAMETER 1
#define IRC_ERROR_INVALID_HANDLE 2
#define IRC_ERROR_FILE_IO 8
#define IRC_ERROR_NO_PKCS12 16

/* A certificate or store handle: one block, so that IRC_FreeBuffer releases it too. */
typedef struct { uint32_t size; uint8_t data[]; } Pkcs12;

static char *store_path;
static char *renew_url;

int IRC_InitializeLibrary(uint32_t options, const utf16 *storePath)
{
    (void)options;
    free(store_path);
    store_path = utf16_to_utf8(storePath);
    /* The managed side writes Windows separators. */
    for (char *p = store_path; p && *p; p++)
        if (*p == '\\')
            *p = '/';
    struct stat info;
    if (store_path && *store_path && (stat(store_path, &info) != 0 || !S_ISDIR(info.st_mode))) {
        log_error("IRC_InitializeLibrary: the store %s is not a directory", store_path);
        return IRC_ERROR_FILE_IO;
    }
    return 0;
}

int IRC_FinalizeLibrary(void) { return 0; }

int IRC_InitializeLogging(log_callback callback)
{
    native_log = callback;
    return 0;
}

int IRC_GetLibraryVersion(char **version)
{
    if (!version)
        return IRC_ERROR_INVALID_PARAMETER;
    *version = strdup("DConvert renew client stand-in 1.0");
    return 0;
}

int IRC_FreeBuffer(void *buffer)
{
    free(buffer);
    return 0;
}

static Pkcs12 *copy(const uint8_t *data, uint32_t size)
{
    Pkcs12 *p = malloc(sizeof(Pkcs12) + size);
    p->size = size;
    memcpy(p->data, data, size);
    return p;
}

int IRC_LoadCertificatePkcs12(const uint8_t *buffer, uint32_t size, const utf16 *password, Pkcs12 **certificate)
{
    if (!buffer || !size || !password || !certificate)
        return IRC_ERROR_INVALID_PARAMETER;
    *certificate = copy(buffer, size);
    return 0;
}

int IRC_FreeCertificate(Pkcs12 *certificate)
{
    free(certificate);
    return 0;
}

static char *store_file(void)
{
    return store_path && *store_path ? format("%s%scertificate.p12", store_path, store_path[strlen(store_path) - 1] == '/' ? "" : "/") : NULL;
}

/* The store holds the certificate kept from earlier runs, or else takes the given one. */
int IRC_OpenCertificateStore(const Pkcs12 *certificate, const utf16 *password, Pkcs12 **store)
{
    (void)password;
    if (!certificate || !store)
        return IRC_ERROR_INVALID_HANDLE;
    char *path = store_file();
    FILE *file = path ? fopen(path, "rb") : NULL;
    *store = NULL;
    if (file) {
        fseek(file, 0, SEEK_END);
        long size = ftell(file);
        fseek(file, 0, SEEK_SET);
        if (size > 0) {
            *store = malloc(sizeof(Pkcs12) + size);
            (*store)->size = fread((*store)->data, 1, size, file);
        }
        fclose(file);
    }
    if (!*store)
        *store = copy(certificate->data, certificate->size);
    free(path);
    return 0;
}

int IRC_CloseCertificateStore(Pkcs12 *store)
{
    free(store);
    return 0;
}

int IRC_GetCertificatePkcs12(const Pkcs12 *store, uint8_t **buffer, uint32_t *size)
{
    if (!store || !buffer || !size)
        return IRC_ERROR_INVALID_HANDLE;
    if (!store->size)
        return IRC_ERROR_NO_PKCS12;
    *buffer = malloc(store->size);
    memcpy(*buffer, store->data, store->size);
    *size = store->size;
    return 0;
}

/* Checks the settings and keeps the store's certificate in the store directory; there is no
   renewal service behind this stand-in, so no renewal is requested and no alert is raised. */
int IRC_CheckAndRenewCertificate(const Pkcs12 *store, uint8_t *alert)
{
    if (!store || !alert)
        return IRC_ERROR_INVALID_HANDLE;
    if (!renew_url || !*renew_url)
        return IRC_ERROR_INVALID_PARAMETER;
    *alert = 0;
    char *path = store_file();
    if (path) {
        FILE *file = fopen(path, "wb");
        int written = file && fwrite(store->data, 1, store->size, file) == store->size;
        if (file)
            fclose(file);
        free(path);
        if (!written)
            return IRC_ERROR_FILE_IO;
    }
    return 0;
}

static int minutes_to_expire, min_minutes_to_receive, max_minutes_to_receive;
static uint32_t max_renew_attempts;
static char *cert_info_url, *cert4card_url, *proxy_address, *proxy_user, *proxy_password;

static int set_text(char **slot, const utf16 *value)
{
    free(*slot);
    *slot = utf16_to_utf8(value);
    return 0;
}

int IRC_SetCertificateMinutesToExpire(int minutes) { minutes_to_expire = minutes; return 0; }
int IRC_SetCertificateMinMinutesToReceive(int minutes) { min_minutes_to_receive = minutes; return 0; }
int IRC_SetCertificateMaxMinutesToReceive(int minutes) { max_minutes_to_receive = minutes; return 0; }
int IRC_SetCertificateMaxRenewAttempts(uint32_t number) { max_renew_attempts = number; return 0; }
int IRC_SetCertificateRenewUrl(const utf16 *url) { return set_text(&renew_url, url); }
int IRC_SetGetCertInfoUrl(const utf16 *url) { return set_text(&cert_info_url, url); }
int IRC_SetGetCert4CardUrl(const utf16 *url) { return set_text(&cert4card_url, url); }
int IRC_SetProxyAddress(const utf16 *url) { return set_text(&proxy_address, url); }
int IRC_SetProxyUserName(const utf16 *name) { return set_text(&proxy_user, name); }
int IRC_SetProxyPassword(const utf16 *password) { return set_text(&proxy_password, password); }
