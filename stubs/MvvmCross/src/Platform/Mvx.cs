// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Platform.IoC;

namespace MvvmCross.Platform
{
    /// <summary>
    /// Where MvvmCross finds the app's resolver: set by <see cref="MvvmCross.Core.Platform.MvxSetup"/>
    /// during Initialize, and every Resolve is forwarded to it.
    /// </summary>
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; set; }

        public static T Resolve<T>() where T : class
        {
            var provider = IoCProvider
                ?? throw new InvalidOperationException("No IoC provider yet: MvxSetup.Initialize has not run.");
            return provider.Resolve<T>();
        }
    }
}
