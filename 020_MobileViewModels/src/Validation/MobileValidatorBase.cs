/*
 * Base for validators that collect per-property rules for one view model type and evaluate them on
 * request. Subclasses register rules with AddRule, which records the property name and its error
 * function and raises RulesChanged. GetErrors checks the argument, runs every rule in registration
 * order and keeps the non-empty results as ValidationError entries. SuspendValidation and
 * ResumeValidation toggle a flag that makes GetErrors return an empty list, and they also raise
 * RulesChanged so listeners query again.
 */
using Common.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Validation
{
	public abstract class MobileValidatorBase<TViewModel> : IAbstractValidator
	{
		/// <summary>
		/// Returned while validation is suspended; there is one list per closed generic type,
		/// shared by all of its instances.
		/// </summary>
		private static readonly List<ValidationError> _noErrors = new List<ValidationError>();
		/// <summary>
		/// Holds the names that have a rule or were added as dependent properties; a name that is
		/// added again is stored once.
		/// </summary>
		private readonly HashSet<string> _propertiesIncludedInValidation = new HashSet<string>();
		private readonly List<ValidationFunctionWrapper> _validatorFunctions = new List<ValidationFunctionWrapper>();

		private bool _isValidationActive = true;

		/// <summary>
		/// Error functions return this for a passing rule; GetErrors drops both null and empty
		/// results.
		/// </summary>
		protected const string NoError = null;
		public event Action RulesChanged;

		public bool IsPropertyIncludedInValidation(string propertyName)
		{
			return _propertiesIncludedInValidation.Contains(propertyName);
		}

		public IEnumerable<string> GetAllPropertiesIncludedInValidation()
		{
			return _propertiesIncludedInValidation;
		}
		
		public IReadOnlyCollection<ValidationError> GetErrors(object viewModel)
		{
			if (viewModel == null)
			{
				throw new ArgumentNullException(nameof(viewModel));
			}

			// This check runs before the suspension check, so a view model of the wrong type
			// throws even while validation is suspended.
			if (!(viewModel is TViewModel))
			{
				throw new ArgumentException($"Argument {nameof(viewModel)} must be of type {typeof(TViewModel).Name} but is of type {viewModel.GetType().Name}");
			}

			if (!_isValidationActive)
			{
				return _noErrors;
			}

			var castedViewModel = (TViewModel) viewModel;

			// Each rule runs once per call, so several rules on one property can yield several
			// errors for it.
			return _validatorFunctions.Select(validationFunction => new
					{
						validationFunction,
						validationError = validationFunction.ErrorFunction(castedViewModel)
					})
					.Where(a => !string.IsNullOrEmpty(a.validationError))
					.Select(a => new ValidationError(a.validationFunction.PropertyName, a.validationError))
					.ToArray();
		}

		public void SuspendValidation()
		{
			_isValidationActive = false;
			RaiseRulesChanged();
		}

		public void ResumeValidation()
		{
			_isValidationActive = true;
			RaiseRulesChanged();
		}

		protected void AddRule(string propertyName, ErrorFunc errorFunction)
		{
			_propertiesIncludedInValidation.Add(propertyName);
			_validatorFunctions.Add(new ValidationFunctionWrapper(propertyName, errorFunction));
			RaiseRulesChanged();
		}

		/// <summary>
		/// Includes a property in validation without adding a rule, so GetErrors never reports an
		/// error for it.
		/// </summary>
		protected void AddDependentProperty(string propertyName)
		{
			_propertiesIncludedInValidation.Add(propertyName);
			RaiseRulesChanged();
		}

		protected void AddRule<TResult>(Expression<Func<TViewModel, TResult>> propertyExpression,
			ErrorFunc errorFunction)
		{
			AddRule(propertyExpression.GetName(), errorFunction);
		}

		/// <summary>
		/// Virtual so that subclasses can defer the notification, as the throttled validator does.
		/// </summary>
		protected virtual void RaiseRulesChanged()
		{
			RulesChanged.Raise();
		}

		protected delegate string ErrorFunc(TViewModel viewModel);

		private class ValidationFunctionWrapper
		{
			public ValidationFunctionWrapper(string propertyName, ErrorFunc errorFunction)
			{
				PropertyName = propertyName;
				ErrorFunction = errorFunction;
			}

			public string PropertyName { get; }
			public ErrorFunc ErrorFunction { get; }
		}
	}
}
