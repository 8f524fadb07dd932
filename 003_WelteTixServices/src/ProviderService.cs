/*
 * Service locator held as a lazily created static singleton, with two Type-keyed maps: one
 * instance per type, and a list of instances per type. GetService checks its own single-instance
 * map first and otherwise falls back to the static IServiceProvider, so that field must be set
 * before asking for a type that was never registered here.
 */
using System;
using System.Collections.Generic;

namespace WelteTix.Services
{
    public class ProviderService
    {
        public static IServiceProvider serviceProvider;

        private static ProviderService _serviceInstance;
        private Dictionary<Type, object> registeredServices;
        private Dictionary<Type, List<object>> registeredManyServices;

        public static ProviderService GetInstance()
        {
            if (_serviceInstance == null)
                _serviceInstance = new ProviderService();

            return _serviceInstance;
        }

        public ProviderService()
        {
            registeredServices = new Dictionary<Type, object>();
            registeredManyServices = new Dictionary<Type, List<object>>();
        }

        /// <summary>
        /// Throws when the type is already registered unless removeExisting is true, in which case
        /// the old instance is replaced; otherwise returns true.
        /// </summary>
        public bool RegisterServiceProvider(Type baseType, object instance, bool removeExisting = false)
        {
            if (registeredServices.ContainsKey(baseType) && !removeExisting)
                throw new Exception("Already registered type!");

            if (registeredServices.ContainsKey(baseType) && removeExisting)
                registeredServices.Remove(baseType);

            registeredServices.Add(baseType, instance);

            return true;
        }

        /// <summary>
        /// Appends to the type's list, creating a one-element list on first registration; duplicate
        /// instances are kept.
        /// </summary>
        public bool RegisterManyServiceProvider(Type baseType, object instance)
        {
            if (registeredManyServices.TryGetValue(baseType, out List<object> manyServices))
            {
                manyServices.Add(instance);
                registeredManyServices[baseType] = manyServices;
                return true;
            }
            else
            {
                registeredManyServices.Add(baseType, new List<object> { instance });
                return true;
            }
        }

        public T GetService<T>()
        {
            Type serviceType = typeof(T);
            if (!registeredServices.ContainsKey(serviceType))
                return (T)serviceProvider.GetService(serviceType);

            return (T)registeredServices[serviceType];
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is registered for T; otherwise it hands
        /// back the stored list itself, so callers changing it change later results.
        /// </summary>
        public List<object> GetManyService<T>()
        {
            Type serviceType = typeof(T);
            if (!registeredManyServices.ContainsKey(serviceType))
                return null;

            return registeredManyServices[serviceType];
        }
    }
}
