using Common.ViewModels.Threading;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Mobile.ViewModels.Threading
{
    public interface IMobileThreadSafeField<TValue> : IThreadSafeField<TValue>
    {
        /// <summary>
        /// propertyName defaults to the calling member, so notifications name the property.
        /// </summary>
        void Set(TValue newValue, [CallerMemberName]string propertyName = null);

        /// <summary>
        /// Same as Set with a name, the name taken from a property expression such as
        /// () => Email.
        /// </summary>
        void Set<TProperty>(TValue newValue, Expression<Func<TProperty>> property);
    }
}
