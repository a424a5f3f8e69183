/* Stand-in for the maker's native libgif.dll: the three entry points that gif_encoder binds by
   ordinal, encoding through Debian's giflib. */
#include <iconv.h>
#include <stdlib.h>
#include <gif_lib.h>

typedef struct { GifFileType *file; int width, height, max_color; } gif;

void *initial() __asm__("\"#1\"");
void *initial(char *location, int width, int height, int max_color, int back_color) {
    char path[4096] = { 0 }, *o = path;
    size_t in = 0, out = sizeof path - 1;
    while (location[in] || location[in + 1]) in += 2;
    iconv_t utf8 = iconv_open("UTF-8", "UTF-16LE");
    iconv(utf8, &location, &in, &o, &out);
    iconv_close(utf8);
    gif *g = malloc(sizeof(gif));
    *g = (gif){ EGifOpenFileName(path, false, NULL), width, height, max_color > 256 ? 256 : max_color };
    EGifSetGifVersion(g->file, true);
    GifColorType back[2] = { { back_color >> 16, back_color >> 8, back_color } };
    ColorMapObject *map = GifMakeMapObject(2, back);
    EGifPutScreenDesc(g->file, width, height, 8, 0, map);
    GifFreeMapObject(map);
    EGifPutExtensionLeader(g->file, APPLICATION_EXT_FUNC_CODE);
    EGifPutExtensionBlock(g->file, 11, "NETSCAPE2.0");
    EGifPutExtensionBlock(g->file, 3, "\1\0\0");
    EGifPutExtensionTrailer(g->file);
    return g;
}

void accomplish() __asm__("\"#2\"");
void accomplish(gif *g) {
    EGifCloseFile(g->file, NULL);
    free(g);
}

void append_frame() __asm__("\"#3\"");
void append_frame(GifByteType *pixels, int delay, gif *g) {
    int size = g->width * g->height, count = g->max_color;
    GifByteType *rgb = malloc(size * 4);
    for (int i = 0; i < size * 3; i++) rgb[i] = pixels[i % size * 4 + 2 - i / size];
    GifColorType colors[256] = { 0 };
    GifQuantizeBuffer(g->width, g->height, &count, rgb, rgb + size, rgb + size * 2, rgb + size * 3, colors);
    char control[4] = { 0, delay / 10, delay / 10 >> 8 };
    EGifPutExtension(g->file, GRAPHICS_EXT_FUNC_CODE, 4, control);
    ColorMapObject *map = GifMakeMapObject(1 << GifBitSize(count), colors);
    EGifPutImageDesc(g->file, 0, 0, g->width, g->height, false, map);
    GifFreeMapObject(map);
    EGifPutLine(g->file, rgb + size * 3, size);
    free(rgb);
}
