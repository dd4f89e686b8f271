/*
 * Contract for marking batches of symbol ids as subscribed or unsubscribed.
 */
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Symbol;

public interface IIsSymbolSubscribedChanger
{
    void MarkAsSubscribed(IEnumerable<long> symbolIds);

    void MarkAsUnsubscribed(IEnumerable<long> symbolIds);
}
