using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Xunit;

namespace Client.Tests.Mvvm
{
    /// <summary>
    /// The stand-in for MvvmCross (stubs/MvvmCross) carries the view models' change notification.
    /// The project's own view models do not compile yet, so a small view model is written here the
    /// way they are written (SetProperty in a setter, RaisePropertyChanged(() => X) for a derived
    /// property).
    /// </summary>
    public class MvxNotifyPropertyChangedTests
    {
        [Fact]
        public void PropertyChange_ReachesSubscriber_WithPropertyName_AndUnchangedValueRaisesNothing()
        {
            var viewModel = new QuoteViewModel();
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, args) =>
            {
                Assert.Same(viewModel, sender);
                raised.Add(args.PropertyName);
            };

            viewModel.Bid = 1.25m;
            viewModel.Bid = 1.25m;

            Assert.Equal(new[] { nameof(QuoteViewModel.Bid), nameof(QuoteViewModel.Spread) }, raised);
        }

        private sealed class QuoteViewModel : MvxViewModel
        {
            private decimal _bid;

            public decimal Bid
            {
                get => _bid;
                set
                {
                    if (SetProperty(ref _bid, value))
                    {
                        RaisePropertyChanged(() => Spread);
                    }
                }
            }

            public decimal Spread => 1.5m - _bid;
        }
    }
}
