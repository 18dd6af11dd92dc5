/* Native stand-in of the TalnoZa library (IVZC_*): summarises ZEP signatures (XZEP envelopes, ZEPf CAdES) for the stand-in VerifyZEP service and reads the status from the protocol that the service returns. */
#include "common.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define IVZC_INVALID_PARAMETER 1
#define IVZC_NO_SIGNATURE 2

typedef struct { uint8_t *file; uint32_t fileSize; } Data;
typedef struct { const utf16 *filename; const uint8_t *file; uint32_t fileSize; } XadesData;

/* The name under which a ZEPf's one signature travels to the service and comes back modified. */
static const char ZEPF_NAME[] = "ZEPf.p7m";

int IVZC_InitializeLibrary(const utf16 *schemasPath, const utf16 *caCertPath, uint32_t options)
{
    (void)schemasPath; (void)caCertPath; (void)options;
    return 0;
}

int IVZC_Uninitialize(void) { return 0; }

int IVZC_InitializeLogging(log_callback callback)
{
    native_log = callback;
    return 0;
}

int IVZC_FreeData(Data *data)
{
    if (!data)
        return IVZC_INVALID_PARAMETER;
    free(data->file);
    data->file = NULL;
    data->fileSize = 0;
    return 0;
}

int IVZC_FreeString(char *text) { free(text); return 0; }
int IVZC_FreeStringW(utf16 *text) { free(text); return 0; }

/* Reads one DER element at p: its tag, where its value starts and how long it is; 0 when it does not fit. */
static int der(const uint8_t *p, size_t size, uint8_t *tag, const uint8_t **value, size_t *length)
{
    if (size < 2)
        return 0;
    *tag = p[0];
    size_t n = p[1], head = 2;
    if (n & 0x80) {
        int bytes = n & 0x7F;
        if (bytes == 0 || bytes > 4 || size < 2 + (size_t)bytes)
            return 0;
        n = 0;
        for (int i = 0; i < bytes; i++)
            n = n << 8 | p[2 + i];
        head += bytes;
    }
    if (head + n > size)
        return 0;
    *value = p + head;
    *length = n;
    return 1;
}

/* The document that a CAdES signature (CMS SignedData) holds in encapContentInfo/eContent. */
static int cms_content(const uint8_t *cms, size_t size, const uint8_t **content, size_t *length)
{
    uint8_t tag;
    const uint8_t *v, *signedData, *p, *end;
    size_t n;
    /* ContentInfo SEQUENCE { OID, [0] { SignedData SEQUENCE { version, digestAlgorithms, encapContentInfo ... } } } */
    if (!der(cms, size, &tag, &v, &n) || tag != 0x30)
        return 0;
    end = v + n;
    if (!der(v, end - v, &tag, &p, &n) || tag != 0x06)
        return 0;
    p += n;
    if (!der(p, end - p, &tag, &v, &n) || tag != 0xA0 || !der(v, n, &tag, &signedData, &n) || tag != 0x30)
        return 0;
    p = signedData;
    end = signedData + n;
    for (int i = 0; i < 3; i++) {
        if (!der(p, end - p, &tag, &v, &n))
            return 0;
        if (i < 2)
            p = v + n;
    }
    /* encapContentInfo SEQUENCE { OID, [0] { OCTET STRING } } */
    end = v + n;
    if (tag != 0x30 || !der(v, end - v, &tag, &p, &n) || tag != 0x06)
        return 0;
    p += n;
    if (!der(p, end - p, &tag, &v, &n) || tag != 0xA0 || !der(v, n, &tag, content, length) || tag != 0x04)
        return 0;
    return 1;
}

static char *guess_mime(const uint8_t *data, size_t size)
{
    if (size >= 5 && memcmp(data, "%PDF-", 5) == 0)
        return strdup("application/pdf");
    if (size >= 1 && data[0] == '<')
        return strdup("application/xml");
    return strdup("application/octet-stream");
}

int IVZC_ExtractZEPf(const Data *archive, const char *mimeType, Data *document, char **documentMimeType)
{
    (void)mimeType;
    const uint8_t *content;
    size_t length;
    if (!archive || !archive->file || !document || !documentMimeType)
        return IVZC_INVALID_PARAMETER;
    if (!cms_content(archive->file, archive->fileSize, &content, &length))
        return IVZC_NO_SIGNATURE;
    document->file = malloc(length ? length : 1);
    memcpy(document->file, content, length);
    document->fileSize = length;
    *documentMimeType = guess_mime(content, length);
    return 0;
}

