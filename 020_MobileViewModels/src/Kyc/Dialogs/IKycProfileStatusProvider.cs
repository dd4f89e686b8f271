/*
 * Profile status provider with ready status and a Changed event. StoreStatus and IsStatusChanged
 * work with a stored status.
 */
using System;

using Common.Domain.Application.Ready;
using Common.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycProfileStatusProvider : IReadyStatusProvider
    {
        Status Status { get; }
        
        event Action Changed;

        bool IsStatusChanged { get; }

        void StoreStatus();
    }
}
