/*
 * Records the chain of service types being resolved when a failure occurred, and prints that chain
 * ahead of the usual exception text.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Extensions;

namespace Core.Container.Registration;

using System;

public class ResolutionSequenceException : RuntimeContainerException
{
    public List<Type> ResolvedTypesReversedSequence { get; } = new();

    public ResolutionSequenceException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public override string ToString()
    {
        // Types are added innermost first, so reversing prints a list of [C, B, A] as A -> B -> C.
        var reversedSequenceAsString = ResolvedTypesReversedSequence.AsEnumerable().Reverse().JoinToString(" -> ");
        return $"Resolution sequence error. Can not resolve: {reversedSequenceAsString} \n" + base.ToString();
    }
}