/* The summary is Base64 of ICASignedDataSummaryZEP/ZEPf/CAdES-EPES_T/{SignatureDataDigest (SHA-256 of
   the document), FileName, SignatureData (the whole signature)}. */
int IVZC_ParseZEPf(const Data *archive, const char *mimeType, char **summary, Data *document, char **documentMimeType)
{
    int result = IVZC_ExtractZEPf(archive, mimeType, document, documentMimeType);
    if (result)
        return result;
    uint8_t digest[32];
    sha256(document->file, document->fileSize, digest);
    char *digest64 = base64_encode(digest, sizeof digest), *signature64 = base64_encode(archive->file, archive->fileSize);
    char *xml = format("<ICASignedDataSummaryZEP><ZEPf><CAdES-EPES_T><SignatureDataDigest algorithm=\"2.16.840.1.101.3.4.2.1\">%s</SignatureDataDigest>"
                       "<FileName>%s</FileName><SignatureData>%s</SignatureData></CAdES-EPES_T></ZEPf></ICASignedDataSummaryZEP>",
                       digest64, ZEPF_NAME, signature64);
    *summary = base64_encode((const uint8_t *)xml, strlen(xml));
    free(digest64); free(signature64); free(xml);
    return 0;
}

/* The value of attribute name="..." within the start tag [tag, end). */
static char *attribute(const char *tag, const char *end, const char *name)
{
    char *key = format(" %s=\"", name);
    const char *at = find(tag, end - tag, key);
    size_t n = strlen(key);
    free(key);
    if (!at)
        return NULL;
    const char *close = memchr(at + n, '"', end - at - n);
    return close ? strndup(at + n, close - at - n) : NULL;
}

/* XZEP: an XML envelope (root element DataEnvelope) whose Object elements, with the root's prefix,
   hold the signed documents, and which holds their XML signature. */
int IVZC_CreateXadesZEPSignedDataSummaryWithDocsXml(const XadesData *xades, char **summary, char **documentsXml)
{
    if (!xades || !xades->file || !summary || !documentsXml)
        return IVZC_INVALID_PARAMETER;
    const char *xml = (const char *)xades->file, *end = xml + xades->fileSize, *p = xml;
    while ((p = memchr(p, '<', end - p)) && p + 1 < end && (p[1] == '?' || p[1] == '!'))
        p++;
    if (!p)
        return IVZC_INVALID_PARAMETER;
    size_t nameLength = 0;
    while (p + 1 + nameLength < end && !strchr(" \t\r\n/>", p[1 + nameLength]))
        nameLength++;
    char *root = strndup(p + 1, nameLength), *colon = strchr(root, ':');
    if (strcmp(colon ? colon + 1 : root, "DataEnvelope") != 0) {
        free(root);
        return IVZC_INVALID_PARAMETER;
    }
    if (!find(xml, xades->fileSize, "SignatureValue")) {
        free(root);
        return IVZC_NO_SIGNATURE;
    }
    if (colon)
        colon[1] = 0;
    char *open = format("<%s%s", colon ? root : "", "Object"), *close = format("</%s%s>", colon ? root : "", "Object");
    free(root);

    size_t capacity = 64 + xades->fileSize * 2, used = 0;
    char *documents = malloc(capacity);
    used += sprintf(documents, "<Documents>");
    for (p = xml; (p = find(p, end - p, open)); ) {
        const char *tagEnd = memchr(p, '>', end - p), *contentEnd;
        if (!tagEnd || !strchr(" \t\r\n>", p[strlen(open)]) || !(contentEnd = find(tagEnd, end - tagEnd, close))) {
            p += strlen(open);
            continue;
        }
        char *mime = attribute(p, tagEnd, "MimeType"), *encoding = attribute(p, tagEnd, "Encoding");
        char *escaped = xml_escape(mime ? mime : "application/octet-stream");
        char *content = encoding && strstr(encoding, "base64") ? strndup(tagEnd + 1, contentEnd - tagEnd - 1)
                                                              : base64_encode((const uint8_t *)tagEnd + 1, contentEnd - tagEnd - 1);
        char *item = format("<Document MimeType=\"%s\">%s</Document>", escaped, content);
        if (used + strlen(item) + 16 > capacity)
            documents = realloc(documents, capacity = (used + strlen(item)) * 2 + 16);
        used += sprintf(documents + used, "%s", item);
        free(mime); free(encoding); free(escaped); free(content); free(item);
        p = contentEnd;
    }
    sprintf(documents + used, "</Documents>");
    free(open);
    free(close);

    char *name = utf16_to_utf8(xades->filename), *escapedName = xml_escape(name);
    char *envelope = base64_encode(xades->file, xades->fileSize);
    char *text = format("<ICASignedDataSummaryZEP><XZEP><FileName>%s</FileName><SignatureData>%s</SignatureData></XZEP></ICASignedDataSummaryZEP>",
                        escapedName, envelope);
    *summary = base64_encode((const uint8_t *)text, strlen(text));
    *documentsXml = documents;
    free(name); free(escapedName); free(envelope); free(text);
    return 0;
}

