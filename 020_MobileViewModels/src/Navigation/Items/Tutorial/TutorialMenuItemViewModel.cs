/*
 * Menu entry that resets the tutorial, shown only while the current tutorial step is a not-now
 * state. Invalidation of the current step value source refreshes the visibility field, whose
 * Changed event is relayed as IsVisibleChanged. The title is a localized string refreshed on
 * culture change. The command comes from a reset tutorial command factory and is disposed with the
 * item.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.ValueSources;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.TestTools.Tutorial;

namespace Mobile.ViewModels.Navigation.Items.Tutorial
{
    [Export(InstanceKind.PerDependency, typeof(ITutorialMenuItemViewModel))]
    public class TutorialMenuItemViewModel : MenuItemViewModelBase, ITutorialMenuItemViewModel
    {
        private readonly ICalculatedField<bool> _isVisible;
        private readonly ICalculatedField<string> _title;
        private readonly ITutorialCurrentStepValueSource _tutorialCurrentStepValueSource;


        public TutorialMenuItemViewModel(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            IFactory<IResetTutorialCommand> resetTutorialCommandFactory,
            ICurrentCultureService currentCultureService)
            : base (currentCultureService)
        {
            ThreadAssert.IsMain();

            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource;

            _isVisible = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateIsVisible);
            _title = CalculatedFields.CreateCalculatedField<string>(this, nameof(Title), () => MobileStrings.Tutorial);

            // Each item gets its own command from the factory, which is why Dispose disposes it.
            Command = resetTutorialCommandFactory.Create();

            _isVisible.Changed += RaiseIsVisibleChanged;
            _tutorialCurrentStepValueSource.Invalidated += Invalidated;
        }


        #region Overrides

        public override string Title => _title.Value;


        public override MenuIconType? MenuIconType => Navigation.MenuIconType.Tutorial;


        public override bool IsVisible => _isVisible.Value;


        public override event Action IsVisibleChanged;


        private void Invalidated()
        {
            _isVisible.Refresh();
        }
        #endregion


        /// <summary>
        /// A type check on the current state: any state implementing INotNowTutorialState shows the
        /// item, and every other state or a null value hides it.
        /// </summary>
        private bool CalculateIsVisible()
        {
            return _tutorialCurrentStepValueSource.Value is INotNowTutorialState;
        }


        private void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }


        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }


        /// <summary>
        /// Unsubscribes both handlers before disposing the command, then base.Dispose removes the
        /// culture handler.
        /// </summary>
        public override void Dispose()
        {
            _isVisible.Changed -= RaiseIsVisibleChanged;
            _tutorialCurrentStepValueSource.Invalidated -= Invalidated;

            Command?.Dispose();

            base.Dispose();
        }
    }
}
