/*
 * Bottom sheet where the user picks an attachment source. Three tappable containers run the view
 * model's take-photo, pick-image and pick-file commands, and their labels come from localized
 * strings. A touch outside the sheet goes through OnTouchOutsideClick, which raises
 * TouchedOutside. A name-based binding forwards that event to TouchedOutsideCommand, so the view
 * model learns that the sheet was dismissed this way.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    [Register("mirinex.ChatAttachmentSourcePickerView")]
    public class ChatAttachmentSourcePickerView : BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>
    {
        /// <summary>
        /// The binding in CreateBindings finds this event by its string name, so renaming it
        /// silently breaks that binding.
        /// </summary>
        public event EventHandler TouchedOutside;
         
        protected override int LayoutId => Resource.Layout.ChatAttachmentSourcePickerView;
        /// <summary>
        /// Enables the outside-touch handling that ends in OnTouchOutsideClick.
        /// </summary>
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>, IDroidChatAttachmentSourcePickerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each tap runs its command. Any can-execute rules belong to the view model's
            // commands.
            bindingSet.BindClick(AddPhotoContainer, vm => vm.TakePhotoCommand).BindClick(AddImageContainer, vm => vm.PickImageCommand).BindClick(AddFileContainer, vm => vm.PickFileCommand);
            bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.TouchedOutsideCommand);
        }

        protected override void OnTouchOutsideClick()
        {
            // The base handling runs before the event is raised.
            base.OnTouchOutsideClick();

            TouchedOutside.Raise();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Labels are set in code from MobileStrings rather than taken from the layout.
            AddPhotoTextView.Text = MobileStrings.AddPhotoCamera;
            AddImageTextView.Text = MobileStrings.AddImageGallery;
            AddFileTextView.Text = MobileStrings.AttachFile;
        }

        private TextView AddPhotoTextView => FindViewById<TextView>(Resource.Id.add_photo_text);
        private TextView AddImageTextView => FindViewById<TextView>(Resource.Id.add_image_text);
        private TextView AddFileTextView => FindViewById<TextView>(Resource.Id.add_file_text);

        /// <summary>
        /// The fully qualified type name is used here because this file has no using directive for
        /// the ConstraintLayout namespace.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout AddPhotoContainer => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.add_photo_container);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout AddImageContainer => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.add_image_container);
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout AddFileContainer => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.add_file_container);
    }
}
