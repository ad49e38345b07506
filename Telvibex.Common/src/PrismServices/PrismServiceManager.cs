using System;
using System.Collections.Generic;
using Prism.Ioc;

namespace Telvibex.PrismServices
{
    /// <summary>
    /// The program's service registry: one instance per registered type, resolved by that type. It is
    /// the registry a bootstrapper hands to RegisterTypes.
    /// </summary>
    public class PrismServiceManager : IContainerRegistry
    {
        static readonly PrismServiceManager _instance = new PrismServiceManager();
        readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        PrismServiceManager() { }

        public static PrismServiceManager Instance
        {
            get { return _instance; }
        }

        public void RegisterInstance<T>(T instance)
        {
            lock (_services)
            {
                _services[typeof(T)] = instance;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when nothing is registered for T.
        /// </summary>
        public T Resolve<T>()
        {
            lock (_services)
            {
                if (_services.TryGetValue(typeof(T), out object service))
                {
                    return (T)service;
                }
            }
            throw new InvalidOperationException($"{typeof(T).FullName} is not registered");
        }
    }
}
