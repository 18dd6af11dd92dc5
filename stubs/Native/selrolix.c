/* Native stand-in of the SelroLix library (IVC_*): summarises a signed document for the stand-in DORTELORVerify service and reads the status from the protocol that the service returns. */
#include "common.h"

#include <stdlib.h>
#include <string.h>
#include <zlib.h>

/* Plain error numbers, as the managed side describes them, and one of the container facility. */
#define IVC_INVALID_PARAMETER 1
#define IVC_NO_SIGNATURE 2
#define IVC_ASIC_ERROR (1928 << 16 | 1)

typedef struct { void *file; uint32_t fileSize; } Data;
typedef struct { const char *filename; const uint8_t *file; uint32_t fileSize; } FileData;
typedef struct { const char *filename; const uint8_t *cadesFile; uint32_t cadesFileSize; const uint8_t *signedData; uint32_t signedDataSize; } CadesData;
typedef struct { char *signedDataSummary; char *signedDataSummarySignature; char *scid; } ProcessedData;
typedef struct {
    char *id, *uri, *refType, *mimeType, *encoding;
    int32_t isDecodedSuccessfully;
    uint8_t *content;
    uint32_t contentLength;
    int32_t signatureIndex;
} DocumentFromAsic;
typedef struct { char *signedDataSummary; char *signedDataSummarySignature; char *scid; DocumentFromAsic *documents; uint32_t documentSize; } ProcessedDataWithDocument;

static uint32_t compatibility_mode;

int IVC_InitializeLibrary(uint32_t options, const utf16 *schemasPath, const utf16 *caCertPath, uint32_t mode)
{
    (void)options; (void)schemasPath; (void)caCertPath;
    compatibility_mode = mode;
    return 0;
}

int IVC_Uninitialize(void) { return 0; }

int IVC_SetCompatibilityMode(uint32_t mode)
{
    compatibility_mode = mode;
    return 0;
}

int IVC_GetCompatibilityMode(uint32_t *mode)
{
    if (!mode)
        return IVC_INVALID_PARAMETER;
    *mode = compatibility_mode;
    return 0;
}

int IVC_InitializeLogging(log_callback callback)
{
    native_log = callback;
    return 1;
}

/* The summary is Base64 of <SignedDataSummary FileName=".."><Document>..</Document>[<Content>..</Content>]</SignedDataSummary>,
   its "signature" the SHA-256 of the summary text and the SCID the kind of the document. */
static int summarise(const char *type, const char *filename, const uint8_t *document, uint32_t size,
                     const uint8_t *content, uint32_t contentSize, ProcessedData *out)
{
    char *name = xml_escape(filename), *doc = base64_encode(document, size);
    char *ext = content ? base64_encode(content, contentSize) : NULL;
    char *xml = format("<SignedDataSummary FileName=\"%s\"><Document>%s</Document>%s%s%s</SignedDataSummary>",
                       name, doc, ext ? "<Content>" : "", ext ? ext : "", ext ? "</Content>" : "");
    uint8_t digest[32];
    out->signedDataSummary = base64_encode((const uint8_t *)xml, strlen(xml));
    sha256((const uint8_t *)out->signedDataSummary, strlen(out->signedDataSummary), digest);
    out->signedDataSummarySignature = base64_encode(digest, sizeof digest);
    out->scid = base64_encode((const uint8_t *)type, strlen(type));
    free(name); free(doc); free(ext); free(xml);
    return 0;
}

int IVC_ProcessPades(const FileData *in, ProcessedData *out)
{
    if (!in || !out || !in->file || in->fileSize < 5 || memcmp(in->file, "%PDF-", 5) != 0)
        return IVC_INVALID_PARAMETER;
    if (!find(in->file, in->fileSize, "/ByteRange"))
        return IVC_NO_SIGNATURE;
    return summarise("PADES", in->filename, in->file, in->fileSize, NULL, 0, out);
}

int IVC_ProcessCades(const CadesData *in, ProcessedData *out)
{
    if (!in || !out || !in->cadesFile || in->cadesFileSize < 2 || in->cadesFile[0] != 0x30)
        return IVC_INVALID_PARAMETER;
    return summarise("CADES", in->filename, in->cadesFile, in->cadesFileSize, in->signedData, in->signedDataSize, out);
}

int IVC_ProcessXades(const FileData *in, ProcessedData *out)
{
    if (!in || !out || !in->file || !find(in->file, in->fileSize, "<"))
        return IVC_INVALID_PARAMETER;
    if (!find(in->file, in->fileSize, "SignatureValue"))
        return IVC_NO_SIGNATURE;
    return summarise("XADES", in->filename, in->file, in->fileSize, NULL, 0, out);
}

