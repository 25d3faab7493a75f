/*
 * Each test draws onto a 5 by 3 BMPfile backed by a temporary file, writes it out, reads the bytes
 * back and checks them. Draw owns that file's lifetime, and AssertPixels compares every pixel byte
 * of every row against a predicate. The first test checks the header fields and that off-picture
 * writes leave no trace. The second checks an ellipse's pixels and the operation counts it leaves
 * in Globals.All. The third checks that an undeclared operation kind throws.
 */
using BMP_Benchmark;
using Xunit;

namespace BMP_Benchmark.Tests;

public class BMPfileTests
{
    // A 5 x 3 picture: rows of 10 pixel bytes pad to 12, so 36 bytes follow the 66-byte header.
    const int Width = 5, Height = 3, Row = 12;

    static byte[] Draw(Action<BMPfile> draw)
    {
        string path = Path.GetTempFileName();
        var file = new BMPfile(Width, Height, path);
        draw(file);
        file.writeToFile();
        byte[] bytes = File.ReadAllBytes(path);
        File.Delete(path);
        return bytes;
    }

    static void AssertPixels(byte[] bmp, Func<int, int, bool> isSet, UInt16 color)
    {
        for (int y = 0; y < Height; y++)
            for (int i = 0; i < Row; i++)
            {
                int x = i / 2;
                // x = i / 2 maps bytes 10 and 11 to x = 5, so padding is expected to stay 0xFF
                // like unset pixels; a set pixel of 0x1234 gives 0x34 at its even byte, then 0x12.
                byte expected = x < Width && isSet(x, y) ? (byte)(i % 2 == 0 ? color & 0xFF : color >> 8) : (byte)0xFF;
                // Row y starts at 66 + y * 12, so row 0 comes first in the file.
                Assert.True(expected == bmp[66 + y * Row + i], $"byte {i} of row {y}");
            }
    }

    [Fact]
    public void WriteToFileWritesHeaderAndPixelsBottomUp()
    {
        byte[] bmp = Draw(file =>
        {
            file.writePixel(3, 2, 0x1234);
            // Writes just past each edge; AssertPixels below expects only (3, 2) to be set.
            file.writePixel(Width, 0, 0);
            file.writePixel(-1, 0, 0);
            file.writePixel(0, Height, 0);
            file.writePixel(0, -1, 0);
        });

        Assert.Equal(66 + Row * Height, bmp.Length);
        Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bmp, 0, 2));
        Assert.Equal(66 + Row * Height, BitConverter.ToInt32(bmp, 2));
        Assert.Equal(66, BitConverter.ToInt32(bmp, 10));
        Assert.Equal(40, BitConverter.ToInt32(bmp, 14));
        Assert.Equal(Width, BitConverter.ToInt32(bmp, 18));
        Assert.Equal(Height, BitConverter.ToInt32(bmp, 22));
        Assert.Equal(1, BitConverter.ToInt16(bmp, 26));
        Assert.Equal(16, BitConverter.ToInt16(bmp, 28));
        // Pixel (3, 2) sits at 66 + 2 * 12 + 3 * 2 = 96 and is stored low byte first.
        Assert.Equal(new byte[] { 0x34, 0x12 }, bmp[(66 + 2 * Row + 6)..(66 + 2 * Row + 8)]);
        AssertPixels(bmp, (x, y) => x == 3 && y == 2, 0x1234);
    }

    [Fact]
    public void FilledEllipseSetsInsidePixelsAndCountsItsOperations()
    {
        // Counts accumulate in Globals.All, so a fresh instance makes the expected totals start at
        // zero.
        Globals.All = new Operations("All");
        // Radii 2 and 1 around (0, 1): 15 points tried in 3 rows, 7 inside the ellipse, of which
        // the 2 at x = -2 and -1 fall off the picture, so 5 are written.
        byte[] bmp = Draw(file => file.drawFilledEllipse(new Coordinate(0, 1), 2, 1, 0xA5C3));

        // Row 1 gets x = 0 to 2, and rows 0 and 2 get only x = 0, giving the 5 written pixels.
        AssertPixels(bmp, (x, y) => y == 1 ? x <= 2 : x == 0, 0xA5C3);
        var expected = new Dictionary<SubOperation, int>
        {
            [SubOperation.Addition] = 7 * 3 + 15 + 3 + 5,
            [SubOperation.Subtraction] = 3 + 1,
            [SubOperation.Multiplication] = 7 * 3 + 5 * 2,
            [SubOperation.Division] = 7 * 2,
            [SubOperation.bitShift] = 5 * 8,
            [SubOperation.byteOr] = 0,
            [SubOperation.byteAnd] = 5 * 2,
            [SubOperation.byteNot] = 0,
            [SubOperation.Cast] = 7 * 2 + 5 * 2,
            [SubOperation.Logical] = 7 + 15 + 3 + 5 * 7,
            [SubOperation.Pow] = 0,
            [SubOperation.SinCos] = 0,
        };
        // The dictionaries are compared key by key, so the zero counts must match too.
        Assert.Equal(expected, Globals.All.subOperations);
    }

    [Fact]
    public void AddingToAnUndeclaredKindThrows()
    {
        // 99 is not a declared SubOperation, so its key was never added.
        Assert.Throws<KeyNotFoundException>(() => new Operations("x").addtoSubOperationByName((SubOperation)99, 1));
    }
}
