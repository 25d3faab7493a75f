/*
 * Funnels operation counts from the drawing code into one shared Operations tally, Globals.All,
 * which Main replaces before each run so counting starts from zero.
 */
namespace BMP_Benchmark;
static class Globals
{
    /// <summary>
    /// Every count defaults to 0, so callers name only the kinds they spend. Each value is added to
    /// the matching key of All, and byteNot has no parameter here.
    /// </summary>
    public static void AddToCount(
        int Addition = 0,
        int Subtraction = 0,
        int Multiplication = 0,
        int Division = 0,
        int bitShift = 0,
        int byteOr = 0,
        int byteAnd = 0,
        int Cast = 0,
        int Logical = 0,
        int Pow = 0,
        int SinCos = 0
        )
    {
        All.addtoSubOperationByName(SubOperation.Addition, Addition);
        All.addtoSubOperationByName(SubOperation.Subtraction, Subtraction);
        All.addtoSubOperationByName(SubOperation.Multiplication, Multiplication);
        All.addtoSubOperationByName(SubOperation.Division, Division);
        All.addtoSubOperationByName(SubOperation.bitShift, bitShift);
        All.addtoSubOperationByName(SubOperation.byteOr, byteOr);
        All.addtoSubOperationByName(SubOperation.byteAnd, byteAnd);
        All.addtoSubOperationByName(SubOperation.Cast, Cast);
        All.addtoSubOperationByName(SubOperation.Logical, Logical);
        All.addtoSubOperationByName(SubOperation.Pow, Pow);
        All.addtoSubOperationByName(SubOperation.SinCos, SinCos);
    }
    public static Operations All = new("All");



}
