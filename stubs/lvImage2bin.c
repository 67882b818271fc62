/* Stand-in for the native converter lvImage2bin_x64.dll, which can't be had here: decodes an
   image with stb_image and writes it as an LVGL v9 ARGB8888 .bin file. */
#define STB_IMAGE_IMPLEMENTATION
#include <stb/stb_image.h>
#include <stdio.h>

typedef void (*progress_cb)(int progress, void *arg);

int lv_image2bin(const char *image_path, const char *bin_path, progress_cb cb)
{
    int w, h, n, ok;
    unsigned char *px = stbi_load(image_path, &w, &h, &n, 4);
    FILE *f = NULL;
    if (!px || w > 65535 || h > 65535 || !(f = fopen(bin_path, "wb"))) {
        stbi_image_free(px);
        return 0;
    }
    unsigned char head[12] = {0x19, 0x10, 0, 0, w, w >> 8, h, h >> 8, w * 4, w * 4 >> 8};
    ok = fwrite(head, 1, 12, f) == 12;
    for (int y = 0; y < h && ok; y++) {
        unsigned char *p = px + (size_t)y * w * 4;
        for (int x = 0; x < w * 4; x += 4) {
            unsigned char r = p[x];
            p[x] = p[x + 2];
            p[x + 2] = r;
        }
        ok = fwrite(p, 4, w, f) == (size_t)w;
        if (cb)
            cb((y + 1) * 100 / h, NULL);
    }
    ok = fclose(f) == 0 && ok;
    stbi_image_free(px);
    return ok;
}

int lv_images2bin(const char **image_paths, const char **bin_paths, int count, progress_cb cb)
{
    int ok = 1;
    for (int i = 0; i < count; i++) {
        ok &= lv_image2bin(image_paths[i], bin_paths[i], NULL);
        if (cb)
            cb((i + 1) * 100 / count, NULL);
    }
    return ok;
}
