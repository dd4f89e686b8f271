/*
 * Thread-safe field that adds two ways to name the property whose change is reported: implicitly
 * from the calling member, or from a lambda.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Threading
{
    public class MobileThreadSafeField<TValue> : ThreadSafeField<TValue>, IMobileThreadSafeField<TValue>
    {
        public MobileThreadSafeField(
            IMainThreadDispatcher mainThreadDispatcher,
            IViewModelWithRaisePropertyChanged viewModel,
            TValue initialValue = default)
            : base(mainThreadDispatcher, viewModel, initialValue)
        {
        }
        
        public void Set(
            TValue newValue,
            [CallerMemberName] string propertyName = null)
        {
            base.Set(newValue, propertyName);
        }

        public void Set<TProperty>(TValue newValue, Expression<Func<TProperty>> property)
        {
            // The lambda's body must be a member access: () => Title gives "Title", and any other
            // body makes the cast throw.
            base.Set(newValue, ((MemberExpression)property.Body).Member.Name);
        }
    }
}
