/* Native stand-ins: helpers shared by the stand-in libraries (Base64, SHA-256, UTF-16, plain XML scanning, logging). */
#include "common.h"

#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

log_callback native_log = NULL;

void log_error(const char *fmt, ...)
{
    if (!native_log)
        return;
    char message[512];
    va_list args;
    va_start(args, fmt);
    vsnprintf(message, sizeof message, fmt, args);
    va_end(args);
    native_log(3, message);
}

static const char alphabet[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

char *base64_encode(const uint8_t *data, size_t size)
{
    char *out = malloc((size + 2) / 3 * 4 + 1), *p = out;
    for (size_t i = 0; i < size; i += 3) {
        uint32_t n = (uint32_t)data[i] << 16 | (i + 1 < size ? data[i + 1] << 8 : 0) | (i + 2 < size ? data[i + 2] : 0);
        *p++ = alphabet[n >> 18 & 63];
        *p++ = alphabet[n >> 12 & 63];
        *p++ = i + 1 < size ? alphabet[n >> 6 & 63] : '=';
        *p++ = i + 2 < size ? alphabet[n & 63] : '=';
    }
    *p = 0;
    return out;
}

uint8_t *base64_decode(const char *text, size_t length, size_t *size)
{
    uint8_t *out = malloc(length / 4 * 3 + 3);
    uint32_t bits = 0;
    int count = 0;
    *size = 0;
    for (size_t i = 0; i < length; i++) {
        char c = text[i];
        if (c == '=' || c == ' ' || c == '\t' || c == '\r' || c == '\n')
            continue;
        const char *at = strchr(alphabet, c);
        if (!at || !c) {
            free(out);
            return NULL;
        }
        bits = bits << 6 | (uint32_t)(at - alphabet);
        if (++count == 4) {
            out[(*size)++] = bits >> 16;
            out[(*size)++] = bits >> 8;
            out[(*size)++] = bits;
            bits = 0;
            count = 0;
        }
    }
    if (count == 3) {
        out[(*size)++] = bits >> 10;
        out[(*size)++] = bits >> 2;
    } else if (count == 2) {
        out[(*size)++] = bits >> 4;
    }
    return out;
}

/* SHA-256 as FIPS 180-4 describes it. */
static const uint32_t K[64] = {
    0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5, 0x3956c25b, 0x59f111f1, 0x923f82a4, 0xab1c5ed5,
    0xd807aa98, 0x12835b01, 0x243185be, 0x550c7dc3, 0x72be5d74, 0x80deb1fe, 0x9bdc06a7, 0xc19bf174,
    0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc, 0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da,
    0x983e5152, 0xa831c66d, 0xb00327c8, 0xbf597fc7, 0xc6e00bf3, 0xd5a79147, 0x06ca6351, 0x14292967,
    0x27b70a85, 0x2e1b2138, 0x4d2c6dfc, 0x53380d13, 0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
    0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3, 0xd192e819, 0xd6990624, 0xf40e3585, 0x106aa070,
    0x19a4c116, 0x1e376c08, 0x2748774c, 0x34b0bcb5, 0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f, 0x682e6ff3,
    0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208, 0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2};

#define ROTR(x, n) ((x) >> (n) | (x) << (32 - (n)))

static void sha256_block(uint32_t h[8], const uint8_t *block)
{
    uint32_t w[64];
    for (int i = 0; i < 16; i++)
        w[i] = (uint32_t)block[4 * i] << 24 | block[4 * i + 1] << 16 | block[4 * i + 2] << 8 | block[4 * i + 3];
    for (int i = 16; i < 64; i++) {
        uint32_t s0 = ROTR(w[i - 15], 7) ^ ROTR(w[i - 15], 18) ^ w[i - 15] >> 3;
        uint32_t s1 = ROTR(w[i - 2], 17) ^ ROTR(w[i - 2], 19) ^ w[i - 2] >> 10;
        w[i] = w[i - 16] + s0 + w[i - 7] + s1;
    }
    uint32_t a = h[0], b = h[1], c = h[2], d = h[3], e = h[4], f = h[5], g = h[6], k = h[7];
    for (int i = 0; i < 64; i++) {
        uint32_t t1 = k + (ROTR(e, 6) ^ ROTR(e, 11) ^ ROTR(e, 25)) + ((e & f) ^ (~e & g)) + K[i] + w[i];
        uint32_t t2 = (ROTR(a, 2) ^ ROTR(a, 13) ^ ROTR(a, 22)) + ((a & b) ^ (a & c) ^ (b & c));
        k = g; g = f; f = e; e = d + t1; d = c; c = b; b = a; a = t1 + t2;
    }
    h[0] += a; h[1] += b; h[2] += c; h[3] += d; h[4] += e; h[5] += f; h[6] += g; h[7] += k;
}

void sha256(const uint8_t *data, size_t size, uint8_t digest[32])
{
    uint32_t h[8] = {0x6a09e667, 0xbb67ae85, 0x3c6ef372, 0xa54ff53a, 0x510e527f, 0x9b05688c, 0x1f83d9ab, 0x5be0cd19};
    uint8_t last[128] = {0};
    size_t full = size / 64 * 64, rest = size - full;
    for (size_t i = 0; i < full; i += 64)
        sha256_block(h, data + i);
    memcpy(last, data + full, rest);
    last[rest] = 0x80;
    size_t blocks = rest < 56 ? 1 : 2;
    uint64_t bits = (uint64_t)size * 8;
    for (int i = 0; i < 8; i++)
        last[blocks * 64 - 1 - i] = bits >> (8 * i);
    for (size_t i = 0; i < blocks; i++)
        sha256_block(h, last + 64 * i);
    for (int i = 0; i < 32; i++)
        digest[i] = h[i / 4] >> (24 - 8 * (i % 4));
}

char *utf16_to_utf8(const utf16 *text)
{
    if (!text)
        return NULL;
    size_t n = 0;
    while (text[n])
        n++;
    char *out = malloc(3 * n + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) {
            *p++ = c;
        } else if (c < 0x800) {
            *p++ = 0xC0 | c >> 6;
            *p++ = 0x80 | (c & 63);
        } else if (c < 0x10000) {
            *p++ = 0xE0 | c >> 12;
            *p++ = 0x80 | (c >> 6 & 63);
            *p++ = 0x80 | (c & 63);
        } else {
            *p++ = 0xF0 | c >> 18;
            *p++ = 0x80 | (c >> 12 & 63);
            *p++ = 0x80 | (c >> 6 & 63);
            *p++ = 0x80 | (c & 63);
        }
    }
    *p = 0;
    return out;
}

