/*
 * Caches conversion-symbol promises per from/to asset pair on top of an inner provider, so
 * repeated requests for the same pair share one promise. Readiness comes from the inner provider
 * through the base wrapper. Each readiness change of the inner provider drops all cached promises,
 * so later requests go to the inner provider again. Keys compare assets by reference.
 */
using System;
using System.Collections.Concurrent;
using Common.Domain.Promises;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Symbols
{
    [Export(InstanceKind.Single, typeof(ISymbolsForConversionCachedProvider))]
    public class SymbolsForConversionCachedProvider : ReadyStatusWrapper, ISymbolsForConversionCachedProvider
    {
        private readonly ISymbolsForConversionProvider _symbolsForConversionProvider;
        private readonly ConcurrentDictionary<SymbolConversionKey, IPromise<GetSymbolsForConversionResult>> _promisesMap = 
            new ConcurrentDictionary<SymbolConversionKey, IPromise<GetSymbolsForConversionResult>>();
        
        public SymbolsForConversionCachedProvider(ISymbolsForConversionProvider symbolsForConversionProvider)
            : base(symbolsForConversionProvider)
        {
            _symbolsForConversionProvider = symbolsForConversionProvider;
            _symbolsForConversionProvider.IsReadyChanged += OnInnerProviderIsReadyChanged;
        }

        public override void Dispose()
        {
            _symbolsForConversionProvider.IsReadyChanged -= OnInnerProviderIsReadyChanged;

            base.Dispose();
        }

        public IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            // ConcurrentDictionary.GetOrAdd may run PromiseFactory more than once when first
            // requests for a key race, but only one promise is stored and returned to every
            // caller.
            return _promisesMap.GetOrAdd(
                new SymbolConversionKey(from, to),
                PromiseFactory);
        }

        private void OnInnerProviderIsReadyChanged()
        {
            // Clears on any readiness change, whether to ready or not ready, including promises
            // that have not settled yet.
            _promisesMap.Clear();
        }

        private IPromise<GetSymbolsForConversionResult> PromiseFactory(SymbolConversionKey key)
        {
            return _symbolsForConversionProvider.Get(key.From, key.To);
        }

        private sealed class SymbolConversionKey : IEquatable<SymbolConversionKey>
        {
            public SymbolConversionKey(IAsset from, IAsset to)
            {
                From = @from;
                To = to;
            }

            public IAsset From { get; }

            public IAsset To { get; }

            public override bool Equals(object obj)
            {
                return Equals(obj as SymbolConversionKey);
            }

            public bool Equals(SymbolConversionKey other)
            {
                if (other == null)
                {
                    return false;
                }

                // Reference equality: two distinct IAsset objects that describe the same asset
                // make different keys.
                return ReferenceEquals(From, other.From) && ReferenceEquals(To, other.To);
            }

            // ReSharper disable NonReadonlyMemberInGetHashCode
            public override int GetHashCode()
            {
                unchecked
                {
                    // Combines both hashes with the 397 multiplier, so that swapping from and to
                    // usually gives a different hash; equal-reference keys always hash alike.
                    return ((From != null ? From.GetHashCode() : 0) * 397) ^ (To != null ? To.GetHashCode() : 0);
                }
            }
        }
    }
}
