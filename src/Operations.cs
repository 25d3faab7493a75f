namespace BMP_Benchmark;


/// <summary>
/// Tally of counted operations per kind; every kind starts at zero so adds and reads never
/// miss a key.
/// </summary>
class Operations
{
    public string Name;
    public Dictionary<SubOperation, int> subOperations { get; set; }
    public Operations(string newName)
    {
        Name = newName;
        subOperations = new Dictionary<SubOperation, int>();

        foreach (SubOperation sub in Enum.GetValues(typeof(SubOperation)))
            subOperations[sub] = 0;
    }

    /// <summary>
    /// Throws if Which is not a declared SubOperation value, since only those keys exist.
    /// </summary>
    public void addtoSubOperationByName(SubOperation Which, int amount) => subOperations[Which] += amount;
    public int getSubOperationByName(SubOperation Which) => subOperations[Which];
}


enum SubOperation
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
