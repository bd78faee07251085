// Stand-in for DryIoc (the IoC container library, not served): the container, registration and
// resolution members that the parts call. Registrations are kept per service type; a resolve
// creates the implementation through its public constructor, resolving each parameter from the
// container, and keeps it when its reuse is a singleton.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public enum IfUnresolved
    {
        Throw
    }

    public interface IReuse
    {
    }

    public static class Reuse
    {
        public static readonly IReuse Transient = new ReuseKind();
        public static readonly IReuse Singleton = new ReuseKind();

        private sealed class ReuseKind : IReuse
        {
        }
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message) : base(message)
        {
        }
    }

    public interface IResolver
    {
        object Resolve(Type serviceType, IfUnresolved ifUnresolved);
    }

    public interface IResolverContext : IResolver
    {
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse);

        bool IsRegistered(Type serviceType);
    }

    public interface IContainer : IResolverContext, IRegistrator
    {
    }

    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Func<IResolverContext, object> Factory;
            public bool IsSingleton;
            public bool IsCreated;
            public object Instance;
        }

        private readonly Dictionary<Type, Registration> _registrations = new();
        private readonly object _lock = new();

        /// <summary>
        /// A later registration of the same service type replaces the earlier one.
        /// </summary>
        public void Register(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse)
        {
            lock (_lock)
            {
                _registrations[serviceType] = new Registration { Factory = factory, IsSingleton = reuse == Reuse.Singleton };
            }
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_lock)
            {
                return _registrations.ContainsKey(serviceType);
            }
        }

        /// <summary>
        /// The ifUnresolved argument is not read: a type with no registration always throws
        /// ContainerException, as DryIoc does for IfUnresolved.Throw, which is the only value this
        /// stub defines.
        /// </summary>
        public object Resolve(Type serviceType, IfUnresolved ifUnresolved)
        {
            Registration registration;
            lock (_lock)
            {
                _registrations.TryGetValue(serviceType, out registration);
            }

            if (registration == null)
            {
                throw new ContainerException($"Unable to resolve {serviceType.FullName}: it is not registered.");
            }

            if (!registration.IsSingleton)
            {
                return registration.Factory(this);
            }

            // One instance per container; it is created on first resolve, with the lock held so
            // that two threads do not build two instances.
            lock (registration)
            {
                if (!registration.IsCreated)
                {
                    registration.Instance = registration.Factory(this);
                    registration.IsCreated = true;
                }
                return registration.Instance;
            }
        }

        /// <summary>
        /// Builds an implementation through its public constructor with the most parameters that
        /// are all registered, resolving each parameter.
        /// </summary>
        internal static object CreateInstance(IResolverContext context, Type implementationType)
        {
            var registrator = context as IRegistrator;
            // DryIoc's default rules throw when a type has more than one public constructor, but
            // this stub chooses among several, so a type that resolves here can still fail under
            // DryIoc's defaults.
            var constructor = implementationType.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => registrator != null && registrator.IsRegistered(p.ParameterType)));

            if (constructor == null)
            {
                throw new ContainerException($"Unable to resolve {implementationType.FullName}: no public constructor whose parameters are all registered.");
            }

            var arguments = constructor.GetParameters()
                .Select(p => context.Resolve(p.ParameterType, IfUnresolved.Throw))
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null)
            where TImplementation : TService
        {
            registrator.Register(typeof(TService), c => Container.CreateInstance(c, typeof(TImplementation)), reuse ?? Reuse.Transient);
        }

        public static void Register<TService>(this IRegistrator registrator, IReuse reuse = null)
        {
            registrator.Register(typeof(TService), c => Container.CreateInstance(c, typeof(TService)), reuse ?? Reuse.Transient);
        }

        public static void RegisterInstance<TService>(this IRegistrator registrator, TService instance)
        {
            registrator.Register(typeof(TService), _ => instance, Reuse.Singleton);
        }

        public static void RegisterDelegate<TService>(this IRegistrator registrator, Func<IResolverContext, TService> factoryDelegate, IReuse reuse = null)
        {
            registrator.Register(typeof(TService), c => factoryDelegate(c), reuse ?? Reuse.Transient);
        }
    }

    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return (TService)resolver.Resolve(typeof(TService), ifUnresolved);
        }

        public static object Resolve(this IResolver resolver, Type serviceType)
        {
            return resolver.Resolve(serviceType, IfUnresolved.Throw);
        }
    }
}
