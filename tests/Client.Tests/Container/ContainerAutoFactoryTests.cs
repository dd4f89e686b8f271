/*
 * Checks the container's built-in relationship types: IFactory and Func with and without
 * arguments, Lazy, IEnumerable and arrays, and open generics. Every test builds its container
 * through the Build helper. Factory arguments fill the constructor parameters that are not
 * services, and the container resolves the rest. Lifetimes decide whether a factory call yields a
 * new or an existing instance.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Build;
using Xunit;

namespace Client.Tests.Container
{
    public class ContainerAutoFactoryTests
    {
        /// <summary>
        /// Runs the given registrations on a fresh builder and returns the built container, which
        /// each test disposes.
        /// </summary>
        private static IContainer Build(Action<ContainerBuilder> registrations)
        {
            var builder = new ContainerBuilder(10);
            registrations(builder);
            return builder.Build();
        }

        [Fact]
        public void Factory_CreatesWithItsArguments_AndResolvesTheOtherDependencies()
        {
            using var container = Build(b =>
            {
                b.RegisterSingleInstance<Quotes, IQuotes>();
                b.RegisterInstancePerDependency<PriceAlert, IPriceAlert>();
            });
            // No factory is registered; asking for IFactory<string, double, IPriceAlert> is enough
            // for the container to supply one.
            var factory = container.Resolve<IFactory<string, double, IPriceAlert>>();

            // The string and double go to PriceAlert's symbol and price parameters, and IQuotes
            // comes from the container, so both alerts share the one Quotes singleton.
            var first = factory.Create("EURUSD", 1.25);
            var second = factory.Create("GBPUSD", 1.5);

            Assert.Equal("EURUSD", first.Symbol);
            Assert.Equal(1.25, first.Price);
            Assert.Equal("GBPUSD", second.Symbol);
            Assert.Equal(1.5, second.Price);
            Assert.Same(container.Resolve<IQuotes>(), first.Quotes);
            // A Func with the same signature works too: ("USDJPY", 2) yields an alert with that
            // symbol.
            Assert.Equal("USDJPY", container.Resolve<Func<string, double, IPriceAlert>>()("USDJPY", 2).Symbol);
        }

        [Fact]
        public void Factory_InjectedIntoAClass_CreatesInTheScopeOfThatClass()
        {
            using var container = Build(b =>
            {
                b.RegisterSingleInstance<Quotes, IQuotes>();
                b.RegisterInstancePerLifetimeScope<SymbolContext, ISymbolContext>();
                b.RegisterInstancePerDependencyAsSelf<ContextOwner>();
            });
            using var scope = container.BeginLifetimeScope();

            var owner = scope.Resolve<ContextOwner>();
            // The factory came from inside the scope, so the SymbolContext it makes is stored as
            // that scope's instance.
            var context = owner.Factory.Create("EURUSD");

            // Per-scope: later resolves in the scope get the instance the factory made.
            Assert.Same(context, scope.Resolve<ISymbolContext>());
            Assert.Equal("EURUSD", scope.Resolve<ISymbolContext>().Symbol);
            // The scope already holds a SymbolContext, so Create returns it and the "ignored"
            // argument has no effect.
            Assert.Same(context, scope.Create<string, ISymbolContext>("ignored"));
        }

        [Fact]
        public void FactoryWithoutArguments_And_Func_ResolveAnewOnEachCall()
        {
            using var container = Build(b =>
            {
                b.RegisterSingleInstance<Quotes, IQuotes>();
                b.RegisterInstancePerDependency<QuoteReader, IQuoteReader>();
            });

            var factory = container.Resolve<IFactory<IQuoteReader>>();
            var func = container.Resolve<Func<IQuoteReader>>();

            // With a per-dependency registration, each Create and each Func call builds a new
            // QuoteReader.
            Assert.NotSame(factory.Create(), factory.Create());
            Assert.NotSame(func(), func());
        }

        [Fact]
        public void Lazy_CreatesOnFirstValue()
        {
            using var container = Build(b => b.RegisterSingleInstance<Quotes, IQuotes>());
            var created = 0;
            // Counts only creations of Quotes, to show when the singleton is actually built.
            container.DidCreateInstance += type => created += type == typeof(Quotes) ? 1 : 0;

            var lazy = container.Resolve<Lazy<IQuotes>>();
            // Resolving the Lazy itself builds nothing.
            Assert.Equal(0, created);

            // The first Value builds the singleton; the direct resolve and the Lazy share it, so
            // the count is 1, not 2.
            Assert.Same(container.Resolve<IQuotes>(), lazy.Value);
            Assert.Equal(1, created);
        }

        [Fact]
        public void EnumerableAndArray_GiveEveryRegistrationInOrder()
        {
            using var container = Build(b =>
            {
                b.RegisterSingleInstance<Quotes, IQuotes>();
                b.RegisterSingleInstance<BackupQuotes, IQuotes>();
            });

            var all = container.Resolve<IEnumerable<IQuotes>>();
            var array = container.Resolve<IQuotes[]>();

            // Order follows registration, Quotes then BackupQuotes, for both the enumerable and
            // the array.
            Assert.Collection(all, q => Assert.IsType<Quotes>(q), q => Assert.IsType<BackupQuotes>(q));
            Assert.Equal(all, array);
            // A single resolve takes the last registration.
            Assert.IsType<BackupQuotes>(container.Resolve<IQuotes>());
        }

        [Fact]
        public void OpenGenericSingleInstance_IsOnePerClosedType()
        {
            // One open generic registration covers every closed IRepository<T>.
            using var container = Build(b => b.RegisterSingleInstanceGeneric(typeof(Repository<>)).As(typeof(IRepository<>)));

            var ints = container.Resolve<IRepository<int>>();

            Assert.IsType<Repository<int>>(ints);
            // Singleton per closed type: IRepository<int> resolves to the same instance each time,
            // while IRepository<string> gets its own Repository<string>.
            Assert.Same(ints, container.Resolve<IRepository<int>>());
            Assert.IsType<Repository<string>>(container.Resolve<IRepository<string>>());
        }
    }

    public interface IQuotes { }
    public class Quotes : IQuotes { }
    public class BackupQuotes : IQuotes { }

    public interface IPriceAlert
    {
        string Symbol { get; }
        double Price { get; }
        IQuotes Quotes { get; }
    }

    public class PriceAlert : IPriceAlert
    {
        /// <summary>
        /// The service parameter comes first; the two plain parameters are the ones a factory call
        /// supplies.
        /// </summary>
        public PriceAlert(IQuotes quotes, string symbol, double price)
        {
            Quotes = quotes;
            Symbol = symbol;
            Price = price;
        }

        public string Symbol { get; }
        public double Price { get; }
        public IQuotes Quotes { get; }
    }

    public interface ISymbolContext { string Symbol { get; } }

    public class SymbolContext : ISymbolContext
    {
        public SymbolContext(string symbol) => Symbol = symbol;
        public string Symbol { get; }
    }

    public class ContextOwner
    {
        /// <summary>
        /// Takes a factory rather than an ISymbolContext, so the context is made only when Create
        /// is called with a symbol.
        /// </summary>
        public ContextOwner(IFactory<string, ISymbolContext> factory) => Factory = factory;
        public IFactory<string, ISymbolContext> Factory { get; }
    }

    public interface IQuoteReader { }

    public class QuoteReader : IQuoteReader
    {
        /// <summary>
        /// Needs IQuotes, so each new QuoteReader still draws the singleton from the container.
        /// </summary>
        public QuoteReader(IQuotes quotes) { }
    }

    public interface IRepository<T> { }
    public class Repository<T> : IRepository<T> { }
}
