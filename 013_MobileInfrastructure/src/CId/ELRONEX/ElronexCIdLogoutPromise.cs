/*
 * Supplies an ICIdLogoutPromise whose constructor passes PromiseResult.Success to the base
 * Promise, so the logout result is already successful when the object is created.
 */
using System;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexCIdLogoutPromise : Promise<PromiseResult>, ICIdLogoutPromise
    {
        [Obsolete("Use async await instead")]
        public ElronexCIdLogoutPromise() : base(PromiseResult.Success)
        {
        }
    }
}
