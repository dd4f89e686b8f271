/*
 * Turns an inner section state calculator's three flags into one SectionState, and re-raises any
 * flag change as a single StateChanged event. Provider registration and Reset pass straight
 * through to the inner calculator, which this class creates and disposes. Each consumer gets its
 * own instance.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    [Export(InstanceKind.PerDependency, typeof(IAggregatedSectionStateCalculator))]
    public class AggregatedSectionStateCalculator : IAggregatedSectionStateCalculator
    {
        private readonly ISectionStateCalculator _sectionStateCalculator;

        public AggregatedSectionStateCalculator(IFactory<ISectionStateCalculator> sectionStateCalculatorFactory)
        {
            _sectionStateCalculator = sectionStateCalculatorFactory.Create();
            _sectionStateCalculator.IsCompletedChanged += OnIsCompletedChanged;
            _sectionStateCalculator.HasErrorsChanged += OnHasErrorChanged;
            _sectionStateCalculator.HasWarningsChanged += OnHasWarningsChanged;
        }

        /// <summary>
        /// All three handlers raise the same parameterless event. Listeners re-read State to learn
        /// the new value, which may equal the old one.
        /// </summary>
        private void OnHasErrorChanged()
        {
            StateChanged.Raise();
        }

        private void OnHasWarningsChanged()
        {
            StateChanged.Raise();
        }

        private void OnIsCompletedChanged()
        {
            StateChanged.Raise();
        }

        public SectionState State
        {
            // Priority is Error, then Warning, then Completed, else Draft. A section with
            // HasErrors and IsCompleted both true is Error, and one with no flag set is Draft.
            get
            {
                if (_sectionStateCalculator.HasErrors)
                {
                    return SectionState.Error;
                }

                if (_sectionStateCalculator.HasWarnings)
                {
                    return SectionState.Warning;
                }

                if (_sectionStateCalculator.IsCompleted)
                {
                    return SectionState.Completed;
                }

                return SectionState.Draft;
            }
        }

        public event Action StateChanged;

        public void AddStateProvider(IPropertyStateProvider stateProvider)
        {
            _sectionStateCalculator.AddStateProvider(stateProvider);
        }

        public void RemoveStateProvider(IPropertyStateProvider stateProvider)
        {
            _sectionStateCalculator.RemoveStateProvider(stateProvider);
        }

        public void Reset()
        {
            _sectionStateCalculator.Reset();
        }

        public void Dispose()
        {
            // Unhooks before disposing the inner calculator, so no flag change reaches this
            // instance afterwards.
            _sectionStateCalculator.IsCompletedChanged -= OnIsCompletedChanged;
            _sectionStateCalculator.HasErrorsChanged -= OnHasErrorChanged;
            _sectionStateCalculator.HasWarningsChanged -= OnHasWarningsChanged;
            
            _sectionStateCalculator.Dispose();
        }
    }
}
