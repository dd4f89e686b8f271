/*
 * Checks how the container fails. Circular and missing dependencies are wrapped in
 * ResolutionSequenceException together with the chain of types being resolved. An unregistered
 * service fails at top level, and use after disposal throws. Invalid types and registrations are
 * caught at Build or at registration. ChickenService and EggService need each other, which sets up
 * the cycle and, with only one of them registered, the missing dependency.
 */
using System;
using Core.Container;
using Core.Container.Build;
using Core.Container.Registration;
using Core.Container.Storage;
using Xunit;

namespace Client.Tests.Container
{
    public class ContainerErrorTests
    {
        [Fact]
        public void CircularDependency_IsReportedWithTheResolutionSequence()
        {
            var builder = new ContainerBuilder(10);
            builder.RegisterSingleInstance<ChickenService, IChicken>();
            builder.RegisterSingleInstance<EggService, IEgg>();
            using var container = builder.Build();

            // The cycle IChicken to IEgg to IChicken is caught when IChicken is requested a second
            // time inside its own resolution.
            var exception = Assert.Throws<ResolutionSequenceException>(() => container.Resolve<IChicken>());

            Assert.IsType<CircularDependencyException>(exception.InnerException);
            Assert.Equal(new[] { typeof(IChicken), typeof(IEgg), typeof(IChicken) }, exception.ResolvedTypesReversedSequence);
        }

        [Fact]
        public void UnregisteredService_ThrowsEmptyRegistration()
        {
            // With nothing registered, the top-level failure is thrown as is, not wrapped.
            using var container = new ContainerBuilder(10).Build();

            var exception = Assert.Throws<EmptyRegistrationException>(() => container.Resolve<IEgg>());

            Assert.Equal(typeof(IEgg), exception.MissingService);
        }

        [Fact]
        public void MissingDependency_IsWrappedWithTheTypeThatNeededIt()
        {
            var builder = new ContainerBuilder(10);
            builder.RegisterInstancePerDependency<EggService, IEgg>();
            using var container = builder.Build();

            var exception = Assert.Throws<ResolutionSequenceException>(() => container.Resolve<IEgg>());

            // EggService's constructor needs IChicken, which is not registered; the sequence names
            // only IEgg, the type that needed it.
            Assert.Equal(typeof(IChicken), Assert.IsType<EmptyRegistrationException>(exception.InnerException).MissingService);
            Assert.Equal(new[] { typeof(IEgg) }, exception.ResolvedTypesReversedSequence);
        }

        [Fact]
        public void ResolveAfterDispose_Throws_ForTheScopeAndItsChildren()
        {
            var builder = new ContainerBuilder(10);
            builder.RegisterSingleInstance<Quotes, IQuotes>();
            var container = builder.Build();
            var scope = container.BeginLifetimeScope();

            // Disposing the root also makes the child scope unusable, and no new scope can be
            // started.
            container.Dispose();

            Assert.Throws<LifetimeScopeDisposedException>(() => container.Resolve<IQuotes>());
            Assert.Throws<LifetimeScopeDisposedException>(() => scope.Resolve<IQuotes>());
            Assert.Throws<LifetimeScopeDisposedException>(() => container.BeginLifetimeScope());
        }

        [Fact]
        public void Build_Fails_ForATypeWithSeveralPublicConstructors()
        {
            var builder = new ContainerBuilder(10);
            builder.RegisterSingleInstance<TwoConstructors, IQuotes>();

            // Registration succeeds; the check for two public constructors fails only at Build.
            Assert.Throws<InvalidOperationException>(() => builder.Build());
        }

        [Fact]
        public void Registration_AsAServiceTheTypeDoesNotImplement_IsRejected()
        {
            var builder = new ContainerBuilder(10);

            // The check runs in As<IEgg> itself, because Quotes does not implement IEgg.
            Assert.Throws<InvalidRegistrationException>(() => builder.RegisterSingleInstance<Quotes>().As<IEgg>());
        }
    }

    public interface IChicken { }
    public interface IEgg { }

    public class ChickenService : IChicken
    {
        public ChickenService(IEgg egg) { }
    }

    public class EggService : IEgg
    {
        public EggService(IChicken chicken) { }
    }

    public class TwoConstructors : IQuotes
    {
        public TwoConstructors() { }
        public TwoConstructors(IChicken chicken) { }
    }
}
