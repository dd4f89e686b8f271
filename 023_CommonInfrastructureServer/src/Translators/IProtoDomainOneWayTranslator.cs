/*
 * A translator that can report whether an object can be translated yet, request the dependencies
 * it lacks, list them for logging, and signal when that ability changes.
 */
using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Translators;

public interface IProtoDomainOneWayTranslator<in TProto, out TDomain> : ITranslator<TProto, TDomain>
{
    event Action CanTranslateChanged;

    bool CanTranslate(TProto protoObject);
    void RequestDependencies();
    IEnumerable<string> GetMissingDependenciesForLog(TProto protoObject);
}
