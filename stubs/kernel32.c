/*
 * Stand-in for Windows' KERNEL32.DLL: only the three private-profile (INI file) functions
 * that IniFile calls, GetPrivateProfileString, GetPrivateProfileInt and
 * WritePrivateProfileString. The project's build compiles it to libkernel32.so, and the
 * dllmap in src/DGStream/App.config points Mono's KERNEL32.DLL at it.
 * Sections and keys match without regard to case and values are trimmed, as on Windows.
 * Strings arrive as UTF-8 and paths in Windows form, with backslashes as folder separators.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where a key stands in a file: its line, its value, and where a new key of its section goes. */
typedef struct {
    long line_start, line_end;
    long value_start, value_end;
    long section_end;
} place_t;

static void unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] != '\0' && i + 1 < size; i++) {
        out[i] = path[i] == '\\' ? '/' : path[i];
    }
    out[i] = '\0';
}

/* Reads the whole file, NUL-terminated; a missing file reads as empty. */
static char *read_file(const char *path, long *len)
{
    char name[4096];
    FILE *f;
    char *buf;
    unix_path(path, name, sizeof name);
    *len = 0;
    f = fopen(name, "rb");
    if (f != NULL) {
        fseek(f, 0, SEEK_END);
        *len = ftell(f);
        fseek(f, 0, SEEK_SET);
    }
    buf = malloc(*len + 1);
    if (f != NULL) {
        *len = (long)fread(buf, 1, *len, f);
        fclose(f);
    }
    buf[*len] = '\0';
    return buf;
}

static void trim(const char *buf, long *start, long *end)
{
    while (*start < *end && (buf[*start] == ' ' || buf[*start] == '\t' || buf[*start] == '\r')) {
        (*start)++;
    }
    while (*end > *start && (buf[*end - 1] == ' ' || buf[*end - 1] == '\t' || buf[*end - 1] == '\r')) {
        (*end)--;
    }
}

static int same_name(const char *buf, long start, long end, const char *name)
{
    return (size_t)(end - start) == strlen(name) && strncasecmp(buf + start, name, end - start) == 0;
}

/* Looks for the key in the first section of that name; line_start stays -1 when it is missing,
   and section_end stays -1 when the section is missing too. */
static void find(const char *buf, long len, const char *app, const char *key, place_t *p)
{
    long pos = 0;
    int in_section = 0;
    p->line_start = -1;
    p->section_end = -1;
    while (pos < len) {
        long start = pos, end = pos, s, e;
        const char *eq;
        while (end < len && buf[end] != '\n') {
            end++;
        }
        pos = end < len ? end + 1 : end;
        s = start;
        e = end;
        trim(buf, &s, &e);
        if (s < e && buf[s] == '[') {
            long name_end = s + 1;
            if (in_section) {
                return;
            }
            while (name_end < e && buf[name_end] != ']') {
                name_end++;
            }
            s++;
            trim(buf, &s, &name_end);
            in_section = same_name(buf, s, name_end, app);
            if (in_section) {
                p->section_end = pos;
            }
            continue;
        }
        if (!in_section || s == e) {
            continue;
        }
        p->section_end = pos;
        eq = memchr(buf + s, '=', e - s);
        if (eq == NULL) {
            continue;
        }
        p->value_start = eq - buf + 1;
        p->value_end = e;
        e = eq - buf;
        trim(buf, &s, &e);
        if (same_name(buf, s, e, key)) {
            trim(buf, &p->value_start, &p->value_end);
            p->line_start = start;
            p->line_end = pos;
            return;
        }
    }
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                     char *ret, unsigned int size, const char *file)
{
    long len, n;
    place_t p;
    char *buf = read_file(file, &len);
    const char *value = def != NULL ? def : "";
    find(buf, len, app, key, &p);
    n = (long)strlen(value);
    if (p.line_start >= 0) {
        value = buf + p.value_start;
        n = p.value_end - p.value_start;
    }
    if (size == 0) {
        free(buf);
        return 0;
    }
    if (n > (long)size - 1) {
        n = (long)size - 1;
    }
    memcpy(ret, value, n);
    ret[n] = '\0';
    free(buf);
    return (unsigned int)n;
}

unsigned int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file)
{
    long len;
    place_t p;
    char *buf = read_file(file, &len);
    unsigned int result = (unsigned int)def;
    find(buf, len, app, key, &p);
    if (p.line_start >= 0) {
        buf[p.value_end] = '\0';
        result = (unsigned int)strtol(buf + p.value_start, NULL, 10);
    }
    free(buf);
    return result;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    long len, head, tail;
    place_t p;
    char name[4096];
    FILE *f;
    char *buf = read_file(file, &len);
    find(buf, len, app, key, &p);
    head = p.line_start >= 0 ? p.line_start : p.section_end >= 0 ? p.section_end : len;
    tail = p.line_start >= 0 ? p.line_end : head;
    unix_path(file, name, sizeof name);
    f = fopen(name, "wb");
    if (f == NULL) {
        free(buf);
        return 0;
    }
    fwrite(buf, 1, head, f);
    if (head > 0 && buf[head - 1] != '\n') {
        fputs("\n", f);
    }
    if (p.section_end < 0) {
        fprintf(f, "[%s]\n", app);
    }
    fprintf(f, "%s=%s\n", key, value);
    fwrite(buf + tail, 1, len - tail, f);
    fclose(f);
    free(buf);
    return 1;
}
