// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message)
            : base(message)
        {
        }

        public MvxException(Exception innerException, string message)
            : base(message, innerException)
        {
        }
    }
}
