/*
 * Lists the available bottom menu app kinds and gives a title for each.
 */
using System.Collections.Generic;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Apps
{
    public interface IBottomMenuProvider
    {
        IEnumerable<AppKind> AvailableAppKinds { get; }
        string GetTitle(AppKind appKind);
    }
}
