/*
 * Stand-in for the Windows profile (ini file) calls of kernel32, which Mono lacks.
 * MiriLia's IniFile P/Invokes GetPrivateProfileString and WritePrivateProfileString from
 * "kernel32"; MiriLia.dll.config maps that name to this library on other systems.
 * It reads and writes the ini file for real, as the Win32 calls do: names are compared without
 * case, values are trimmed, a NULL section lists the sections, a NULL key lists the keys of a
 * section, and on writing a NULL key deletes the section and a NULL value deletes the key.
 * Built with gcc by 002_MiriLia/MiriLia.csproj.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* IniFile passes a plain int 0 where the API takes a NULL name. */
static int is_null(const char *p) { return p == NULL || ((uintptr_t)p & 0xffffffffu) == 0; }

typedef struct { char **v; int n; } Lines;

static void read_lines(const char *file, Lines *l) {
    l->v = NULL; l->n = 0;
    FILE *f = fopen(file, "rb");
    if (!f) return;
    char buf[65536];
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        l->v = realloc(l->v, (l->n + 1) * sizeof(char *));
        l->v[l->n++] = strdup(buf);
    }
    fclose(f);
}

static void free_lines(Lines *l) {
    for (int i = 0; i < l->n; i++) free(l->v[i]);
    free(l->v);
}

/* Copies s without surrounding blanks into out (size n). */
static void trim(const char *s, size_t len, char *out, size_t n) {
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    if (len >= n) len = n - 1;
    memcpy(out, s, len);
    out[len] = 0;
}

/* Section header "[name]": returns 1 and the name. */
static int section_of(const char *line, char *name, size_t n) {
    while (isspace((unsigned char)*line)) line++;
    if (*line != '[') return 0;
    const char *end = strchr(line, ']');
    if (!end) return 0;
    trim(line + 1, end - line - 1, name, n);
    return 1;
}

/* Key line "key=value": returns 1, the key and the value (quotes around it removed). */
static int key_of(const char *line, char *key, size_t kn, char *val, size_t vn) {
    const char *eq = strchr(line, '=');
    const char *p = line;
    while (isspace((unsigned char)*p)) p++;
    if (*p == ';' || *p == '[' || *p == 0) return 0;
    if (!eq) { trim(line, strlen(line), key, kn); if (val) *val = 0; return 1; }
    trim(line, eq - line, key, kn);
    if (val) {
        trim(eq + 1, strlen(eq + 1), val, vn);
        size_t l = strlen(val);
        if (l >= 2 && (val[0] == '"' || val[0] == '\'') && val[l - 1] == val[0]) {
            memmove(val, val + 1, l - 2);
            val[l - 2] = 0;
        }
    }
    return 1;
}

/* Appends a name to a double-zero-terminated list; returns the new length or -1 when full. */
static int list_add(char *out, int size, int pos, const char *name) {
    int l = (int)strlen(name);
    if (pos + l + 2 > size) {
        int room = size - 2 - pos;
        if (room > 0) { memcpy(out + pos, name, room); pos += room; }
        out[pos] = 0; if (pos + 1 < size) out[pos + 1] = 0;
        return -1;
    }
    memcpy(out + pos, name, l + 1);
    pos += l + 1;
    out[pos] = 0;
    return pos;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *out, int size, const char *file) {
    if (out == NULL || size <= 0) return 0;
    out[0] = 0;
    if (size > 1) out[1] = 0;
    Lines l; read_lines(file, &l);
    char name[4096], k[4096], *v = malloc(65536);
    int pos = 0, in = 0, found = 0;
    for (int i = 0; i < l.n && pos >= 0 && !found; i++) {
        if (section_of(l.v[i], name, sizeof name)) {
            if (is_null(section)) pos = list_add(out, size, pos, name);
            else in = strcasecmp(name, section) == 0;
        } else if (!is_null(section) && in && key_of(l.v[i], k, sizeof k, v, 65536)) {
            if (is_null(key)) pos = list_add(out, size, pos, k);
            else if (strcasecmp(k, key) == 0) {
                strncpy(out, v, size - 1); out[size - 1] = 0;
                found = 1;
            }
        }
    }
    free(v); free_lines(&l);
    if (pos < 0) return size - 2;
    if (is_null(section) || is_null(key)) return pos;
    if (!found) { strncpy(out, def ? def : "", size - 1); out[size - 1] = 0; }
    return (int)strlen(out);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file) {
    if (is_null(section)) return 0;
    Lines l; read_lines(file, &l);
    FILE *f = fopen(file, "wb");
    if (!f) { free_lines(&l); return 0; }
    char name[4096], k[4096];
    int in = 0, done = is_null(key) || val == NULL, seen = 0;
    for (int i = 0; i < l.n; i++) {
        if (section_of(l.v[i], name, sizeof name)) {
            if (in && !done) { fprintf(f, "%s=%s\r\n", key, val); done = 1; }
            in = strcasecmp(name, section) == 0;
            if (in) seen = 1;
            if (in && is_null(key)) continue;
        } else if (in && is_null(key)) continue;
        else if (in && key_of(l.v[i], k, sizeof k, NULL, 0) && strcasecmp(k, key) == 0) {
            if (val != NULL && !done) fprintf(f, "%s=%s\r\n", key, val);
            done = 1;
            continue;
        }
        fprintf(f, "%s\r\n", l.v[i]);
    }
    if (!done) {
        if (!seen) fprintf(f, "[%s]\r\n", section);
        fprintf(f, "%s=%s\r\n", key, val);
    }
    fclose(f);
    free_lines(&l);
    return 1;
}
