// Part of the small stand-in for System.Data.HashFunction.SpookyHash written for this project (see README.md).
namespace System.Data.HashFunction.SpookyHash
{
    /// <summary>
    /// SpookyHash V2 with the configuration it was made with.
    /// </summary>
    public interface ISpookyHashV2 : IHashFunction
    {
        SpookyHashConfig Config { get; }
    }
}
