/*
 * Shows a list header for a follower view model whose text and text color both follow that view
 * model. Instances come only from the static factory, which builds the view and then runs its
 * initialization. The text is bound straight to the status description. The color is bound through
 * a custom color binding that combines the copying status with the collateral flag.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ActionMenuHeaderHolder : BaseListItemView<ActionMenuHeaderHolder, IFollowerViewModel>
    {
        private ActionMenuHeaderHolder(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The constructor is private, so this is the only way to get an instance, and it always
        /// calls Initialize before handing the view out.
        /// </summary>
        public static ActionMenuHeaderHolder CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var instance = new ActionMenuHeaderHolder(context, layoutInflaterHolder, dataContext, parent, templateId);
            instance.Initialize();
            return instance;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActionMenuHeaderHolder, IFollowerViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The second binding targets the same TextView through a text-color binding. The
            // combiner takes both CopyingStatus and IsCollateralOver, so the color depends on the
            // pair rather than on one property.
            bindingSet.BindText(HeaderTextView, vm => vm.CopyingStatusDescription)
                .Bind(HeaderTextView).ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
                    .ByCombining(CopyingStatusToMenuTitleColorCombiner.Instance, x => x.CopyingStatus, x => x.IsCollateralOver);
        }

        /// <summary>
        /// Looked up with FindViewById on every access and not cached, so it reflects whatever the
        /// inflated Content currently holds.
        /// </summary>
        private TextView HeaderTextView => Content.FindViewById<TextView>(Resource.Id.ActionMenuHeaderHolder_HeaderTextView);
    }
}
