/* Stand-in for the Windows shell's SHGetKnownFolderPath (shell32.dll), built into libshell32.so,
 * which Mono loads for "shell32.dll". It knows only the Downloads folder: Downloads under HOME,
 * returned as a UTF-16 string in memory from malloc, which Marshal.FreeCoTaskMem frees under
 * Mono. Any other folder id fails. */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define S_OK 0
#define E_FAIL ((int)0x80004005)

typedef struct
{
    uint32_t data1;
    uint16_t data2;
    uint16_t data3;
    uint8_t data4[8];
} GUID;

static const GUID folder_downloads =
    {0x374DE290, 0x123F, 0x4565, {0x91, 0x64, 0x39, 0xC4, 0x92, 0x5E, 0x46, 0x7B}};

int SHGetKnownFolderPath(const GUID *id, int flags, void *token, uint16_t **path)
{
    const char *home = getenv("HOME");
    *path = NULL;
    if (memcmp(id, &folder_downloads, sizeof(GUID)) != 0 || home == NULL)
    {
        return E_FAIL;
    }

    size_t in_left = strlen(home) + strlen("/Downloads");
    char *utf8 = malloc(in_left + 1);
    sprintf(utf8, "%s/Downloads", home);

    /* A UTF-16 string takes at most two bytes for each UTF-8 byte, and two for the end. */
    size_t out_left = in_left * 2;
    char *utf16 = calloc(in_left + 1, 2);
    char *in = utf8;
    char *out = utf16;
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    size_t converted = iconv(cd, &in, &in_left, &out, &out_left);
    iconv_close(cd);
    free(utf8);
    if (converted == (size_t)-1)
    {
        free(utf16);
        return E_FAIL;
    }

    *path = (uint16_t *)utf16;
    return S_OK;
}
