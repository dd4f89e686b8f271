/*
 * Creates filter group view models that all share one option view model factory.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter
{
	/// <summary>
	/// Single; every group it creates shares the same option view model factory.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IFilterGroupViewModelFactory))]
	public class FilterGroupViewModelFactory : IFilterGroupViewModelFactory
	{
		private readonly IBlotterFilterOptionViewModelFactory _optionViewModelFactory;

		public FilterGroupViewModelFactory(IBlotterFilterOptionViewModelFactory optionViewModelFactory)
		{
			_optionViewModelFactory = optionViewModelFactory;
		}

		/// <summary>
		/// Each call returns a new BlotterFilterGroupViewModel that subscribes to every option's
		/// ValueChanged. The caller must Dispose it to detach.
		/// </summary>
		public ICheckBoxTreeGroupViewModel Create(string title, params IFilterOption[] options)
		{
			return new BlotterFilterGroupViewModel(title, options, _optionViewModelFactory);
		}
	}
}