int IVC_ProcessSMIME(const FileData *in, ProcessedData *out)
{
    if (!in || !out || !in->file || !find(in->file, in->fileSize, "Content-Type"))
        return IVC_INVALID_PARAMETER;
    if (!find(in->file, in->fileSize, "pkcs7-signature") && !find(in->file, in->fileSize, "pkcs7-mime"))
        return IVC_NO_SIGNATURE;
    return summarise("SMIME", in->filename, in->file, in->fileSize, NULL, 0, out);
}

int IVC_ProcessAsic(const FileData *in, ProcessedData *out)
{
    if (!in || !out || !in->file || in->fileSize < 4 || memcmp(in->file, "PK\3\4", 4) != 0)
        return IVC_INVALID_PARAMETER;
    if (!find(in->file, in->fileSize, "META-INF/"))
        return IVC_NO_SIGNATURE;
    return summarise("ASIC", in->filename, in->file, in->fileSize, NULL, 0, out);
}

int IVC_FreeProcessedData(ProcessedData *data)
{
    if (!data)
        return IVC_INVALID_PARAMETER;
    free(data->signedDataSummary);
    free(data->signedDataSummarySignature);
    free(data->scid);
    memset(data, 0, sizeof *data);
    return 0;
}

static uint32_t le16(const uint8_t *p) { return p[0] | p[1] << 8; }
static uint32_t le32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

/* Unpacks one ZIP entry (stored or deflated); NULL when it cannot. */
static uint8_t *unzip_entry(const uint8_t *zip, uint32_t size, const uint8_t *central, uint32_t *length)
{
    uint32_t method = le16(central + 10), packed = le32(central + 20), offset = le32(central + 42);
    *length = le32(central + 24);
    if (offset + 30 > size || le32(zip + offset) != 0x04034b50)
        return NULL;
    uint32_t start = offset + 30 + le16(zip + offset + 26) + le16(zip + offset + 28);
    if (start + packed > size)
        return NULL;
    uint8_t *out = malloc(*length + 1);
    if (method == 0 && packed == *length) {
        memcpy(out, zip + start, packed);
        return out;
    }
    z_stream z = {0};
    if (method == 8 && inflateInit2(&z, -15) == Z_OK) {
        z.next_in = (uint8_t *)zip + start;
        z.avail_in = packed;
        z.next_out = out;
        z.avail_out = *length;
        int result = inflate(&z, Z_FINISH);
        inflateEnd(&z);
        if (result == Z_STREAM_END && z.total_out == *length)
            return out;
    }
    free(out);
    return NULL;
}

/* The signed documents of an ASiC-E: every file except mimetype and those in META-INF/. */
int IVC_ProcessAsicGetDocuments(const FileData *in, ProcessedDataWithDocument *out)
{
    ProcessedData summary;
    int result = IVC_ProcessAsic(in, &summary);
    if (result)
        return result;
    const uint8_t *zip = in->file, *end = NULL;
    for (uint32_t i = in->fileSize >= 22 ? in->fileSize - 22 : 0; i > 0 && !end; i--)
        if (le32(zip + i) == 0x06054b50)
            end = zip + i;
    if (!end || le32(end + 16) + le32(end + 12) > in->fileSize) {
        IVC_FreeProcessedData(&summary);
        return IVC_ASIC_ERROR;
    }
    uint32_t count = le16(end + 10), position = le32(end + 16);
    out->signedDataSummary = summary.signedDataSummary;
    out->signedDataSummarySignature = summary.signedDataSummarySignature;
    out->scid = summary.scid;
    out->documents = calloc(count ? count : 1, sizeof(DocumentFromAsic));
    out->documentSize = 0;
    for (uint32_t i = 0; i < count && position + 46 <= in->fileSize && le32(zip + position) == 0x02014b50; i++) {
        const uint8_t *central = zip + position;
        uint32_t nameLength = le16(central + 28);
        char *name = strndup((const char *)central + 46, nameLength);
        position += 46 + nameLength + le16(central + 30) + le16(central + 32);
        if (nameLength == 0 || strcmp(name, "mimetype") == 0 || strncmp(name, "META-INF/", 9) == 0 || name[nameLength - 1] == '/') {
            free(name);
            continue;
        }
        DocumentFromAsic *document = &out->documents[out->documentSize++];
        document->id = format("D%u", out->documentSize);
        document->uri = name;
        document->refType = strdup("file");
        document->mimeType = strdup("application/octet-stream");
        document->encoding = strdup("binary");
        document->content = unzip_entry(zip, in->fileSize, central, &document->contentLength);
        document->isDecodedSuccessfully = document->content != NULL;
        if (!document->content) {
            document->content = malloc(1);
            document->contentLength = 0;
        }
    }
    return 0;
}

