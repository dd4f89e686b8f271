/*
 * Entry point for expected-margin queries. Each call wraps its inputs in a new
 * ExpectedMarginRequest and hands it to the promise factory, whose promise does the validation and
 * the server call.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;
using Common.Domain.Symbols;
using Common.ViewModels.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol.Symbol
{
    public class ExpectedMarginCalculationService : IExpectedMarginCalculationService
    {
        private readonly IFactory<ExpectedMarginRequest, ICalculateExpectedMarginsPromise> _promiseFactory;

        public ExpectedMarginCalculationService(IFactory<ExpectedMarginRequest, ICalculateExpectedMarginsPromise> promiseFactory)
        {
            _promiseFactory = promiseFactory;
        }

        public virtual IPromise<CalculateExpectedMarginsResult> CalculateByStakesAsync([NotNull] IEnumerable<decimal> stakes, long symbolId)
        {
            // Only Stakes is filled and Volumes stays null, which passes the promise's one-of-two
            // check. The enumerable is copied to an array here, so later changes to it do not
            // reach the request. A zero symbolId makes the promise fail at once.
            return _promiseFactory.Create(new ExpectedMarginRequest
            {
                SymbolId = symbolId,
                Stakes = stakes.ToArray()
            });
        }

        public virtual IPromise<CalculateExpectedMarginsResult> CalculateByVolumesAsync([NotNull] IEnumerable<decimal> volumes, long symbolId)
        {
            return _promiseFactory.Create(new ExpectedMarginRequest
            {
                SymbolId = symbolId,
                Volumes = volumes.ToArray()
            });
        }
    }
}
