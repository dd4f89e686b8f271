namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>
    /// What a symbol list is sorted by: the symbol's category and its place within the category.
    /// </summary>
    public interface IProtoSymbol
    {
        long SymbolCategoryId { get; }

        double SortingNumber { get; }
    }
}
