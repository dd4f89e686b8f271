namespace dorlaTor.API
{
    /// <summary>
    /// The column Grid creates; only Grid sets the index.
    /// </summary>
    internal class SmallGridColumn : GridColumn
    {
        public int Index { get; internal set; }
    }
}
