/*
 * Disposable source of full bank requisites, exposed as observable repository items.
 */
using System;
using Common.Domain.Repositories.Collections;
using Core.GuiSettings.Model.FundsManagement;

namespace Common.Domain.Repositories.FundsManagement
{
    public interface IBankDetailsRepository : IDisposable
    {
        IRepositoryItems<FullBankRequisite> Requisites { get; }
    }
}
