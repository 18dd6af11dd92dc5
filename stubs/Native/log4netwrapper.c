/* Native stand-in of Log4netWrapperInit: hands the native libraries a logging callback, which writes their messages to standard error. */
#include <stdio.h>

static void write_message(int level, const char *message)
{
    static const char *const levels[] = {"DEBUG", "INFO", "WARN", "ERROR"};
    fprintf(stderr, "%s native: %s\n", levels[level >= 0 && level < 4 ? level : 3], message);
}

/* The libraries call it with or without the configure flag; the callback is the same. */
void *Log4netWrapperInit_InitializeLogging(void)
{
    return (void *)write_message;
}
