/*
 * Presents a login event as a blotter card. The constructor copies the application, device, city
 * and IP address from the item, builds a title from the configured ID name, and wraps the location
 * in a MapCoordinate. It also exposes the sign-in time as a thread-safe formatted value. A
 * manage-sessions command comes from a shared factory with an analytics listener attached, and
 * Dispose releases the time source and the command before the base class.
 */
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Blotter.Items.PellaroLogin
{
    public class PellaroLoginItemViewModel : BlotterItemViewModelBase, IPellaroLoginItemViewModel
    {
        public PellaroLoginItemViewModel(IPellaroLoginItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBuildConfiguration buildConfiguration,
            IUserTimeFormattedValueSourceFactory userTimeFormattedValueSourceFactory,
            IManageAccountCommandFactory manageAccountCommandFactory, IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Application = item.Application;
            Device = item.Device;
            City = item.City;
            IpAddress = item.IpAddress;
            Title = string.Format(MobileStrings._0_LogIn, buildConfiguration.CTraderIdName);
            // The city is stored both in the City property and inside the coordinate, so a map
            // view has its label without reading the card.
            Coordinate = new MapCoordinate(item.Latitude, item.Longitude, item.City);

            // The item's UTC time is turned into a value source formatted for the user and wrapped
            // for thread-safe binding. It holds resources, which Dispose releases.
            SignInTimeViewModel = userTimeFormattedValueSourceFactory
                .Create(item.UtcItemTime)
                .ToThreadSafeViewModel();

            // Each execution of the command also tracks a tap carrying this card's id and analytic
            // type.
            ManageSessionsCommand = manageAccountCommandFactory.CreateManageSessionsCommand().AddOnExecuteListener(() =>
            {
                analyticService.Track(new ManageSessionsTapAnalyticEvent(ItemId, AnalyticItemType));
            });
        }

        public IMobileCommand ManageSessionsCommand { get; }
        public MapCoordinate Coordinate { get; }
        public string Application { get; }
        public string Device { get; }
        public string City { get; }
        public string IpAddress { get; }
        public string Title { get; }
        public IThreadSafeValueSourceViewModel<string> SignInTimeViewModel { get; }

        public override void Dispose()
        {
            SignInTimeViewModel.Dispose();
            ManageSessionsCommand.Dispose();
            base.Dispose();
        }
    }
}
