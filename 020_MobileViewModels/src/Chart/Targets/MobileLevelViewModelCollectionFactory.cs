/*
 * Turns a target's levels into mobile level view models for one panel. The settings flag chooses
 * either the full level collection or only the levels at the target price or pivot. Each level is
 * then wrapped by kind: the target level gets an interactive view model with a pip distance and an
 * action sheet command. Pivot levels get their own type, and the rest get the plain wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Targets;
using Common.Domain.Trade.Calculations;
using Common.ViewModels.Charts.Targets;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets
{
    [Export(InstanceKind.Single, "Chart", typeof(IMobileLevelViewModelCollectionFactory))]
    public class MobileLevelViewModelCollectionFactory : IMobileLevelViewModelCollectionFactory
    {
        private readonly ILevelViewModelCollectionFactory _levelViewModelCollectionFactory;
        private readonly ILevelViewModelTargetAndPivotCollectionFactory _levelViewModelTargetAndPivotCollectionFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ISelectedTargetService _selectedTargetService;

        public MobileLevelViewModelCollectionFactory(
            ILevelViewModelCollectionFactory levelViewModelCollectionFactory,
            ILevelViewModelTargetAndPivotCollectionFactory levelViewModelTargetAndPivotCollectionFactory,
            IPipsCalculationService pipsCalculationService,
            IPipsFormatService pipsFormatService,
            ISelectedTargetService selectedTargetService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _levelViewModelCollectionFactory = levelViewModelCollectionFactory;
            _levelViewModelTargetAndPivotCollectionFactory = levelViewModelTargetAndPivotCollectionFactory;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _selectedTargetService = selectedTargetService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IEnumerable<IMobileLevelViewModel> Create(IPanelContext panelContext, ITarget target, bool displayAllSupportResistances)
        {
            // ToList creates the wrappers once. A lazy Select would build new instances on each
            // enumeration, so the ones MainThreadTargetViewModel disposes would not be the ones it
            // shows.
            return (displayAllSupportResistances
                    ? _levelViewModelCollectionFactory.Create(target)
                    : _levelViewModelTargetAndPivotCollectionFactory.CreateOnlyTargetAndPivot(target))
                .Select(model => GetMobileLevelViewModel(panelContext, target, model))
                .ToList();
        }

        private MobileLevelViewModel GetMobileLevelViewModel(IPanelContext panelContext, ITarget target, ILevelViewModel levelViewModel)
        {
            // Checked before IsPivot, so a level that is both the target and the pivot becomes a
            // TargetLevelViewModel.
            if (levelViewModel.IsTarget)
            {
                return new TargetLevelViewModel(target, panelContext, levelViewModel,
                    _pipsCalculationService, _pipsFormatService,
                    _selectedTargetService, _mobileRelayCommandFactory);
            }

            if (levelViewModel.IsPivot)
            {
                return new PivotLevelViewModel(panelContext, levelViewModel);
            }
            
            return new MobileLevelViewModel(panelContext, levelViewModel);
        }
    }
    
    /// <summary>
    /// Adds no members; it only gives pivot levels a type of their own, apart from the other
    /// levels.
    /// </summary>
    public class PivotLevelViewModel : MobileLevelViewModel
    {
        public PivotLevelViewModel(IPanelContext panelContext, ILevelViewModel levelViewModel) : base(panelContext,
            levelViewModel)
        {
        }
    }
}
