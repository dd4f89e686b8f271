/*
 * Holds deposit limits and preset deposit amounts, with a higher cap and a longer preset list for
 * JPY, chosen through Asset.IsJPY.
 */
using System.Linq;
using Common.Domain.Symbols;

namespace Common.ViewModels.Login;

public static class DepositConstants
{
    public const decimal DepositMin = 0.00000001m;
    public const decimal DepositMax = 1000000m;

    public const decimal DepositMaxJpy = 100000000;

    private static readonly decimal[] _depositsDefault = [
            1000, 3000, 5000, 10000, 25000, 50000, 100000, 500000, 1000000
        ];

    /// <summary>
    /// Nine default amounts plus four larger ones, thirteen in all, ending at DepositMaxJpy.
    /// </summary>
    private static readonly decimal[] _depositsForJpy =
        _depositsDefault
            .Append(5000000).Append(10000000).Append(50000000).Append(DepositMaxJpy)
            .ToArray();

    /// <summary>
    /// Each call returns the shared static array itself, not a copy.
    /// </summary>
    public static decimal[] GetDefaultDeposits(string forAsset) =>
        Asset.IsJPY(forAsset) ? _depositsForJpy : _depositsDefault;

    public static decimal GetDepositMax(string forAsset) =>
        Asset.IsJPY(forAsset) ? DepositMaxJpy : DepositMax;
}
