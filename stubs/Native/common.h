/* Native stand-ins: helpers shared by the stand-in libraries (Base64, SHA-256, UTF-16, plain XML scanning, logging). */
#ifndef DCONVERT_NATIVE_COMMON_H
#define DCONVERT_NATIVE_COMMON_H

#include <stddef.h>
#include <stdint.h>

/* Managed strings marshalled as CharSet.Unicode / LPWStr arrive as UTF-16, whatever wchar_t is here. */
typedef uint16_t utf16;

/* The callback that Log4netWrapperInit_InitializeLogging hands out: level 0 debug ... 3 error. */
typedef void (*log_callback)(int level, const char *message);
extern log_callback native_log;
void log_error(const char *format, ...);

char *base64_encode(const uint8_t *data, size_t size);
/* Decodes Base64, skipping white space; NULL on a character outside the alphabet. */
uint8_t *base64_decode(const char *text, size_t length, size_t *size);

void sha256(const uint8_t *data, size_t size, uint8_t digest[32]);

char *utf16_to_utf8(const utf16 *text);
utf16 *utf8_to_utf16(const char *text);

/* Copy of text with &, <, >, " written as entities. */
char *xml_escape(const char *text);
/* The unescaped text of the first <tag>...</tag> in xml, or NULL. */
char *xml_text(const char *xml, size_t size, const char *tag);

/* printf into a new buffer. */
char *format(const char *format, ...);
const void *find(const void *data, size_t size, const char *text);

#endif
