/*
 * Aggregates property state providers into three section flags. The section is completed when no
 * provider is blank, and has errors or warnings when any provider has one. Adding a provider
 * updates the flags incrementally, while provider events, removal and reset recompute them over
 * the whole list. Each setter raises its event only on an actual change. Dispose detaches from and
 * disposes the providers still in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Mobile.ViewModels.Kyc.Properties.State;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections.State
{
	[Export(InstanceKind.PerDependency, typeof(ISectionStateCalculator))]
	public class SectionStateCalculator : ISectionStateCalculator
	{
		private readonly LinkedList<IPropertyStateProvider> _providers = new LinkedList<IPropertyStateProvider>();
		/// <summary>
		/// Starts true because an empty set of providers counts as complete, matching All over an
		/// empty list.
		/// </summary>
		private bool _isCompleted = true;
		private bool _hasErrors;
		private bool _hasWarnings;

		public event Action IsCompletedChanged;
		public bool IsCompleted
		{
			get { return _isCompleted; }
			private set
			{
				if (_isCompleted == value)
					return;

				_isCompleted = value;
				IsCompletedChanged.Raise();
			}
		}

		public event Action HasWarningsChanged;
		public bool HasErrors
		{
			get { return _hasErrors; }
			private set
			{
				if (_hasErrors == value)
					return;

				_hasErrors = value;
				HasErrorsChanged.Raise();
			}
		}

		public event Action HasErrorsChanged;
		public bool HasWarnings
		{
			get { return _hasWarnings; }
			private set
			{
				if (_hasWarnings == value)
					return;

				_hasWarnings = value;
				HasWarningsChanged.Raise();
			}
		}

		public void AddStateProvider(IPropertyStateProvider stateProvider)
		{
			_providers.AddLast(stateProvider);

			stateProvider.IsBlankChanged += OnStateProviderIsBlankChanged;
			stateProvider.HasErrorChanged += OnStateProviderHasErrorChanged;
			stateProvider.HasWarningChanged += OnStateProviderHasWarningChanged;

			// Incremental combination without rescanning. If IsCompleted is true and a blank
			// provider is added, it becomes false; adding a provider with no error leaves
			// HasErrors unchanged.
			IsCompleted = IsCompleted && stateProvider.IsBlank == false;
			HasErrors = HasErrors || stateProvider.HasError;
			HasWarnings = HasWarnings || stateProvider.HasWarning;
		}

		private void OnStateProviderHasWarningChanged()
		{
			UpdateHasWarnings();
		}

		private void UpdateHasWarnings()
		{
			HasWarnings = CalculateHasWarnings();
		}


		private bool CalculateHasWarnings()
		{
			return _providers.Any(provider => provider.HasWarning);
		}

		/// <summary>
		/// Removal recomputes all three flags from the remaining providers.
		/// </summary>
		public void RemoveStateProvider(IPropertyStateProvider stateProvider)
		{
			_providers.Remove(stateProvider);

			UpdateHasErrors();
			UpdateIsCompleted();
			UpdateHasWarnings();
		}

		/// <summary>
		/// After emptying the list, the recomputation gives IsCompleted true and both HasErrors and
		/// HasWarnings false.
		/// </summary>
		public void Reset()
		{
			while (_providers.Any())
			{
				_providers.RemoveFirst();
			}

			UpdateHasErrors();
			UpdateHasWarnings();
			UpdateIsCompleted();
		}

		private bool CalculateIsCompleted()
		{
			return _providers.All(provider => provider.IsBlank == false);
		}


		private bool CalculateHasErrors()
		{
			return _providers.Any(provider => provider.HasError);
		}

		private void OnStateProviderHasErrorChanged()
		{
			UpdateHasErrors();
		}

		private void UpdateHasErrors()
		{
			HasErrors = CalculateHasErrors();
		}

		private void OnStateProviderIsBlankChanged()
		{
			UpdateIsCompleted();
		}

		private void UpdateIsCompleted()
		{
			IsCompleted = CalculateIsCompleted();
		}

		/// <summary>
		/// Only providers still in the list are detached and disposed, so providers taken out
		/// earlier by Remove or Reset are not touched here.
		/// </summary>
		public void Dispose()
		{
			foreach (var statsProvider in _providers)
			{
				statsProvider.IsBlankChanged -= OnStateProviderIsBlankChanged;
				statsProvider.HasErrorChanged -= OnStateProviderHasErrorChanged;
				statsProvider.HasWarningChanged -= OnStateProviderHasWarningChanged;
				statsProvider.Dispose();
			}
		}
	}
}
