/*
 * Holds the selected AppKind as a settable property with a Changed event.
 */
using System;
using Mobile.Domain.Services.App;

namespace Mobile.Domain.Services.Apps
{
    public interface ICurrentAppService
    {
        AppKind SelectedApp { get; set; }
        event Action Changed;
    }
}
