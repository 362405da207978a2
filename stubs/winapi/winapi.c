/*
 * Stand-in for the Windows API functions obnoTo calls: kernel32 GetPrivateProfileString and
 * WritePrivateProfileString (its settings file obnoto.ini) and user32 SetForegroundWindow.
 * Mono sends the DllImports here through the <dllmap> entries in obnoTo.exe.config.
 *
 * The INI functions behave as Windows' ANSI versions do for obnoTo's calls: section and key
 * names are compared without regard to case, values are trimmed and lose one pair of enclosing
 * quotes, a missing file, section or key gives the default (trailing blanks removed), at most
 * size-1 bytes are copied and the count copied is returned. Writing replaces the key's line,
 * adds the key at the end of its section or adds the section at the end of the file, and
 * creates the file; a NULL value deletes the key, a NULL key the whole section. A backslash in
 * the file name is a directory separator, as on Windows.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char *text; size_t len; } line_t;

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* Reads the file into lines (without their line ends); *crlf tells whether it used CRLF. */
static line_t *read_lines(const char *path, size_t *count, char **buffer, int *crlf)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    *count = 0;
    *buffer = NULL;
    *crlf = 1;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *data = malloc(size + 1);
    size = (long)fread(data, 1, size, f);
    fclose(f);
    data[size] = 0;
    *buffer = data;
    *crlf = size == 0 || strstr(data, "\r\n") != NULL;

    size_t n = 1;
    for (long i = 0; i < size; i++)
        if (data[i] == '\n')
            n++;
    line_t *lines = calloc(n, sizeof(line_t));
    char *start = data;
    size_t k = 0;
    for (long i = 0; i <= size; i++) {
        if (i == size || data[i] == '\n') {
            size_t len = &data[i] - start;
            if (len > 0 && start[len - 1] == '\r')
                len--;
            if (i < size || len > 0) {
                lines[k].text = start;
                lines[k].len = len;
                k++;
            }
            start = &data[i] + 1;
        }
    }
    *count = k;
    return lines;
}

static void trim(const char **s, size_t *len)
{
    while (*len > 0 && isspace((unsigned char)**s)) { (*s)++; (*len)--; }
    while (*len > 0 && isspace((unsigned char)(*s)[*len - 1])) (*len)--;
}

static int same_name(const char *s, size_t len, const char *name)
{
    size_t nlen = strlen(name);
    trim(&name, &nlen);
    trim(&s, &len);
    return len == nlen && strncasecmp(s, name, len) == 0;
}

/* The section name of a "[name]" line, or NULL for any other line. */
static const char *section_of(const line_t *l, size_t *len)
{
    const char *s = l->text;
    size_t n = l->len;
    trim(&s, &n);
    if (n == 0 || s[0] != '[')
        return NULL;
    const char *end = memchr(s, ']', n);
    *len = end ? (size_t)(end - s - 1) : n - 1;
    return s + 1;
}

/* The key of a "key=value" line; *value and *vlen get the value. NULL for other lines. */
static const char *key_of(const line_t *l, size_t *klen, const char **value, size_t *vlen)
{
    const char *s = l->text;
    size_t n = l->len;
    trim(&s, &n);
    if (n == 0 || s[0] == ';' || s[0] == '[')
        return NULL;
    const char *eq = memchr(s, '=', n);
    if (!eq)
        return NULL;
    *klen = eq - s;
    *value = eq + 1;
    *vlen = n - *klen - 1;
    return s;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    if (!buf || size <= 0)
        return 0;
    size_t count;
    char *data;
    int crlf;
    line_t *lines = section && key && file ? read_lines(file, &count, &data, &crlf) : NULL;
    const char *value = NULL;
    size_t vlen = 0;
    int in_section = 0;

    for (size_t i = 0; lines && i < count && !value; i++) {
        size_t slen, klen, len;
        const char *s = section_of(&lines[i], &slen), *v;
        if (s) {
            in_section = same_name(s, slen, section);
            continue;
        }
        const char *k = key_of(&lines[i], &klen, &v, &len);
        if (in_section && k && same_name(k, klen, key)) {
            trim(&v, &len);
            if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0]) {
                v++;
                len -= 2;
            }
            value = v;
            vlen = len;
        }
    }
    if (!value) {
        value = def ? def : "";
        vlen = strlen(value);
        while (vlen > 0 && value[vlen - 1] == ' ')
            vlen--;
    }
    if (vlen > (size_t)size - 1)
        vlen = size - 1;
    memcpy(buf, value, vlen);
    buf[vlen] = 0;
    free(lines);
    free(data);
    return (int)vlen;
}

/* obnoTo declares the result as a C# long, so it is returned as 64 bits on every platform. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value,
                                  const char *file)
{
    if (!section || !file)
        return 0;
    size_t count;
    char *data;
    int crlf;
    line_t *lines = read_lines(file, &count, &data, &crlf);
    const char *nl = crlf ? "\r\n" : "\n";
    long header = -1, last = -1, found = -1, end = -1;

    for (size_t i = 0; i < count; i++) {
        size_t slen, klen, vlen;
        const char *s = section_of(&lines[i], &slen), *v;
        if (s) {
            if (header >= 0 && end < 0)
                end = (long)i;
            if (header < 0 && same_name(s, slen, section))
                header = last = (long)i;
            continue;
        }
        if (header < 0 || end >= 0)
            continue;
        const char *k = key_of(&lines[i], &klen, &v, &vlen);
        if (found < 0 && key && k && same_name(k, klen, key))
            found = (long)i;
        if (lines[i].len > 0)
            last = (long)i;
    }
    if (header >= 0 && end < 0)
        end = (long)count;

    char *p = unix_path(file);
    FILE *f = fopen(p, "wb");
    free(p);
    if (!f) {
        free(lines);
        free(data);
        return 0;
    }
    for (size_t i = 0; i < count; i++) {
        if (!key && header >= 0 && (long)i >= header && (long)i < end)
            continue;
        if ((long)i == found) {
            if (value)
                fprintf(f, "%s=%s%s", key, value, nl);
            continue;
        }
        fwrite(lines[i].text, 1, lines[i].len, f);
        fputs(nl, f);
        if ((long)i == last && found < 0 && key && value)
            fprintf(f, "%s=%s%s", key, value, nl);
    }
    if (header < 0 && key && value)
        fprintf(f, "[%s]%s%s=%s%s", section, nl, key, value, nl);
    int ok = fclose(f) == 0;
    free(lines);
    free(data);
    return ok;
}

/* There are no Windows windows to bring to the front here: the call reports that nothing was. */
int SetForegroundWindow(void *hwnd)
{
    return 0;
}
