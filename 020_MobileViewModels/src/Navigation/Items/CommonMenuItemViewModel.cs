/*
 * Menu item built from caller-supplied parts: icon, visibility and command are fixed at
 * construction, while the title comes from a delegate that is evaluated again whenever the current
 * culture changes. Disposing it disposes the command and then lets the base class drop its culture
 * subscription.
 */
using System;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items
{
    public class CommonMenuItemViewModel : MenuItemViewModelBase
    {
        private readonly ICalculatedField<string> _title;


        public CommonMenuItemViewModel(Func<string> getTitle,
            MenuIconType? menuIconType,
            bool isVisible,
            IMobileCommand command,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();

            MenuIconType = menuIconType;
            IsVisible = isVisible;
            Command = command;

            // Binding getTitle to the Title property lets OnCurrentCultureChanged re-run it
            // through Refresh, so the localized text follows the new culture.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), getTitle);
        }


        #region Overrides

        public override string Title => _title.Value;


        public override MenuIconType? MenuIconType { get; }


        public override bool IsVisible { get; }


        public override event Action IsVisibleChanged;

        #endregion


        #region Override methods

        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }


        public override void Dispose()
        {
            Command?.Dispose();
            base.Dispose();
        }
        #endregion
    }
}
