/*
 * Boolean switch row that holds its state in a mutable field and forwards every change to the
 * supplied setter. ChangeValueCommand flips the value through the Value property. The flip
 * therefore takes the same path as a direct assignment and reaches the setter too. Dispose
 * releases the command and the field.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public class SwitchBooleanParameterViewModel : ViewModel, INamedParameterViewModel
	{
		private readonly Action<bool> _setValue;
		private readonly IMobileThreadSafeField<bool> _value;

		public SwitchBooleanParameterViewModel(bool value, string name, Action<bool> setValue,
			IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_setValue = setValue;
			Name = name;
			_value = MobileThreadSafeFields.CreateMutable(this, value, OnValueChanged);
			ChangeValueCommand = mobileRelayCommandFactory.Create(ChangeValue);
		}

		public IMobileCommand ChangeValueCommand { get; }

		public bool Value
		{
			get => _value.Get();
			set => _value.Set(value);
		}

		public string Name { get; }

		private void ChangeValue()
		{
			Value = !Value;
		}

		/// <summary>
		/// Every change the field reports reaches the caller's setter, which in the factories
		/// writes a drawing property.
		/// </summary>
		private void OnValueChanged(bool latestValue)
		{
			_setValue.Invoke(latestValue);
		}

		public void Dispose()
		{
			ChangeValueCommand.Dispose();
			_value.Dispose();
		}
	}
}
