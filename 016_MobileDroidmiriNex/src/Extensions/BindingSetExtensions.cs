/*
 * Extension methods on the MvvmCross fluent binding set that bind Android widgets, spinners, combo
 * boxes, numeric controls, web views, maps and similar targets to view-model properties and
 * commands, one call per binding. Each method adds one or more binding descriptions to the set
 * passed in. A description either names a target property, by string or by lambda, or supplies a
 * custom target binding through ForTargetBindingFactory. The source path, mode, converter and
 * fallback are then configured on that description. Descriptions do nothing until the owning view
 * applies the set. The validation helpers read error text from the view model's Errors indexer,
 * keyed by a property name derived from the value expression, and the composite helpers register
 * several bindings in a fixed order.
 */
using System;
using System.Linq.Expressions;
using Com.Airbnb.Lottie;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Helpers;
using Google.Android.Material.BottomNavigation;
using Java.Lang;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Binding.Droid.Target;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.MvcAbstractions;
using Mobile.ViewModels.Validation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Combiners;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Has no fields, so all state lives in the set and in the lambdas handed to it. Every public
    /// method adds to the set it receives and returns that same instance, which lets calls chain
    /// before a single Apply. Bind on the set accepts only reference-type targets, which is why the
    /// generic target parameters carry a class or view constraint.
    /// </summary>
    public static class BindingSetExtensions
    {
        /// <summary>
        /// Creates an MvxViewClickWithLoggingBinding for the view through the factory, whose
        /// argument v is the object passed to Bind. The command path goes in unchanged, and no mode
        /// or converter is set, so the engine's default mode applies.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Views.View target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxViewClickWithLoggingBinding(v))
                .To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Forwards to the View overload with the holder's ItemView, so the command is attached to
        /// the row's root view. ItemView is read here, when the binding is described, so target
        /// must already be a live holder at this point.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, BaseRecyclerViewHolder target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner =>
            set.BindClick(target.ItemView, sourceCommand);

        /// <summary>
        /// Same shape as BindClick, but the factory builds SkipQuickClickCommandBinding. The cast
        /// of v back to View cannot fail, because the TChildTarget constraint guarantees the bound
        /// object is a View.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickButIgnoreQuickClick<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new SkipQuickClickCommandBinding((Android.Views.View)v))
                .To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Differs from BindClick only in the target binding created for the view, which here is
        /// ClickBinding. The source path and mode handling are identical.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindClickWithoutCanExecuteSubscription<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Views.View target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new ClickBinding(v))
                .To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Long-press counterpart of BindClick. It builds MvvmCross's MvxViewLongClickBinding for
        /// the view and takes the command path with the default mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindLongClick<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxViewLongClickBinding(v))
                .To(sourceCommand);
            return set;
        }

        /// <summary>
        /// The value expression also serves as the validation key. GetPropertyName turns textSource
        /// into a string, and the error path becomes vm.Errors[thatName]. Example: if textSource is
        /// vm =&gt; vm.Email and GetPropertyName yields "Email", the error path is vm =&gt;
        /// vm.Errors["Email"].
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> textSource, IMvxValueConverter converter = null, object converterParameter = null, bool isErrorMessageHidden = false, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
            where TChildTarget : class
        {
            // The lambda on the next line closes over this local string, so the Errors key is
            // fixed when the binding is described, not re-derived later.
            var propertyName = PropertyChangedHelper.GetPropertyName(textSource);
            return set.BindTextWithValidation(target, textSource, vm => vm.Errors[propertyName], converter, converterParameter, isErrorMessageHidden, bindMode);
        }

        /// <summary>
        /// Registers up to three bindings on one target: Text, ErrorEnabled and, unless the message
        /// is hidden, Error. The last two are found by string name, so the target's type must
        /// expose properties with exactly those names. A typo there is not caught by the compiler.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> textSource, Expression<Func<TSource, object>> errorSource, IMvxValueConverter converter = null, object converterParameter = null, bool isErrorMessageHidden = false, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
            where TChildTarget : class
        {
            // TChildTarget is constrained only to class, so this call resolves to the generic
            // BindText that binds the property named "Text". It never reaches the
            // TextView-specific overloads, even if the runtime object is a TextView. Text keeps
            // the caller's converter and mode.
            set.BindText(target, textSource, converter, converterParameter, bindMode);
            // ErrorEnabled is driven by the same error path through
            // NullOrEmptyStringToFalseOtherwiseToTrueConverter. It is OneWay, so the control never
            // writes back into Errors.
            set.BindProperty(target, "ErrorEnabled", errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: MvxBindingMode.OneWay);
            // With isErrorMessageHidden set, the control can still switch into its error state
            // through ErrorEnabled, but no message text is bound to it.
            if (!isErrorMessageHidden)
            {
                set.BindProperty(target, "Error", errorSource, bindMode: MvxBindingMode.OneWay);
            }
            return set;
        }

        /// <summary>
        /// Binds whatever property is named "Text" on the target, looked up by string. C# overload
        /// resolution sends a call here whenever the argument's static type is not exactly one of
        /// the concrete types below. An identity match on TChildTarget beats a reference conversion
        /// to TextView, so a variable typed as a custom TextView subclass lands here rather than in
        /// the TextView overload.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceText, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class =>
            set.BindProperty(target, "Text", sourceText, converter, converterParameter, bindMode: bindMode);

        /// <summary>
        /// Applies binding for AppCompatEditText
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, AndroidX.AppCompat.Widget.AppCompatEditText target, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // An AppCompatEditText gets MvvmCross's MvxTextViewTextTargetBinding instead of a name
            // lookup. converterParameter is passed to WithConversion even when converter is null.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(source)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Applies binding for ordinary EditText
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Widget.EditText target, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // A variable typed as AppCompatEditText does not reach this overload, because the one
            // above matches it exactly. This one serves variables whose static type is EditText.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(source)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Applies binding for ordinary IndeterminateCheckBox
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            IndeterminateCheckBox target, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null,
            MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Here Text is the checkbox's label, bound through the same TextView text binding. The
            // tri-state value itself is bound by the BindChecked overload that targets State.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(source)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);
            return set;
        }

        /// <summary>
        /// Applies binding for ordinary CheckBox
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            Android.Widget.CheckBox target, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null,
            MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Label text only. The checked flag of a CheckBox is bound separately through
            // BindChecked and MvxCompoundButtonCheckedTargetBinding2.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(source)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Widget.TextView target, Expression<Func<TSource, object>> sourceText, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Used when the argument's static type is exactly TextView. A variable typed as a
            // subclass that has no overload of its own goes to the generic "Text" overload
            // instead.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Widget.Button target, Expression<Func<TSource, object>> sourceText, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Button overload with the same TextView text binding. It is chosen only for variables
            // typed as Button, for the same overload-resolution reason.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, HyperlinkView target, Expression<Func<TSource, object>> sourceText, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Binds only the view's text. Hyperlink collections go through BindHyperlinks, which
            // uses a different target binding, HyperlinkUIThreadCollectionBinding.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText)
                .Mode(bindMode)
                .WithConversion(converter, converterParameter)
                .Mode(bindMode);
            return set;
        }

        /// <summary>
        /// The SelectableTradeButton constraint lets IsSelected be named by lambda, so the compiler
        /// checks that it exists. The caller's mode and converter are applied after the source is
        /// set.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelected<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceExpression, IMvxValueConverter converter = null, MvxBindingMode mvxBindingMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : SelectableTradeButton
        {
            set
                .Bind(target)
                .For(btn => btn.IsSelected)
                .To(sourceExpression.ToObjectExpression())
                .Mode(mvxBindingMode)
                .WithConversion(converter);

            return set;
        }

        /// <summary>
        /// Typed text binding. sourceText keeps its real property type, and the plain
        /// convertExpression delegate is wrapped in ExpressionConverter&lt;TSourceProperty,
        /// TChildTargetProperty&gt; so the engine can call it. Example: vm =&gt; vm.Count with c
        /// =&gt; c + " items" turns 3 into "3 items". All five type arguments are inferred from the
        /// arguments.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, TSourceProperty>> sourceText, Func<TSourceProperty, TChildTargetProperty> convertExpression, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.TextView
        {
            // ToObjectExpression widens the typed source lambda to the object-returning form that
            // To takes here. The mode is set last, after the converter.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v))
                .To(sourceText.ToObjectExpression())
                .WithConversion(new ExpressionConverter<TSourceProperty, TChildTargetProperty>(convertExpression))
                .Mode(bindMode);
            return set;
        }

        /// <summary>
        /// The factory builds TrueToBoldBinding, and the source value reaches it with no converter
        /// and the default mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTrueToBold<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceText)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new TrueToBoldBinding(v))
                .To(sourceText);
            return set;
        }

        /// <summary>
        /// Binds the property named "Enabled" by string through the shared BindProperty path.
        /// converterParameter is used only when a converter is also given.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnability<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceValue, IMvxValueConverter converter = null, object converterParameter = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            return set.BindProperty(target, "Enabled", sourceValue, converter, converterParameter, bindMode: bindMode);
        }

        /// <summary>
        /// Binds the same "Enabled" property through InvertedBooleanConverter with the mode fixed
        /// at OneWay. The caller cannot choose a mode, and the control's state never flows back to
        /// the source.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindInvertedEnability<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceValue)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            return set.BindProperty(target, "Enabled", sourceValue, InvertedBooleanConverter.Instance, bindMode: MvxBindingMode.OneWay);
        }

        /// <summary>
        /// The target can be any reference type. The factory wraps it in
        /// HyperlinkUIThreadCollectionBinding, and the source path goes in with the default mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHyperlinks<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceText)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new HyperlinkUIThreadCollectionBinding(v))
                .To(sourceText);
            return set;
        }

        /// <summary>
        /// MvxCompoundButtonCheckedTargetBinding2 is generic over the concrete button type, so
        /// TChildTarget flows into it. The converter goes to WithConversion even when it is null.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, MvxBindingMode bindMode = MvxBindingMode.Default, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.CompoundButton
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxCompoundButtonCheckedTargetBinding2<TChildTarget>(v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(bindMode);
            return set;
        }

        /// <summary>
        /// Applies binding for IndeterminateCheckBox
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            IndeterminateCheckBox target, Expression<Func<TSource, bool?>> sourceProperty, MvxBindingMode bindMode = MvxBindingMode.Default, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // nameof(target.State) yields the string "State" at compile time, so renaming the
            // property on IndeterminateCheckBox also breaks the build here instead of silently
            // unbinding. The bool? source is widened to object to fit BindProperty.
            return set.BindProperty(target, nameof(target.State), sourceProperty.ToObjectExpression(), converter, bindMode: bindMode);
        }

        /// <summary>
        /// The two option labels are plain assignments made at call time, not bindings, so later
        /// view-model changes do not update them. IsHighlightingRightOption is bound TwoWay, so
        /// changes made on the switch are written back to the source.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTwoSideSwitch<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> isHighlightingRightOptionSource, string leftText, string rightText, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TwoSideSwitch
        {
            // These assignments run before the set is applied, so target must already be non-null
            // when this method is called.
            target.LeftOptionText = leftText;
            target.RightOptionText = rightText;

            return set.BindProperty(target, v => v.IsHighlightingRightOption, isHighlightingRightOptionSource, converter, bindMode: MvxBindingMode.TwoWay);
        }

        /// <summary>
        /// Binds the property named "ItemsSource" by string, with the default mode and no converter
        /// or fallback.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindItemsSource<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            return set.BindProperty(target, "ItemsSource", source);
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindItemsSource<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            BindableSpinner target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // The selected item binding is pointed at the same source as ItemsSource one way only,
            // so the user's pick is never written back over the item list.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxAppCompatSpinnerSelectedItemBinding(v))
                .To(source)
                .OneWay();
            
            // ItemsSource is added after the selected-item binding on the same path, so the
            // spinner gets both its list and its selection from one view-model property.
            return set.BindProperty(target, "ItemsSource", source);
        }
        /// <summary>
        /// The DecoratedRecyclerView constraint limits which targets can be passed, but
        /// "FooterDataContext" is still looked up by string. Renaming that property on the control
        /// would go unnoticed by the compiler.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindFooterContext<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerView
        {
            return set.BindProperty(target, "FooterDataContext", source);
        }

        /// <summary>
        /// Header twin of BindFooterContext, binding the property named "HeaderDataContext" with
        /// the default mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHeaderContext<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerView
        {
            return set.BindProperty(target, "HeaderDataContext", source);
        }

        /// <summary>
        /// Despite the method's name, the target property is ExpandableCollectionAdapter, not
        /// ItemsSource. The source value must therefore be assignable to that property's type.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindExpandableItemsSource<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedExpandableRecyclerView
        {
            return set.BindProperty(target, "ExpandableCollectionAdapter", source);
        }

        /// <summary>
        /// General string-named binding that many helpers here route through. For(propertyName)
        /// names the target property, and the private helper below sets the source, mode, converter
        /// and fallback. Example: BindProperty(view, "Alpha", vm =&gt; vm.Opacity) ends as To(vm
        /// =&gt; vm.Opacity) with the default mode and no converter or fallback.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, string propertyName, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null, object fallback = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            var bindingDescription = set.Bind(target)
                .For(propertyName);

            BindProperty<TOwningTarget, TSource, TChildTarget>(source, converter, converterParameter, fallback, bindMode, bindingDescription);

            return set;
        }

        /// <summary>
        /// Feeds every expression in properties to combiner and sends its single output to
        /// propertyName. The mode is forced to OneWay, so nothing is written back to the individual
        /// sources.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindManyProperties<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, string propertyName, IMvxValueCombiner combiner, params Expression<Func<TSource, object>>[] properties)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target)
                .For(propertyName)
                .Mode(MvxBindingMode.OneWay)
                .ByCombining(combiner, properties);

            return set;
        }

        /// <summary>
        /// Shared tail of both public BindProperty overloads. The source and mode are set
        /// unconditionally, while the converter and fallback are added only when non-null.
        /// </summary>
        static void BindProperty<TOwningTarget, TSource, TChildTarget>(
            Expression<Func<TSource, object>> source,
            IMvxValueConverter converter,
            object converterParameter,
            object fallback,
            MvxBindingMode bindMode,
            MvxFluentBindingDescription<TChildTarget, TSource> bindingDescription)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            bindingDescription.To(source).Mode(bindMode);

            // Because WithConversion is skipped when converter is null, a converterParameter
            // passed on its own is silently dropped.
            if (converter != null)
            {
                bindingDescription.WithConversion(converter, converterParameter);
            }

            // A null fallback means "no fallback", so this path cannot set an explicit null
            // fallback value.
            if (fallback != null)
            {
                bindingDescription.WithFallback(fallback);
            }
        }

        /// <summary>
        /// Same as the string overload, except the target property comes from a lambda such as v
        /// =&gt; v.Enabled. The compiler therefore checks that the property exists on TChildTarget.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TChildTarget, object>> propertyExpression, Expression<Func<TSource, object>> source, IMvxValueConverter converter = null, object converterParameter = null, object fallback = null, MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            var bindingDescription = set.Bind(target)
                .For(propertyExpression);
            BindProperty<TOwningTarget, TSource, TChildTarget>(source, converter, converterParameter, fallback, bindMode, bindingDescription);

            return set;
        }
        /// <summary>
        /// Visibility from a typed predicate: convertExpression maps the source value to bool, and
        /// VisibilityExpressionConverter wraps it for the engine. Example: vm =&gt; vm.Items with
        /// items =&gt; items.Count &gt; 0. Unlike the object-typed BindVisibility overloads further
        /// down, this one sets no fallback.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, TSourceProperty>> source, Func<TSourceProperty, bool> convertExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding((Android.Views.View)v))
                .To(source.ToObjectExpression())
                .WithConversion(new VisibilityExpressionConverter<TSourceProperty>(convertExpression));
            return set;
        }

        /// <summary>
        /// Binds only the selection of an MvxAppCompatSpinner, with the default mode. The item list
        /// must be bound separately, for instance through BindSpinner, which does both.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindSelectedItem<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            MvxAppCompatSpinner target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxAppCompatSpinnerSelectedItemBinding(v))
                .To(source);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null, object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // Builds TextViewTextColorResourceIdBinding for the view, applying the caller's
            // converter and parameter. No mode is set.
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter);
            return set;
        }

        /// <summary>
        /// Applies selected font family binding for TextView
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIsSelectedFontFamily<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Widget.TextView target, Expression<Func<TSource, object>> sourceProperty,
            IMvxValueConverter converter = null, object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Builds TextViewIsSelectedFontFamilyBinding and fixes the mode at OneWay, so the
            // TextView never pushes a value back.
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter)
                .OneWay();
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindCurrentCulture<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, ILocalizationResetView
        {
            // The target must implement ILocalizationResetView. It is wrapped in
            // CurrentCultureBinding, and the source path goes in with the default mode.
            set.Bind(target)
                .ForTargetBindingFactory(v => new CurrentCultureBinding(v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColor<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null, object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.TextView
        {
            // Text color through TextViewTextColorBinding. This file has two more text-color
            // paths, TextViewTextColorResourceIdBinding and TextViewTextColorToPclColorBinding;
            // pick the one whose target binding matches what the source supplies.
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter);
            return set;
        }

        /// <summary>
        /// Combined-source form of BindTextColorResourceId: the combiner's output goes to
        /// TextViewTextColorResourceIdBinding. Unlike BindManyProperties, this method leaves the
        /// mode unset.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorResourceId<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, IMvxValueCombiner combiner, params Expression<Func<TSource, object>>[] properties)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.TextView
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorResourceIdBinding(v))
                .ByCombining(combiner, properties);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawerLayoutVisibility<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // The mode is TwoWay, so whatever DrawerLayoutVisibilityBinding reports from the view
            // is written back to sourceProperty.
            set.Bind(target)
                .ForTargetBindingFactory(v => new DrawerLayoutVisibilityBinding(v))
                .To(sourceProperty)
                .Mode(MvxBindingMode.TwoWay);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindUrl<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TChildTarget : Android.Webkit.WebView
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // WebView target wrapped in UrlBinding, with the source path in the default mode.
            set
                .Bind(target)
                .ForTargetBindingFactory(v => new UrlBinding(v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindHtmlContent<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TChildTarget : Android.Webkit.WebView
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // WebView target wrapped in HtmlContentBinding, with no converter and the default
            // mode.
            set
                .Bind(target)
                .ForTargetBindingFactory(v => new HtmlContentBinding(v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : FakeProtectionDetailsView
        {
            // Restricted to FakeProtectionDetailsView, which it wraps in
            // ProtectionDirtyPriceBinding with the default mode.
            set
               .Bind(target)
               .ForTargetBindingFactory(v => new ProtectionDirtyPriceBinding(v))
               .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBounds<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IViewWithBounds
        {
            // The cast of v to IViewWithBounds inside the factory cannot fail, because the
            // constraint requires TChildTarget to implement that interface.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewBoundsBinding((IViewWithBounds)v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindIndexToScroll<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerView
        {
            // Wraps the DecoratedRecyclerView in IndexToScrollBinding and binds the source value
            // with the default mode.
            set.Bind(target)
                .ForTargetBindingFactory(v => new IndexToScrollBinding((DecoratedRecyclerView)v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundResourceId<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty,
            IMvxValueConverter converter = null, object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // BackgroundResourceIdBinding, with the caller's converter and parameter applied to
            // the source value.
            set.Bind(target)
                .ForTargetBindingFactory(v => new BackgroundResourceIdBinding((Android.Views.View)v))
                .To(sourceProperty)
                .WithConversion(converter, converterParameter);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBackgroundToPclColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // BackgroundPclColorBinding, taking a converter but no converter parameter.
            set.Bind(target)
                .ForTargetBindingFactory(v => new BackgroundPclColorBinding((Android.Views.View)v))
                .To(sourceProperty)
                .WithConversion(converter);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorToPclColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.TextView
        {
            // The constraint already makes TChildTarget a TextView, so the cast in the factory
            // only restates it for TextViewTextColorToPclColorBinding.
            set.Bind(target)
                .ForTargetBindingFactory(v => new TextViewTextColorToPclColorBinding((Android.Widget.TextView)v))
                .To(sourceProperty)
                .WithConversion(converter);
            return set;
        }

        /// <summary>
        /// The source expression must return ICommand, so a non-command property is rejected at
        /// compile time. It is then widened to object for To.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDoubleClick<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, System.Windows.Input.ICommand>> commandExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // Widening the lambda's return type to object keeps the same property path while
            // matching the object-typed To used throughout this class.
            Expression<Func<TSource, object>> sourceCommand = commandExpression.ToObjectExpression();
            
            set.Bind(target)
                .ForTargetBindingFactory(v => new DoubleClickBinding((Android.Views.View)v))
                .To(sourceCommand);
            return set;
        }
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // ImageResourceFromIdBinding with the mode fixed at OneWay, so the image view never
            // writes back to the source.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ImageResourceFromIdBinding((Android.Widget.ImageView)v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(MvxBindingMode.OneWay);
            return set;
        }
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageFromByteArray<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty,
            IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // ImageViewFromByteArrayBinding, OneWay. The optional converter runs before the value
            // reaches that binding.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ImageViewFromByteArrayBinding((Android.Widget.ImageView)v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(MvxBindingMode.OneWay);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindMenuItemIcon<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty,
            IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Views.IMenuItem
        {
            // The class constraint on TChildTarget lets the menu item be passed to Bind, and the
            // IMenuItem constraint makes the factory's cast valid. The binding is OneWay.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MenuItemIconBinding((Android.Views.IMenuItem)v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(MvxBindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// Applies binding for ordinary ImageView
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, object>> sourceProperty, IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // Uses MvvmCross's MvxImageViewDrawableTargetBinding, OneWay, with an optional
            // converter.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding((Android.Widget.ImageView)v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(MvxBindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// Applies binding for ordinary ImageView
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceProperty>> sourceProperty, Func<TSourceProperty, int> convertExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // Typed variant: convertExpression maps the source value to an int drawable id through
            // ExpressionConverter<TSourceProperty, int>. Example: a bool source with b => b ? onId
            // : offId.
            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding((Android.Widget.ImageView)v))
                .To(sourceProperty.ToObjectExpression())
                .WithConversion(new ExpressionConverter<TSourceProperty, int>(convertExpression))
                .Mode(MvxBindingMode.OneWay);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty,
            IMvxValueConverter converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ImageView
        {
            // ImageTintFromColorBinding, OneWay, with an optional converter.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ImageTintFromColorBinding((Android.Widget.ImageView)v))
                .To(sourceProperty)
                .WithConversion(converter)
                .Mode(MvxBindingMode.OneWay);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source,
            object fallback = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // Uses the converter named TrueToVisibleFalseToGoneConverter with no parameter.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding((Android.Views.View)v))
                .To(source)
                .WithConversion(VisibilityConverter.TrueToVisibleFalseToGoneConverter)
                .WithFallback(fallback ?? Android.Views.ViewStates.Gone);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source,
            IMvxValueConverter converter, object converterParameter = null, object fallback = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // Caller-supplied converter and parameter, with the same Gone default fallback as the
            // overload above.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding((Android.Views.View)v))
                .To(source)
                .WithConversion(converter, converterParameter)
                .WithFallback(fallback ?? Android.Views.ViewStates.Gone);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindVisibilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // The source is a command object, handed to VisibilityFromCommandExecutabilityBinding
            // in the default mode.
            set.Bind(target)
                .ForTargetBindingFactory(v => new VisibilityFromCommandExecutabilityBinding((Android.Views.View)v))
                .To(sourceCommand);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindInvertedVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, IMvxValueCombiner combiner,
            params Expression<Func<TSource, object>>[] properties)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // The target is named by the string "ViewVisibilityBinding" rather than built through
            // a factory, so this depends on that name being known to the binding engine. The
            // combiner's output goes through TrueToGoneFalseToVisibleConverter, OneWay.
            set.Bind(target)
                .For("ViewVisibilityBinding")
                .Mode(MvxBindingMode.OneWay)
                .ByCombining(combiner, properties)
                .WithConversion(VisibilityConverter.TrueToGoneFalseToVisibleConverter);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindInvertedVisibility<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            // Single-source inverted visibility. Unlike BindVisibility, no fallback is set here.
            set.Bind(target)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding((Android.Views.View)v))
                .To(source)
                .WithConversion(VisibilityConverter.TrueToGoneFalseToVisibleConverter);
            return set;
        }

        /// <summary>
        /// Binds a nested control's DataContext. The constraints require the source type to derive
        /// from the control's context type, which must implement INotifyPropertyChanged, so a
        /// mismatched view model fails at compile time.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, IBindable<TControlDataContext> target, Expression<Func<TSource, TDataContext>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TDataContext : TControlDataContext
            where TControlDataContext : class, System.ComponentModel.INotifyPropertyChanged
        {
            // A null target throws here, while the binding is being described, rather than later
            // when the set is applied.
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            var sourceExpression = source.ToObjectExpression();
            // The lambda x => x.DataContext names the target property, so IBindable's DataContext
            // is checked by the compiler.
            set.Bind(target)
                .For(x => x.DataContext)
                .To(sourceExpression);
            return set;
        }

        /// <summary>
        /// Same binding with the arguments swapped. It forwards to the overload above, so the null
        /// check still applies.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Expression<Func<TSource, TDataContext>> source, IBindable<TControlDataContext> target)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TDataContext : TControlDataContext
            where TControlDataContext : class, System.ComponentModel.INotifyPropertyChanged
        {
            return set.BindDataContext(target, source);
        }

        /// <summary>
        /// Delegate-based binding: action receives the captured target and each new value. The
        /// factory ignores v and closes over target instead. The TValue class constraint allows the
        /// null passed to WithFallback, and the binding is OneWay.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Action<TChildTarget, TValue> action, Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Runtime.IJavaObject
            where TValue : class
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(target, action))
                .To(source.ToObjectExpression())
                .WithFallback(null)
                .OneWay();

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Action<TChildTarget, TValue> action, Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, Android.Runtime.IJavaObject
        {
            // Same as BindOneWayNullifyOnDispose, but without the class constraint on TValue and
            // built on AndroidOneWayActionBinding. The fallback is default(TValue): null for
            // reference types, and 0 or false for value types such as int or bool.
            set.Bind(target)
                .ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(target, action))
                .To(source.ToObjectExpression())
                .WithFallback(default(TValue))
                .OneWay();

            return set;
        }

        /// <summary>
        /// Applies three bindings for MvxAppCompatSpinner
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindSpinner<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, MvxAppCompatSpinner target, Expression<Func<TSource, object>> itemsSource, Expression<Func<TSource, object>> selectedItem, Expression<Func<TSource, object>> isEnabled = null)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // ItemsSource is registered before the selected-item binding on the same target, so
            // the spinner's list binding comes first in the set.
            set.BindProperty(target, spinner => spinner.ItemsSource, itemsSource);

            set.Bind(target)
                .ForTargetBindingFactory(v => new MvxAppCompatSpinnerSelectedItemBinding(v))
                .To(selectedItem);

            // Enabled is bound only when an isEnabled expression is supplied. Otherwise the
            // spinner's enabled state is left untouched.
            if (isEnabled != null)
            {
                set.BindProperty(target, spinner => spinner.Enabled, isEnabled);
            }

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBox<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ComboBox target, Expression<Func<TSource, object>> itemsSource, Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Both properties are looked up by string with the default mode. The items binding is
            // added first, then the selection.
            set.BindProperty(target, "ItemsSource", itemsSource);
            set.BindProperty(target, "SelectedItem", selectedItem);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithMultipleLayouts<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ComboBoxWithMultipleLayouts target, Expression<Func<TSource, object>> itemsSource, Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Identical in body to BindComboBox. Only the accepted target type differs.
            set.BindProperty(target, "ItemsSource", itemsSource);
            set.BindProperty(target, "SelectedItem", selectedItem);

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithFooter<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, ComboBoxWithFooter target, Expression<Func<TSource, object>> itemsSource, Expression<Func<TSource, object>> selectedItem, Expression<Func<TSource, object>> footerContext, Expression<Func<TSource, object>> footerClick, Expression<Func<TSource, object>> enability = null)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Registers ItemsSource, SelectedItem, FooterDataContext and FooterClick in that
            // order, all by string name. FooterClick is bound as a property value, not through a
            // click target binding.
            set.BindProperty(target, "ItemsSource", itemsSource);
            set.BindProperty(target, "SelectedItem", selectedItem);
            set.BindProperty(target, "FooterDataContext", footerContext);
            set.BindProperty(target, "FooterClick", footerClick);

            // The fifth binding, Enabled, is added only when enability is non-null.
            if (enability != null)
            {
                set.BindProperty(target, "Enabled", enability);
            }

            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource>(
               this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
               IncrementableNumericControl target,
               string propertyName,
               Expression<Func<TSource, object>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The error key is the propertyName string supplied by the caller, not derived from
            // propertyExpression, so the two can differ. Error is OneWay.
            set.Bind(target)
               .For("Error")
               .To(vm => vm.Errors[propertyName])
               .OneWay();

            // Value uses the default mode and has no converter.
            set.Bind(target)
               .For("Value")
               .To(propertyExpression);

            return set;
        }

        /// <summary>
        /// Full validation binding for IncrementableNumericControl: Error, optional StepSize, then
        /// Value. Example: valueSource vm =&gt; vm.Amount with no errorSource gives an error path
        /// of vm.Errors indexed by the name GetPropertyName returns for Amount.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource>(
               this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
               IncrementableNumericControl target,
               Expression<Func<TSource, object>> valueSource,
               Expression<Func<TSource, object>> errorSource = null,
               Expression<Func<TSource, object>> stepSizeSource = null,
               IMvxValueConverter converter = null,
               object converterParameter = null,
               object fallback = null,
               MvxBindingMode bindMode = MvxBindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The error path is derived only when none is given, so callers can point Error at any
            // other path.
            if (errorSource == null)
            {
                var valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
                errorSource = vm => vm.Errors[valuePropertyName];
            }

            set.Bind(target)
               .For("Error")
               .To(errorSource)
               .OneWay();

            // StepSize is bound OneWay and only when a source is supplied.
            if (stepSizeSource != null)
            {
                set.Bind(target)
                   .For("StepSize")
                   .To(stepSizeSource)
                   .OneWay();
            }

            // Value goes through the shared BindProperty helper, so the converter and fallback are
            // applied only when non-null.
            set.BindProperty(target, "Value", valueSource, converter, converterParameter, fallback, bindMode);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindMaxDigitsAfterDot<TOwningTarget, TSource>(
               this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
               IncrementableNumericControl control,
               Expression<Func<TSource, object>> maxDigitsSource)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The lambda c => c.MaxDigitsAfterDot lets the compiler check the target property. The
            // binding is OneWay.
            set.Bind(control)
                .For(c => c.MaxDigitsAfterDot)
                .To(maxDigitsSource)
                .OneWay();
            return set;
        }

        /// <summary>
        /// The default mode here is TwoWay, not Default as in most other helpers. The error key is
        /// always derived from valueSource.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidation<TOwningTarget, TSource>(
                  this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
                  NumericControl target,
                  Expression<Func<TSource, object>> valueSource,
                  IMvxValueConverter converter = null,
                  object converterParameter = null,
                  object fallback = null,
                  MvxBindingMode bindMode = MvxBindingMode.TwoWay)
                  where TOwningTarget : class, IMvxBindingContextOwner
                  where TSource : IViewModelWithValidation
        {
            var valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
            set.Bind(target)
                .For("Error")
                .To(vm => vm.Errors[valuePropertyName])
                .OneWay();
            set.BindProperty(target, "Value", valueSource, converter, converterParameter, fallback, bindMode);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidationAndFormat<TOwningTarget, TSource>(
                  this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
                  NumericControl target,
                  Expression<Func<TSource, object>> valueSource,
                  Expression<Func<TSource, object>> maxDigitsSource,
                  IMvxValueConverter converter = null,
                  object converterParameter = null,
                  object fallback = null,
                  MvxBindingMode bindMode = MvxBindingMode.TwoWay)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The digit limit is added to the set before the Error and Value bindings that the
            // delegate call adds.
            set.Bind(target)
                .For(c => c.MaxDigitsAfterDot)
                .To(maxDigitsSource)
                .OneWay();

            // This is a direct call rather than an extension-style call, and it forwards every
            // optional argument unchanged.
            return BindNumericWithValidation(set, target, valueSource, converter, converterParameter, fallback, bindMode);
        }

        /// <summary>
        /// Binds ProgressBarCanvasView.Value, named by lambda, OneWay. The type parameter is named
        /// TTarget here rather than TOwningTarget.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> BindProgressBarValue<TTarget, TSource>(this MvxFluentBindingDescriptionSet<TTarget, TSource> bindingSet,
            Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists.ProgressBarCanvasView progressBar, Expression<Func<TSource, object>> valueSource)
            where TTarget : class, IMvxBindingContextOwner
        {
            var valueLambda = valueSource.ToObjectExpression();

            bindingSet.Bind(progressBar)
                .For(v => v.Value)
                .To(valueLambda)
                .OneWay();

            return bindingSet;
        }

        /// <summary>
        /// The command object is handed to EnabilityFromCommandExecutabilityBinding in the default
        /// mode.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindEnabilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Views.View
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new EnabilityFromCommandExecutabilityBinding((Android.Views.View)v))
                .To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Always uses PclColorToAndroidColorConverter with the default mode. The target property
        /// is named by lambda, so the compiler checks it.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindPclColor<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TChildTarget, object>> propertyExpression, Expression<Func<TSource, object>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.BindProperty(target, propertyExpression, source, PclColorToAndroidColorConverter.Instance);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindAnimation<TOwningTarget, TSource, TChildTarget>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : LottieAnimationView
        {
            // LottieAnimationView target wrapped in LottieAnimationBinding, with no converter and
            // the default mode.
            set.Bind(target)
                .ForTargetBindingFactory(v => new LottieAnimationBinding((LottieAnimationView)v))
                .To(sourceProperty);
            return set;
        }

        /// <summary>
        /// Shares its name with the ProgressBarCanvasView overload above but takes three type
        /// parameters. C# picks between the two by target type, and this one builds
        /// ProgressBarValueBinding.
        /// </summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource, TChildTarget>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : Android.Widget.ProgressBar
        {
            set.Bind(target)
                .ForTargetBindingFactory(v => new ProgressBarValueBinding((Android.Widget.ProgressBar)v))
                .To(sourceProperty);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindCoordinate<TOwningTarget, TSource>(this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, Android.Gms.Maps.MapView target, Expression<Func<TSource, object>> coordinateSource)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // The MapView is wrapped in GoogleMapBinding, and the coordinate source path goes in
            // with the default mode.
            set.Bind(target)
                .ForTargetBindingFactory(v => new GoogleMapBinding(v))
                .To(coordinateSource);
            return set;
        }

        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindBottomNavigationView<TOwningTarget, TSource>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
            BottomNavigationView bottomNavigationView,
            Expression<Func<TSource, object>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // BottomNavigationView wrapped in NavigationItemSelectedTargetBinding, with the source
            // path in the default mode.
            set.Bind(bottomNavigationView)
                .ForTargetBindingFactory(v => new NavigationItemSelectedTargetBinding(v))
                .To(sourceProperty);
            return set;
        }
    }
}
