/*
 * Draws a recursive pattern of randomly coloured ellipses into a 5000 by 5000 bitmap for depths 1
 * to 11, writes each result to sample.bmp, and prints the total of counted operations for that
 * depth. Each depth gets a fresh bitmap and a fresh Globals.All tally, so totals do not carry over
 * between depths.
 */
namespace BMP_Benchmark;

class Program
{
    static Random rand = new Random();

    static UInt16 GetRandomColor565()
    {
        int r = rand.Next(0, 32);
        int g = rand.Next(0, 64);
        int b = rand.Next(0, 32);

        Globals.AddToCount(
                Addition: 0,
                Subtraction: 0,
                Multiplication: 0,
                Division: 0,
                bitShift: 16,
                byteOr: 2,
                byteAnd: 0,
                Cast: 0,
                Logical: 0
                );
        // Packs 5, 6 and 5 bits as red, green and blue; << binds tighter than |, so r 31, g 0, b 0
        // gives 0xF800, pure red.
        return (UInt16)(r << 11 | g << 5 | b);
    }

    static void PrinttableAllBasics(List<Operations> list, string Head = "")
    {
        Operations tmp = new("All");

        // Sums each kind over every tally in the list into tmp, then adds all kinds together into
        // the single printed total.
        foreach (SubOperation key in Enum.GetValues(typeof(SubOperation)))
        {
            int sum = 0;
            foreach (Operations val in list)
            {
                sum += val.getSubOperationByName(key);
            }
            tmp.addtoSubOperationByName(key, sum);
        }

        int sumOfAll = 0;
        foreach (SubOperation key in Enum.GetValues(typeof(SubOperation)))
        {
            sumOfAll += tmp.getSubOperationByName(key);
        }
        Console.WriteLine(sumOfAll);
    }

    static void Recursion(BMPfile BMP, int PictureSize, Coordinate Pos, int maxDepth, int curDepth)
    {
        // Levels curDepth through maxDepth are drawn, so starting at 1, depth i draws (3^i - 1)/2
        // ellipses: 1 at depth 1 and 4 at depth 2.
        if (curDepth > maxDepth)
        {
            Globals.AddToCount(
                Logical: 1
                );

            return;
        }

        // Spacing and radius halve per level: at 5000 and depth 1 the spacing is 1375 and the
        // radius 500, giving an ellipse 350 wide and 500 tall.
        int newPictureSize = (int)(((PictureSize * 0.55)) / Math.Pow(2, curDepth));
        double radius = (PictureSize * 0.2) / Math.Pow(2, curDepth);

        // The parent is drawn before its children, so they paint over it where they overlap.
        BMP.drawFilledEllipse(Pos, (int)(radius * 0.7), (int)radius, GetRandomColor565());

        double deg30 = Math.PI / 6;

        double y = Math.Sin(deg30) * newPictureSize;
        double x = Math.Cos(deg30) * newPictureSize;

        // From (2500, 3000) at depth 1, the children land at (3690, 3687), (1309, 3687) and (2500,
        // 1625); any parts past the edges are clipped by writePixel.
        Recursion(BMP, PictureSize, new((int)(Pos.X + x), (int)(Pos.Y + y)), maxDepth, curDepth + 1);
        Recursion(BMP, PictureSize, new((int)(Pos.X - x), (int)(Pos.Y + y)), maxDepth, curDepth + 1);
        Recursion(BMP, PictureSize, new(Pos.X, Pos.Y - newPictureSize), maxDepth, curDepth + 1);

        Globals.AddToCount(
            Addition: 6,
            Subtraction: 2,
            Multiplication: 7,
            Division: 4,
            Cast: 8,
            Pow: 2,
            SinCos: 2
            );
    }

    static void Main(string[] args)
    {

        Console.WriteLine("Program started");
        for (int i = 1; i <= 11; i++)
        {
            int PictureSize = 5000;
            // Each bitmap buffer holds 10000 bytes per row times 5000 rows, 50 million bytes.
            BMPfile file = new BMPfile(PictureSize, PictureSize, "sample.bmp");

            // Replacing All resets every count to zero, so the printed total covers only this
            // depth.
            Globals.All = new Operations("All");

            Recursion(file, PictureSize, new(PictureSize / 2, (int)(PictureSize * 0.6)), i, 1);

            file.writeToFile();

            Console.WriteLine("curr recursion: " + i.ToString());

            PrinttableAllBasics(new List<Operations> { Globals.All },
                "Basic Math call for each of the functions");
        }
        Console.WriteLine("Program finished");
    }
}