int IVC_FreeProcessedDataWithDocuments(ProcessedDataWithDocument *data)
{
    if (!data)
        return IVC_INVALID_PARAMETER;
    for (uint32_t i = 0; i < data->documentSize; i++) {
        DocumentFromAsic *d = &data->documents[i];
        free(d->id); free(d->uri); free(d->refType); free(d->mimeType); free(d->encoding); free(d->content);
    }
    free(data->documents);
    free(data->signedDataSummary);
    free(data->signedDataSummarySignature);
    free(data->scid);
    memset(data, 0, sizeof *data);
    return 0;
}

/* Position of name in the list, or -1. */
static int position_of(const char *name, const char *const *names, int count)
{
    for (int i = 0; name && i < count; i++)
        if (strcmp(name, names[i]) == 0)
            return i;
    return -1;
}

static const char *const statuses[] = {"INDETERMINATE", "INVALID", "VALID", "INCOMPLETE_VALIDATION"};
static const char *const indications[] = {"TOTAL_PASSED", "TOTAL_FAILED", "INDETERMINATE"};
static const char *const subIndications[] = {
    "NONE", "FORMAT_FAILURE", "HASH_FAILURE", "SIG_CRYPTO_FAILURE", "REVOKED", "SIG_CONSTRAINTS_FAILURE",
    "CHAIN_CONSTRAINTS_FAILURE", "CERTIFICATE_CHAIN_GENERAL_FAILURE", "CRYPTO_CONSTRAINTS_FAILURE", "EXPIRED",
    "NOT_YET_VALID", "POLICY_PROCESSING_ERROR", "SIGNATURE_POLICY_NOT_AVAILABLE", "TIMESTAMP_ORDER_FAILURE",
    "NO_SIGNING_CERTIFICATE_FOUND", "NO_CERTIFICATE_CHAIN_FOUND", "REVOKED_NO_POE", "REVOKED_CA_NO_POE",
    "OUT_OF_BOUNDS_NO_POE", "CRYPTO_CONSTRAINTS_FAILURE_NO_POE", "NO_POE", "TRY_LATER", "SIGNED_DATA_NOT_FOUND",
    "GENERIC", "NOT_PRESENT"};

static utf16 *wide_and_free(char *text)
{
    utf16 *wide = text ? utf8_to_utf16(text) : NULL;
    free(text);
    return wide;
}

/* The status that the service put in Result/Status of its protocol, with ReasonCode, Reason and,
   for an incomplete validation, NextVerifyTime. The protocol must come with its signature. */
int IVC_ProcessVerificationResult(const Data *protocol, const Data *signature, int32_t *status,
                                  utf16 **nextVerifyTime, utf16 **reason, int32_t *reasonCode)
{
    if (!protocol || !protocol->file || !status || !nextVerifyTime || !reason || !reasonCode)
        return IVC_INVALID_PARAMETER;
    if (!signature || !signature->file || !signature->fileSize)
        return IVC_NO_SIGNATURE;
    char *text = xml_text(protocol->file, protocol->fileSize, "Status");
    int value = position_of(text, statuses, 4);
    free(text);
    if (value < 0) {
        log_error("IVC_ProcessVerificationResult: the protocol has no known Result/Status");
        return IVC_INVALID_PARAMETER;
    }
    *status = value;
    text = xml_text(protocol->file, protocol->fileSize, "ReasonCode");
    *reasonCode = text ? atoi(text) : 0;
    free(text);
    *reason = wide_and_free(xml_text(protocol->file, protocol->fileSize, "Reason"));
    *nextVerifyTime = value == 3 ? wide_and_free(xml_text(protocol->file, protocol->fileSize, "NextVerifyTime")) : NULL;
    return 0;
}

/* The indication and sub-indication of the protocol; the message is its Reason. */
int IVC_ProcessVerificationResultTL(const Data *protocol, const Data *signature, int32_t *indication,
                                    int32_t *subIndication, utf16 **message)
{
    if (!protocol || !protocol->file || !indication || !subIndication || !message)
        return IVC_INVALID_PARAMETER;
    if (!signature || !signature->file || !signature->fileSize)
        return IVC_NO_SIGNATURE;
    char *text = xml_text(protocol->file, protocol->fileSize, "Indication");
    char *sub = xml_text(protocol->file, protocol->fileSize, "SubIndication");
    int value = position_of(text, indications, 3), subValue = position_of(sub, subIndications, 25);
    free(text);
    free(sub);
    if (value < 0 || subValue < 0) {
        log_error("IVC_ProcessVerificationResultTL: the protocol has no known Result/Indication");
        return IVC_INVALID_PARAMETER;
    }
    *indication = value;
    *subIndication = subValue;
    *message = wide_and_free(xml_text(protocol->file, protocol->fileSize, "Reason"));
    return 0;
}

int IVC_FreeStrW(utf16 *text)
{
    free(text);
    return 0;
}
