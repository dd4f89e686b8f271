/*
 * A checkbox tree item that shows one filter option. IsChecked is a calculated field that reads
 * the option's Value and refreshes whenever the option raises ValueChanged. The toggle command
 * flips the option's Value, and Dispose removes the subscription.
 */
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
    [UsedImplicitly( ImplicitUseTargetFlags.WithMembers )]
    public class BlotterFilterOptionViewModel : ViewModel, ISimpleCheckBoxTreeItemViewModel
    {
        private readonly ICalculatedField< bool > _isCheckedField;
        private readonly IFilterOption _option;

        public BlotterFilterOptionViewModel( IFilterOption option )
        {
            _option = option;
            _isCheckedField = this.CreateCalculatedField( nameof( IsChecked ), () => _option.Value );
            // Without this subscription IsChecked would keep its first value, because the
            // calculated field reads the option only when refreshed.
            _option.ValueChanged += _isCheckedField.Refresh;

            // The checkbox is not set directly. Writing the option raises ValueChanged, and that
            // refreshes IsChecked.
            ToggleIsCheckedCommand = new MobileRelayCommand( () => { _option.Value = !_option.Value;
            } );
        }

        public string Title => _option.Title;

        public bool IsChecked => _isCheckedField.Value;

        public IMobileCommand ToggleIsCheckedCommand { get; }


        public virtual void Dispose()
        {
            _option.ValueChanged -= _isCheckedField.Refresh;
            ToggleIsCheckedCommand.Dispose();
        }
    }
}
