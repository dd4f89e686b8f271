/*
 * Two extension methods each add one one-way binding to a fluent binding set.
 * SelectedChartItemTintCombiner, made with the button's item, combines the view model's colour
 * configuration and selected item into a colour. That colour goes into an ImageView's tint or into
 * a TextView's text colour. Both methods return the set they were given, so binding calls can be
 * chained.
 */
using System;
using System.Linq.Expressions;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Chart tool buttons that show one item of an enum: the view takes the selected colour while
    /// the view model's selected item equals the button's own item, and the tools panel tint of
    /// the colour configuration otherwise.
    /// </summary>
    public static class SelectedChartItemBindingSetExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTint<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, int item,
            Expression<Func<TSource, object>> colorConfiguration, Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // ByCombining reads both source paths, so a change to either the colour configuration
            // or the selected item recomputes the colour. OneWay means the view never writes a
            // value back.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ImageTintFromColorBinding((Android.Widget.ImageView)v))
                .Mode(MvxBindingMode.OneWay)
                .ByCombining(new SelectedChartItemTintCombiner(item), colorConfiguration, selectedItem);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorForThemeAndIsSelected<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, int item,
            Expression<Func<TSource, object>> colorConfiguration, Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.TextView
        {
            // Same combination as the image tint; only the target binding differs.
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
                .Mode(MvxBindingMode.OneWay)
                .ByCombining(new SelectedChartItemTintCombiner(item), colorConfiguration, selectedItem);
            return set;
        }
    }
}
