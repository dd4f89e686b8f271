namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A list request limited to the range From..To of its stamps (usually times).
    /// </summary>
    public interface IRangeable<T>
    {
        T From { get; set; }

        T To { get; set; }
    }
}
