/*
 * Base view model whose error state also covers the child view models registered with it. The
 * children are kept in a set, and each child's ErrorsChanged is subscribed once. Adding or
 * removing children, or any change in a child, calls UpdateErrors. GetErrors flattens every
 * child's errors into general errors and keeps only this model's own property errors. HasErrors is
 * true if this model or any child has errors, and a refresh also refreshes each child. Dispose
 * detaches all children before the base disposal.
 */
using Common.ViewModels.Validation;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Validation
{
	public abstract class ViewModelWithPropagatedValidation : ViewModelWithValidation
	{
		private readonly HashSet<IViewModelWithValidation> _children = new HashSet<IViewModelWithValidation>();
		
		/// <summary>
		/// Uses the rule-less EmptyValidator, so this model adds no rules of its own.
		/// </summary>
		protected ViewModelWithPropagatedValidation() : base(EmptyValidator.Instance, ValidationMode.OnPropertyChanged)
		{
		}

		protected ViewModelWithPropagatedValidation(IAbstractValidator validator,
			ValidationMode validationMode = ValidationMode.OnPropertyChanged) : base(validator, validationMode)
		{
		}
		
		protected override IErrors GetErrors()
		{
			// Children whose Errors is null are skipped; a child's property errors become plain
			// general errors here.
			var childGeneralErrors = _children
				.Where(c => c.Errors != null)
				.SelectMany(c => c.Errors.GetAllErrors())
				.ToArray();
			
			// Property errors are the only errors that we want to prevent from being propagated.
			// i.e. First name errors shouldn't be propagated from employee to company because otherwise it would
			// appear in the company's errors dictionary while the corresponding property doesn't belong there
			var childPropertyErrors = base.GetErrors().PropertyErrors.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			return new Errors(childGeneralErrors, childPropertyErrors);
		}
		
		protected override void OnRefreshErrorsStart()
		{
			base.OnRefreshErrorsStart();
			foreach (var c in _children)
			{
				c.RefreshErrors();
			}
		}

		protected override bool CalculateHasErrors()
		{
			return base.CalculateHasErrors() || _children.Any(x => x.HasErrors);
		}
		
		/// <summary>
		/// Every change to the children, and every change inside a child, ends here.
		/// </summary>
		private void RaiseHasErrorsChanged()
		{
			UpdateErrors();
		}
		
		protected void AddChildrenForValidation(IViewModelWithValidation childViewModel)
		{
			AddChildForValidation(childViewModel);
			RaiseHasErrorsChanged();
		}

		/// <summary>
		/// The cast makes the call choose the enumerable overload; an uncast array would bind to
		/// this params method again and recurse.
		/// </summary>
		protected void AddChildrenForValidation(params IViewModelWithValidation[] childViewModels)
		{
			AddChildrenForValidation((IEnumerable<IViewModelWithValidation>) childViewModels);
		}

		protected void AddChildrenForValidation(IEnumerable<IViewModelWithValidation> childViewModels)
		{
			// When several children are added, errors are recalculated once after the loop, not
			// once per child.
			foreach (var childViewModel in childViewModels)
			{
				AddChildForValidation(childViewModel);
			}

			RaiseHasErrorsChanged();
		}

		private void AddChildForValidation(IViewModelWithValidation child)
		{
			// Add returns false for a child that is already in the set, so the handler is never
			// attached twice.
			if (_children.Add(child))
			{
				child.ErrorsChanged += OnChildErrorChanged;
			}
		}

		private void OnChildErrorChanged()
		{
			RaiseHasErrorsChanged();
		}

		protected void RemoveChildrenFromValidation(IViewModelWithValidation childToRemove)
		{
			RemoveChildFromValidation(childToRemove);
			RaiseHasErrorsChanged();
		}

		protected void RemoveChildrenFromValidation(IEnumerable<IViewModelWithValidation> childrenToRemove)
		{
			foreach (var childToRemove in childrenToRemove)
			{
				RemoveChildFromValidation(childToRemove);
			}

			RaiseHasErrorsChanged();
		}

		private void RemoveChildFromValidation(IViewModelWithValidation child)
		{
			child.ErrorsChanged -= OnChildErrorChanged;
			_children.Remove(child);
		}

		public override void Dispose()
		{
			// Copies to an array first, because removing from the set while enumerating it would
			// throw.
			RemoveChildrenFromValidation(_children.ToArray());
			base.Dispose();
		}
	}
}
