/*
 * Builds the objects handed out for IFactory requests that take zero to six arguments. When the
 * container calls Create, each FactoryServiceFactory variant returns a small Factory that keeps
 * the component context it was given. Every later call to that Factory's Create resolves TService
 * again through that context, packing any arguments with ParametersProviderFactory in the order
 * they were passed. The variants differ only in the number of arguments.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{
    /// <summary>
    /// Serves IFactory&lt;TService&gt;, which takes no arguments, so each call is a plain Resolve
    /// of TService.
    /// </summary>
    public class FactoryServiceFactory<TService>: IDependencyFactory
    {
        /// <summary>
        /// A new wrapper is made on every call. It holds nothing but the context, so TService is
        /// resolved only when the wrapper's own Create runs.
        /// </summary>
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TService>
        {
            /// <summary>
            /// The context captured at creation; all later resolutions through this factory go
            /// through it.
            /// </summary>
            private readonly IComponentContext _resolutionContext;
            
            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            /// <summary>
            /// The factory caches nothing, so each call goes through the context's normal
            /// resolution of TService.
            /// </summary>
            public TService Create()
            {
                return _resolutionContext.Resolve<TService>();
            }
        }
    }

    /// <summary>
    /// One-argument variant: the argument is wrapped by ParametersProviderFactory and passed along
    /// with the resolve request.
    /// </summary>
    public class FactoryServiceFactory<TParameter, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        /// <summary>
        /// Same shape as the no-argument wrapper; only the Create signature differs.
        /// </summary>
        private class Factory : IFactory<TParameter, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter parameter)
            {
                // For example, Create(42) on an IFactory<int, Foo> resolves Foo with a parameter
                // provider built from 42.
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(parameter));
            }
        }
    }
    
    /// <summary>
    /// Two-argument variant; p1 and p2 keep their order when they are packed into the parameter
    /// provider.
    /// </summary>
    public class FactoryServiceFactory<TParameter1, TParameter2, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TParameter1, TParameter2, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            /// <summary>
            /// Each call packs fresh arguments, so two calls with different values make two
            /// separate resolve requests.
            /// </summary>
            public TService Create(TParameter1 p1, TParameter2 p2)
            {
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2));
            }
        }
    }

    /// <summary>
    /// Three-argument variant, built the same way as the two-argument one.
    /// </summary>
    public class FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TService>: IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TParameter1, TParameter2, TParameter3, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3)
            {
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3));
            }
        }
    }

    /// <summary>
    /// Four-argument variant, built the same way; arguments are passed on in declaration order.
    /// </summary>
    public class FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TParameter4, TService>: IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3, TParameter4 p4)
            {
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4));
            }
        }
    }

    /// <summary>
    /// Five-argument variant, built the same way; arguments are passed on in declaration order.
    /// </summary>
    public class
        FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3, TParameter4 p4, TParameter5 p5)
            {
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4, p5));
            }
        }
    }

    /// <summary>
    /// Six-argument variant, the largest arity served here, built the same way as the others.
    /// </summary>
    public class
        FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TService> :
            IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory : IFactory<TParameter1, TParameter2,
            TParameter3, TParameter4, TParameter5, TParameter6, TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3, TParameter4 p4, TParameter5 p5, TParameter6 p6)
            {
                return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4, p5, p6));
            }
        }
    }
}
