namespace BMP_Benchmark;

/// <summary>
/// A pixel position in the picture; y = 0 is the bottom row.
/// </summary>
class Coordinate
{
    public int X;
    public int Y;
    public Coordinate(int x, int y)
    {
        X = x;
        Y = y;
    }
}
