/*
 * Runs the program's entry point inside a fresh temporary directory with console output captured.
 * It then checks the printed lines and the size and signature of the sample.bmp it leaves behind.
 * The finally block restores the console and working directory before removing the directory.
 */
using BMP_Benchmark;
using Xunit;

// Globals.All, the console and the current directory are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BMP_Benchmark.Tests;

public class ProgramTests
{
    [Fact]
    public void MainDrawsElevenDepthsWithGrowingTotalsAndWritesSampleBmp()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string oldDir = Directory.GetCurrentDirectory();
        TextWriter oldOut = Console.Out;
        var output = new StringWriter();
        byte[] start = new byte[2];
        long length;
        try
        {
            Directory.SetCurrentDirectory(dir);
            Console.SetOut(output);
            // The entry point gets an empty argument array, wrapped because Invoke takes the
            // parameter list.
            typeof(Program).Assembly.EntryPoint!.Invoke(null, new object[] { new string[0] });
            using FileStream bmp = File.OpenRead(Path.Combine(dir, "sample.bmp"));
            length = bmp.Length;
            bmp.ReadExactly(start);
        }
        finally
        {
            Console.SetOut(oldOut);
            Directory.SetCurrentDirectory(oldDir);
            // The using FileStream is disposed when the try block ends, so sample.bmp is closed
            // before this delete.
            Directory.Delete(dir, true);
        }

        string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        // 24 lines = the start line, 11 pairs of depth and total, and the finish line.
        Assert.Equal(24, lines.Length);
        Assert.Equal("Program started", lines[0]);
        long previous = 0;
        for (int n = 1; n <= 11; n++)
        {
            Assert.Equal("curr recursion: " + n, lines[2 * n - 1]);
            long total = long.Parse(lines[2 * n]);
            Assert.True(total > previous, $"depth {n}: {total} after {previous}");
            previous = total;
        }
        Assert.Equal("Program finished", lines[23]);
        // 50,000,066 = a 66-byte header plus 50,000,000 pixel bytes.
        Assert.Equal(50_000_066, length);
        Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(start));
    }
}
