/*
 * Holds a 16-bit RGB565 bitmap in memory, stores pixels by coordinate while clipping those outside
 * it, and saves it as a BMP file with bit-field colour masks. The constructor sizes the pixel
 * buffer and fills it with white. drawFilledEllipse fills shapes through writePixel, and
 * writeToFile builds the header and writes it followed by the buffer. Drawing and pixel writes
 * also add fixed operation tallies to Globals.All.
 */
namespace BMP_Benchmark;

using System;
using System.IO;

class BMPfile
{
    int sizeX_pixels;
    int sizeY;
    /// <summary>
    /// Row stride in bytes: two bytes per pixel, rounded up to a multiple of four as BMP rows
    /// require.
    /// </summary>
    int bytesInRow;
    string fileName;
    byte[] mapArray;

    public BMPfile(int sizeX, int sizeY, string fileName)
    {
        this.sizeX_pixels = sizeX;
        this.sizeY = sizeY;
        this.fileName = fileName;
        // + binds tighter than &, so this is (sizeX*2+3) & ~3; 5000 pixels give 10000 bytes, while
        // 3 pixels give 6 bytes rounded up to 8.
        this.bytesInRow = sizeX * 2 + 3 & ~3;
        mapArray = new byte[bytesInRow * sizeY];
        for (int i = 0; i < bytesInRow * sizeY; i++)
        {
            // 0xff in both bytes makes every pixel 0xFFFF, white in RGB565; padding bytes are
            // filled too.
            mapArray[i] = 0xff;
        }
    }

    public void drawFilledEllipse(Coordinate center, int radiusX, int radiusY, UInt16 color)
    {
        for (int Y = -radiusY; Y <= radiusY; Y++)
        {
            for (int X = -radiusX; X <= radiusX; X++)
            {
                // A point is inside when (X/rx)^2 + (Y/ry)^2 <= 1; with a zero radius the centre
                // term becomes 0/0, which is NaN, so nothing is drawn.
                if ((double)(X * X) / (double)(radiusX * radiusX) + (double)(Y * Y) / (double)(radiusY * radiusY) <= 1)
                {
                    writePixel(center.X + X, center.Y + Y, color);
                    Globals.AddToCount(
                        Addition: 3,
                        Multiplication: 3,
                        Division: 2,
                        Cast: 2,
                        Logical: 1

                        //this is mainly the (x/r_x)^2 + (y/r_y)^2 <= 1 in the last if statement
                        );
                }
                // Tallies are fixed per-step estimates, not measurements: this one is paid by
                // every point of the bounding box, the one above only by points inside the
                // ellipse.
                Globals.AddToCount(
                        Addition: 1,
                        Logical: 1
                        );
            }
            Globals.AddToCount(
                        Addition: 1,
                        Subtraction: 1,
                        Logical: 1

                        );
        }
        Globals.AddToCount(
                        Subtraction: 1);
    }

    public void writePixel(int x, int y, UInt16 color)
    {
        // Out-of-range coordinates are dropped silently, which clips shapes at the edges and skips
        // the tally below.
        if (x >= sizeX_pixels || x < 0 || y >= sizeY || y < 0)
            return;
        // Example: x 3, y 2 with a stride of 8 gives byte 22. With a positive height in the
        // header, BMP stores rows bottom-up, so y 0 is the bottom row of the image.
        int pos = x * 2 + y * bytesInRow;
        // Low byte first, as BMP stores 16-bit pixels little-endian.
        mapArray[pos] = (byte)(color & 0xFF);
        mapArray[pos + 1] = (byte)((color >> 8) & 0xFF);
        Globals.AddToCount(
               Addition: 1,
               Multiplication: 2,
               bitShift: 8,
               byteAnd: 2,
               Cast: 2,
               Logical: 3 + 4 // we dont count the && and || and the weird ones only if ... = ... :)
               );

    }

    public void setResoliution(byte[] header, int width, int height)
    {
        // Width goes to offsets 18 to 21 and height to 22 to 25 of the info header, each as four
        // little-endian bytes.
        header[18] = (byte)(width & 0xFF);
        header[19] = (byte)((width >> 8) & 0xFF);
        header[20] = (byte)((width >> 16) & 0xFF);
        header[21] = (byte)((width >> 24) & 0xFF);

        header[22] = (byte)(height & 0xFF);
        header[23] = (byte)((height >> 8) & 0xFF);
        header[24] = (byte)((height >> 16) & 0xFF);
        header[25] = (byte)((height >> 24) & 0xFF);
    }

    public void writeToFile()
    {
        // FileMode.Create replaces any existing file of that name.
        using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        {
            byte[] header = new byte[66];

            // ASCII 'B' and 'M', the BMP signature.
            header[0] = 0x42;
            header[1] = 0x4D;

            // 66 is the 14-byte file header, the 40-byte info header and the three 4-byte colour
            // masks; pixel data follows directly.
            int fileSize = 66 + mapArray.Length;
            byte[] size = BitConverter.GetBytes(fileSize);
            Array.Copy(size, 0, header, 2, 4);

            // Offset 10 holds where pixel data starts, and offset 14 holds the info header's own
            // size, 40.
            header[10] = 66;
            header[14] = 40;

            setResoliution(header, sizeX_pixels, sizeY);

            // Offset 26 is the plane count, which must be 1; offset 28 is 16 bits per pixel; 3 at
            // offset 30 reads each pixel through the RGB565 red, green and blue masks at 54, 58, 62.
            header[26] = 1;
            header[28] = 16;
            header[30] = 3;
            header[55] = 0xF8;
            header[58] = 0xE0;
            header[59] = 0x07;
            header[62] = 0x1F;

            fs.Write(header, 0, header.Length);
            fs.Write(mapArray, 0, mapArray.Length);
        }
    }
}
