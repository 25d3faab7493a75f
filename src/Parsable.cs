namespace BMP_Benchmark;


/// <summary>
/// Tally of counted operations per kind; every Enum value starts at zero so adds and reads never
/// miss a key.
/// </summary>
class Operations
{
    public string Name;
    public Dictionary<Enum, int> subOperations { get; set; }
    public Operations(string newName)
    {
        Name = newName;
        subOperations = new Dictionary<Enum, int>();

        foreach (Enum sub in System.Enum.GetValues(typeof(Enum)))
            subOperations[sub] = 0;
    }

    /// <summary>
    /// Throws if Which is not a declared Enum value, since only those keys exist.
    /// </summary>
    public void addtoSubOperationByName(Enum Which, int amount) => subOperations[Which] += amount;
    public int getSubOperationByName(Enum Which) => subOperations[Which];
}


enum Enum
{
    Addition,
    Subtraction,
    Multiplication,
    Division,
    bitShift,
    byteOr,
    byteAnd,
    byteNot,
    Cast,
    Logical,
    Pow,
    SinCos,
};
