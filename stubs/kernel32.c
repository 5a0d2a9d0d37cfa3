/* Stand-in for kernel32's GetPrivateProfileStringW, which Mono lacks. */
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <strings.h>

static void narrow(const uint16_t *wide, char *text)
{
    while ((*text++ = *wide == '\\' ? '/' : (char)*wide))
        wide++;
}

int GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *defaultValue,
                             uint16_t *value, int size, const uint16_t *filePath)
{
    char path[512], header[512] = "[", name[512], line[512], *found = NULL;
    int inSection = 0, length = 0;
    narrow(filePath, path);
    narrow(section, header + 1);
    strcat(header, "]");
    narrow(key, name);
    strcat(name, "=");
    FILE *file = fopen(path, "r");
    while (file && !found && fgets(line, sizeof line, file))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '[')
            inSection = strcasecmp(line, header) == 0;
        else if (inSection && strncasecmp(line, name, strlen(name)) == 0)
            found = line + strlen(name);
    }
    for (; length < size - 1 && (found ? found[length] : defaultValue[length]); length++)
        value[length] = found ? (uint8_t)found[length] : defaultValue[length];
    value[length] = 0;
    if (file)
        fclose(file);
    return length;
}