static const char *const statuses[] = {"INDETERMINATE", "INVALID", "VALID", "INCOMPLETE_VALIDATION", "INCOMPLETE_AUTOMATIC_VALIDATION"};

static utf16 *wide_and_free(char *text)
{
    utf16 *wide = text ? utf8_to_utf16(text) : NULL;
    free(text);
    return wide;
}

/* The status that the service put in Result/Status of its protocol, with ReasonCode, Reason and,
   for an incomplete validation, NextVerifyTime. */
int IVZC_ProcessVerificationResultWithoutUpdate(const Data *protocol, const Data *signature, int32_t *status,
                                                utf16 **nextVerifyTime, utf16 **reason, int32_t *reasonCode)
{
    if (!protocol || !protocol->file || !status || !nextVerifyTime || !reason || !reasonCode)
        return IVZC_INVALID_PARAMETER;
    if (!signature || !signature->file || !signature->fileSize)
        return IVZC_NO_SIGNATURE;
    char *text = xml_text((const char *)protocol->file, protocol->fileSize, "Status");
    int value = -1;
    for (int i = 0; text && i < 5; i++)
        if (strcmp(text, statuses[i]) == 0)
            value = i;
    free(text);
    if (value < 0) {
        log_error("IVZC_ProcessVerificationResult: the protocol has no known Result/Status");
        return IVZC_INVALID_PARAMETER;
    }
    *status = value;
    text = xml_text((const char *)protocol->file, protocol->fileSize, "ReasonCode");
    *reasonCode = text ? atoi(text) : 0;
    free(text);
    *reason = wide_and_free(xml_text((const char *)protocol->file, protocol->fileSize, "Reason"));
    *nextVerifyTime = value == 3 ? wide_and_free(xml_text((const char *)protocol->file, protocol->fileSize, "NextVerifyTime")) : NULL;
    return 0;
}

/* As above; the ZEPf comes back with the signature that the service modified (SignedDataModified/
   ModifiedSignature with FileName ZEPf.p7m), or as it was. */
int IVZC_ProcessVerificationResult(const Data *archive, const Data *protocol, const Data *signature, const utf16 *modifiedSignatures,
                                   int32_t *status, utf16 **nextVerifyTime, utf16 **reason, int32_t *reasonCode, Data *modified)
{
    if (!archive || !archive->file || !modified)
        return IVZC_INVALID_PARAMETER;
    int result = IVZC_ProcessVerificationResultWithoutUpdate(protocol, signature, status, nextVerifyTime, reason, reasonCode);
    if (result)
        return result;
    char *xml = utf16_to_utf8(modifiedSignatures), *name = xml ? xml_text(xml, strlen(xml), "FileName") : NULL;
    char *content = name && strcmp(name, ZEPF_NAME) == 0 ? xml_text(xml, strlen(xml), "ContentInfo") : NULL;
    size_t size = 0;
    modified->file = content ? base64_decode(content, strlen(content), &size) : NULL;
    if (!modified->file || !size) {
        free(modified->file);
        modified->file = malloc(archive->fileSize);
        memcpy(modified->file, archive->file, archive->fileSize);
        size = archive->fileSize;
    }
    modified->fileSize = size;
    free(xml); free(name); free(content);
    return 0;
}
