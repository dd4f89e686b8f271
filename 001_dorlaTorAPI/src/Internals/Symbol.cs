namespace dorlaTor.API.Internals
{
    /// <summary>
    /// A traded instrument with its current prices. The obsolete Symbol overloads of Robot forward
    /// Code as the symbol name.
    /// </summary>
    public interface Symbol
    {
        string Name { get; }

        string Code { get; }

        double Bid { get; }

        double Ask { get; }
    }
}