utf16 *utf8_to_utf16(const char *text)
{
    size_t n = strlen(text);
    utf16 *out = malloc(2 * (n + 1)), *p = out;
    const uint8_t *s = (const uint8_t *)text;
    while (*s) {
        uint32_t c = *s++;
        if (c >= 0xF0) {
            c = (c & 7) << 18 | (s[0] & 63) << 12 | (s[1] & 63) << 6 | (s[2] & 63);
            s += 3;
        } else if (c >= 0xE0) {
            c = (c & 15) << 12 | (s[0] & 63) << 6 | (s[1] & 63);
            s += 2;
        } else if (c >= 0xC0) {
            c = (c & 31) << 6 | (s[0] & 63);
            s += 1;
        }
        if (c >= 0x10000) {
            *p++ = 0xD800 + ((c - 0x10000) >> 10);
            *p++ = 0xDC00 + ((c - 0x10000) & 0x3FF);
        } else {
            *p++ = c;
        }
    }
    *p = 0;
    return out;
}

char *xml_escape(const char *text)
{
    char *out = malloc(6 * strlen(text ? text : "") + 1), *p = out;
    for (; text && *text; text++) {
        switch (*text) {
        case '&': p += sprintf(p, "&amp;"); break;
        case '<': p += sprintf(p, "&lt;"); break;
        case '>': p += sprintf(p, "&gt;"); break;
        case '"': p += sprintf(p, "&quot;"); break;
        default: *p++ = *text;
        }
    }
    *p = 0;
    return out;
}

const void *find(const void *data, size_t size, const char *text)
{
    size_t n = strlen(text);
    for (size_t i = 0; n <= size && i <= size - n; i++)
        if (memcmp((const char *)data + i, text, n) == 0)
            return (const char *)data + i;
    return NULL;
}

char *xml_text(const char *xml, size_t size, const char *tag)
{
    char open[64], close[64];
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    const char *start = find(xml, size, open);
    if (!start)
        return NULL;
    start += strlen(open);
    const char *end = find(start, size - (start - xml), close);
    if (!end)
        return NULL;
    char *out = malloc(end - start + 1), *p = out;
    static const char *entities[][2] = {{"&amp;", "&"}, {"&lt;", "<"}, {"&gt;", ">"}, {"&quot;", "\""}, {"&apos;", "'"}};
    while (start < end) {
        int replaced = 0;
        for (int i = 0; i < 5 && !replaced; i++) {
            size_t n = strlen(entities[i][0]);
            if ((size_t)(end - start) >= n && memcmp(start, entities[i][0], n) == 0) {
                *p++ = entities[i][1][0];
                start += n;
                replaced = 1;
            }
        }
        if (!replaced)
            *p++ = *start++;
    }
    *p = 0;
    return out;
}

char *format(const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    int n = vsnprintf(NULL, 0, fmt, args);
    va_end(args);
    char *out = malloc(n + 1);
    va_start(args, fmt);
    vsnprintf(out, n + 1, fmt, args);
    va_end(args);
    return out;
}
