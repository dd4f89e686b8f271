using Android.Runtime;

namespace Android.Accounts
{
    public interface IAccountManagerCallback : IJavaObject
    {
        void Run(IAccountManagerFuture future);
    }
}
