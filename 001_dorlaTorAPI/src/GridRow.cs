namespace dorlaTor.API
{
    /// <summary>
    /// A row of a Grid. Index is the position the row got when it was created; removing an
    /// earlier row does not change it.
    /// </summary>
    public interface GridRow
    {
        int Index { get; }
    }
}
