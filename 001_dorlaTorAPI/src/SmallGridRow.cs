namespace dorlaTor.API
{
    /// <summary>
    /// The row Grid creates; only Grid sets the index.
    /// </summary>
    internal class SmallGridRow : GridRow
    {
        public int Index { get; internal set; }
    }
}
