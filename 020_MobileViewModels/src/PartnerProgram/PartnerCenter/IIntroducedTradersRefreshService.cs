/*
 * Adds nothing to IDisposable, so holders release it by disposing.
 */
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IIntroducedTradersRefreshService : IDisposable
    {
    }
}
