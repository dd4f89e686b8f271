/*
 * Treats two transactions as equal when their Ids match, and hashes by Id alone so hash-based
 * collections agree with Equals. A null on either side, even on both, makes Equals false.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
    public class TransactionComparer : IEqualityComparer<ITransaction>
    {
        public bool Equals(ITransaction x, ITransaction y)
        {
            if (x == null)
            {
                return false;
            }

            if (y == null)
            {
                return false;
            }

            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }

            return x.Id == y.Id;
        }

        public int GetHashCode(ITransaction obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
