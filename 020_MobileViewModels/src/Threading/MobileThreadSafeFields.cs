/*
 * Extension methods that create a thread-safe field bound to a view model, with an optional
 * initial value and an optional change handler of either kind. Every public overload forwards to
 * one private builder and passes defaults for what it omits. As a result, each field gets the
 * main-thread dispatcher, the view model and its handlers in the same way.
 */
using System;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Threading
{
    public static class MobileThreadSafeFields
    {
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel)
        {
            return CreateMutable<T>(viewModel, default, null, null);
        }
        
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel,
            T initialValue)
        {
            return CreateMutable<T>(viewModel, initialValue, null, null);
        }
        
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel,
            ThreadSafeFieldChangedCallback<T> onValueChanged)
        {
            return CreateMutable<T>(viewModel, default, null, onValueChanged);
        }
        
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel,
            T initialValue,
            ThreadSafeFieldChangedCallback<T> onValueChanged)
        {
            return CreateMutable<T>(viewModel, initialValue, null, onValueChanged);
        }
        
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel,
            Action onChanged)
        {
            return CreateMutable<T>(viewModel, default, onChanged, null);
        }
        
        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModelWithRaisePropertyChanged viewModel,
            T initialValue,
            Action onChanged)
        {
            return CreateMutable<T>(viewModel, initialValue, onChanged, null);
        }
        
        /// <summary>
        /// This builder can take both handler kinds, though each public overload supplies at most
        /// one.
        /// </summary>
        private static IMobileThreadSafeField<T> CreateMutable<T>(
            IViewModelWithRaisePropertyChanged viewModel,
            T initialValue,
            Action onChanged,
            ThreadSafeFieldChangedCallback<T> onValueChanged)
        {
            // The dispatcher is fetched from the global Resolver on each creation, so the
            // container must already be set up before any field is created.
            var mobileThreadSafeField = new MobileThreadSafeField<T>(Resolver.Instance.Resolve<IMainThreadDispatcher>(), viewModel, initialValue);

            // Handlers are attached only when given, so a null one leaves that event without a
            // subscriber from here. Changed takes no arguments, while ValueChanged uses
            // ThreadSafeFieldChangedCallback<T>.
            if (onChanged != null)
            {
                mobileThreadSafeField.Changed += onChanged;
            }

            if (onValueChanged != null)
            {
                mobileThreadSafeField.ValueChanged += onValueChanged;
            }

            return mobileThreadSafeField;
        }
    }
}
