using Common.ViewModels.Threading;
using System.Runtime.CompilerServices;

namespace Mobile.ViewModels.Threading
{
    public interface IMobileThreadSafeField<TValue> : IThreadSafeField<TValue>
    {
        /// <summary>
        /// propertyName defaults to the calling member, so notifications name the property.
        /// </summary>
        void Set(TValue newValue, [CallerMemberName]string propertyName = null);
    }
}
