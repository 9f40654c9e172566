/* Stand-in for the two Windows kernel32 calls that IniFile makes, GetPrivateProfileStringW and
 * WritePrivateProfileStringW, for Mono on Linux: built with gcc into libkernel32.so beside the
 * assemblies that use it. It reads and writes the real INI file. A backslash in the path is a folder
 * separator, as on Windows; sections and keys match case-insensitively. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

typedef struct { char **line; int count; } ini_lines;

static char *utf8_from(const wchar16 *text)
{
    size_t length = 0;
    if (!text) return NULL;
    while (text[length]) length++;
    char *out = malloc(length * 4 + 1), *p = out;
    for (size_t i = 0; i < length; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) { *p++ = (char)c; continue; }
        if (c < 0x800) *p++ = (char)(0xC0 | c >> 6);
        else {
            if (c < 0x10000) *p++ = (char)(0xE0 | c >> 12);
            else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 0x3F)); }
            *p++ = (char)(0x80 | (c >> 6 & 0x3F));
        }
        *p++ = (char)(0x80 | (c & 0x3F));
    }
    *p = 0;
    return out;
}

/* Copies UTF-8 text into a buffer of size UTF-16 units, cut to fit; returns the units written. */
static int utf16_into(const char *text, wchar16 *buffer, int size)
{
    const unsigned char *s = (const unsigned char *)text;
    int n = 0;
    if (size <= 0) return 0;
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= 0xFF >> (more + (more ? 2 : 1));
        while (more-- && (*s & 0xC0) == 0x80) c = c << 6 | (*s++ & 0x3F);
        if (c >= 0x10000) {
            if (n + 2 > size - 1) break;
            buffer[n++] = (wchar16)(0xD800 + ((c - 0x10000) >> 10));
            buffer[n++] = (wchar16)(0xDC00 + ((c - 0x10000) & 0x3FF));
        } else {
            if (n + 1 > size - 1) break;
            buffer[n++] = (wchar16)c;
        }
    }
    buffer[n] = 0;
    return n;
}

static char *file_path(const wchar16 *path)
{
    char *out = utf8_from(path);
    for (char *p = out; *p; p++)
        if (*p == '\\') *p = '/';
    return out;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = 0;
    return s;
}

static ini_lines load(const char *path)
{
    ini_lines lines = { NULL, 0 };
    FILE *f = fopen(path, "r");
    char buffer[4096];
    if (!f) return lines;
    while (fgets(buffer, sizeof buffer, f)) {
        buffer[strcspn(buffer, "\r\n")] = 0;
        lines.line = realloc(lines.line, sizeof(char *) * (lines.count + 1));
        lines.line[lines.count++] = strdup(buffer);
    }
    fclose(f);
    return lines;
}

static void save_and_free(const char *path, ini_lines *lines)
{
    FILE *f = fopen(path, "w");
    for (int i = 0; i < lines->count; i++) {
        if (f) fprintf(f, "%s\n", lines->line[i]);
        free(lines->line[i]);
    }
    if (f) fclose(f);
    free(lines->line);
}

static void free_lines(ini_lines *lines)
{
    for (int i = 0; i < lines->count; i++) free(lines->line[i]);
    free(lines->line);
}

/* Whether the line is the header of the named section. */
static int is_section(const char *line, const char *section)
{
    char *copy = strdup(line), *s = trim(copy);
    size_t n = strlen(s);
    int match = n >= 2 && s[0] == '[' && s[n - 1] == ']';
    if (match) {
        s[n - 1] = 0;
        match = strcasecmp(trim(s + 1), section) == 0;
    }
    free(copy);
    return match;
}

static int is_header(const char *line)
{
    while (isspace((unsigned char)*line)) line++;
    return *line == '[';
}

/* Whether the line sets the key; if so and value is given, *value gets a copy of the trimmed value. */
static int is_key(const char *line, const char *key, char **value)
{
    const char *equals = strchr(line, '=');
    if (!equals) return 0;
    char *name = strndup(line, equals - line);
    int match = strcasecmp(trim(name), key) == 0;
    free(name);
    if (match && value) {
        char *copy = strdup(equals + 1);
        *value = strdup(trim(copy));
        free(copy);
    }
    return match;
}

/* Finds the section's header line and the line after its last line; the header is -1 when missing. */
static void find_section(ini_lines *lines, const char *section, int *header, int *end)
{
    *header = -1;
    *end = lines->count;
    for (int i = 0; i < lines->count; i++) {
        if (*header < 0 && is_section(lines->line[i], section)) *header = i;
        else if (*header >= 0 && is_header(lines->line[i])) { *end = i; return; }
    }
}

static void remove_lines(ini_lines *lines, int from, int to)
{
    for (int i = from; i < to; i++) free(lines->line[i]);
    memmove(lines->line + from, lines->line + to, sizeof(char *) * (lines->count - to));
    lines->count -= to - from;
}

static void insert_line(ini_lines *lines, int at, char *line)
{
    lines->line = realloc(lines->line, sizeof(char *) * (lines->count + 1));
    memmove(lines->line + at + 1, lines->line + at, sizeof(char *) * (lines->count - at));
    lines->line[at] = line;
    lines->count++;
}

static char *key_line(const char *key, const char *value)
{
    char *line = malloc(strlen(key) + strlen(value) + 2);
    sprintf(line, "%s=%s", key, value);
    return line;
}

int GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *fallback,
                             wchar16 *result, int size, const wchar16 *path)
{
    char *file = file_path(path), *name = utf8_from(section), *k = utf8_from(key), *value = NULL;
    ini_lines lines = load(file);
    int header, end;
    find_section(&lines, name, &header, &end);
    for (int i = header + 1; header >= 0 && k && i < end && !value; i++)
        is_key(lines.line[i], k, &value);
    char *text = value ? value : fallback ? utf8_from(fallback) : strdup("");
    int written = utf16_into(text, result, size);
    free(text);
    free_lines(&lines);
    free(file);
    free(name);
    free(k);
    return written;
}

/* A null key deletes the section, a null value deletes the key; the file is created when written. */
long WritePrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *value,
                                const wchar16 *path)
{
    char *file = file_path(path), *name = utf8_from(section), *k = utf8_from(key), *v = utf8_from(value);
    ini_lines lines = load(file);
    int header, end;
    find_section(&lines, name, &header, &end);
    if (!k) {
        if (header >= 0) remove_lines(&lines, header, end);
    } else if (header < 0) {
        if (v) {
            char *line = malloc(strlen(name) + 3);
            sprintf(line, "[%s]", name);
            insert_line(&lines, lines.count, line);
            insert_line(&lines, lines.count, key_line(k, v));
        }
    } else {
        int found = -1, last = header;
        for (int i = header + 1; i < end; i++) {
            if (found < 0 && is_key(lines.line[i], k, NULL)) found = i;
            if (lines.line[i][strspn(lines.line[i], " \t")]) last = i;
        }
        if (found >= 0 && !v) remove_lines(&lines, found, found + 1);
        else if (found >= 0) { free(lines.line[found]); lines.line[found] = key_line(k, v); }
        else if (v) insert_line(&lines, last + 1, key_line(k, v));
    }
    save_and_free(file, &lines);
    free(file);
    free(name);
    free(k);
    free(v);
    return 1;
}
