/*
 * Tests that LvImage2bin turns a tiny temporary image into the expected binary through the
 * single-image, batch and static Lv_Image2bin calls. Also tests that a missing library makes both
 * instance calls return -1. Each test writes its own temp image. The last test changes static
 * library state shared by all tests and restores it in finally.
 */
using System;
using System.IO;
using WPFTest.Common.Lib;
using Xunit;

public class LvImage2binTests
{
    // The 2x1 image below as LVGL v9 ARGB8888: header, then a red and a blue pixel as B, G, R, A.
    static readonly byte[] Bin = [0x19, 0x10, 0, 0, 2, 0, 1, 0, 8, 0, 0, 0, 0, 0, 255, 255, 255, 0, 0, 255];

    static string Image()
    {
        // GetTempFileName creates a unique empty file, which is then overwritten, so tests don't
        // share inputs.
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, [.. "P6 2 1 255\n"u8.ToArray(), 255, 0, 0, 0, 0, 255]);
        return path;
    }

    [Fact]
    public void Image2BinConvertsOneImage()
    {
        string image = Image();
        int last = 0;
        Assert.Equal(1, new LvImage2bin().Image2Bin(image, image + ".bin", (progress, arg) => last = progress));
        Assert.Equal(Bin, File.ReadAllBytes(image + ".bin"));
        // The callback keeps only the latest value, so this checks that reporting ends at 100.
        Assert.Equal(100, last);
    }

    [Fact]
    public void Images2BinConvertsABatch()
    {
        string[] images = [Image(), Image()];
        string[] bins = [images[0] + ".bin", images[1] + ".bin"];
        Assert.Equal(1, new LvImage2bin().Images2Bin(images, bins, 2, null));
        Assert.Equal(Bin, File.ReadAllBytes(bins[0]));
        Assert.Equal(Bin, File.ReadAllBytes(bins[1]));
    }

    [Fact]
    public void Lv_Image2binConvertsThroughDllImport()
    {
        string image = Image();
        Assert.True(LvImage2bin.Lv_Image2bin(image, image + ".bin", null));
        Assert.Equal(Bin, File.ReadAllBytes(image + ".bin"));
    }

    [Fact]
    public void MissingLibraryReturnsMinusOne()
    {
        string path = LvImage2bin.dllFullPath;
        IntPtr handle = LvImage2bin.pLvImage2BinHandle;
        LvImage2bin.dllFullPath = path + ".missing";
        // The path and the handle are both swapped so the calls below can only see the missing
        // library.
        LvImage2bin.pLvImage2BinHandle = IntPtr.Zero;
        try
        {
            var converter = new LvImage2bin();
            Assert.Equal(-1, converter.Image2Bin("a", "b", null));
            Assert.Equal(-1, converter.Images2Bin([], [], 0, null));
        }
        finally
        {
            LvImage2bin.dllFullPath = path;
            LvImage2bin.pLvImage2BinHandle = handle;
        }
    }
}
