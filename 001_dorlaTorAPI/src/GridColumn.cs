namespace dorlaTor.API
{
    /// <summary>
    /// A column of a Grid, indexed the same way as GridRow.
    /// </summary>
    public interface GridColumn
    {
        int Index { get; }
    }
}
