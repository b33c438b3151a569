/*
 * Type-keyed service registry: AddService keys by the static type argument T and throws on a
 * second registration of the same T, while GetService returns null for unregistered types.
 */
using System;
using System.Collections.Generic;

namespace BELLERO
{
    public class ServiceContainer : IServiceProvider
    {
        private Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService<T>(T service)
        {
            services.Add(typeof(T), service);
        }

        public object GetService(Type serviceType)
        {
            object value;
            services.TryGetValue(serviceType, out value);
            return value;
        }
    }
}
