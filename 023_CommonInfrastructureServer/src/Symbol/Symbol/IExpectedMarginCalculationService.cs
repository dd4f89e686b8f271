/*
 * Computes expected margins for one symbol over a sequence of amounts, which can be given either
 * as volumes or as stakes. Both methods return a promise of CalculateExpectedMarginsResult.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.ViewModels.Symbols;

namespace Common.Infrastructure.Server.Symbol.Symbol
{
    public interface IExpectedMarginCalculationService
    {
        IPromise<CalculateExpectedMarginsResult> CalculateByVolumesAsync(IEnumerable<decimal> volumes, long symbolId);
        IPromise<CalculateExpectedMarginsResult> CalculateByStakesAsync(IEnumerable<decimal> stakes, long symbolId);
    }
}
