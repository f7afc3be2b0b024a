/*
 * A replacement for two Windows API calls, GetPrivateProfileString and
 * WritePrivateProfileString, which BrasaLor.Utility reaches through [DllImport("kernel32")].
 * Mono looks for libkernel32.so beside the calling assembly. Sections and keys match without
 * regard to case, values are trimmed, and '\' in a path is taken as '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

static void unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] != '\0' && i + 1 < size; i++)
        out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = '\0';
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Gives the section name when the line is "[name]", else NULL; the line is changed. */
static char *section_of(char *line)
{
    char *s = trim(line), *close;
    if (*s != '[' || (close = strchr(s, ']')) == NULL)
        return NULL;
    *close = '\0';
    return trim(s + 1);
}

/* Gives the value when the line is "key=value" with the given key, else NULL; the line is changed. */
static char *value_of(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (eq == NULL)
        return NULL;
    *eq = '\0';
    return strcasecmp(trim(line), key) == 0 ? trim(eq + 1) : NULL;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *ret, int size, const char *file)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN];
    const char *found = def != NULL ? def : "";
    char value[LINE_MAX_LEN];
    int in_section = 0;
    FILE *f;
    size_t n;

    if (ret == NULL || size <= 0)
        return 0;
    unix_path(file, path, sizeof path);
    f = fopen(path, "r");
    if (f != NULL && section != NULL && key != NULL) {
        while (fgets(line, sizeof line, f) != NULL) {
            char *name, *v;
            if ((name = section_of(strcpy(value, line))) != NULL)
                in_section = strcasecmp(name, section) == 0;
            else if (in_section && (v = value_of(line, key)) != NULL) {
                strncpy(value, v, sizeof value - 1);
                value[sizeof value - 1] = '\0';
                found = value;
                break;
            }
        }
    }
    if (f != NULL)
        fclose(f);
    n = strlen(found);
    if (n > (size_t)size - 1)
        n = (size_t)size - 1;
    memcpy(ret, found, n);
    ret[n] = '\0';
    return (long)n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val,
                              const char *file)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], copy[LINE_MAX_LEN];
    char *text = NULL;
    size_t len = 0, cap = 0;
    int in_section = 0, section_seen = 0, written = 0;
    FILE *f;

    if (section == NULL || key == NULL || val == NULL)
        return 0;
    unix_path(file, path, sizeof path);

    /* Reads the whole file, replacing the key's line or adding it at the end of its section. */
    f = fopen(path, "r");
    for (;;) {
        char add[LINE_MAX_LEN * 2] = "";
        int at_end = f == NULL || fgets(line, sizeof line, f) == NULL;
        const char *keep = line;
        size_t need;

        if (at_end)
            line[0] = '\0';
        else if (line[strlen(line) - 1] != '\n')
            strcat(line, "\n");

        if (!written && at_end) {
            if (!section_seen)
                snprintf(add, sizeof add, "[%s]\n", section);
            snprintf(add + strlen(add), sizeof add - strlen(add), "%s=%s\n", key, val);
            written = 1;
        } else if (!written) {
            char *name = section_of(strcpy(copy, line));
            if (name != NULL) {
                if (in_section) {
                    snprintf(add, sizeof add, "%s=%s\n", key, val);
                    written = 1;
                }
                in_section = strcasecmp(name, section) == 0;
                section_seen |= in_section;
            } else if (in_section && value_of(strcpy(copy, line), key) != NULL) {
                snprintf(add, sizeof add, "%s=%s\n", key, val);
                keep = "";
                written = 1;
            }
        }

        need = len + strlen(add) + strlen(keep) + 1;
        if (need > cap) {
            cap = need * 2;
            text = realloc(text, cap);
            if (text == NULL)
                return 0;
        }
        strcpy(text + len, add);
        len += strlen(add);
        strcpy(text + len, keep);
        len += strlen(keep);
        if (at_end)
            break;
    }
    if (f != NULL)
        fclose(f);

    f = fopen(path, "w");
    if (f == NULL) {
        free(text);
        return 0;
    }
    fwrite(text, 1, len, f);
    fclose(f);
    free(text);
    return 1;
}
