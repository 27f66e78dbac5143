/*
 * Keeps one shared registry that maps a service type to one registered object, created lazily on
 * first access to Instanсe. Add stores a service under T only when it really implements T, Get
 * looks it up by that same T and turns a missing key into an exception naming the type, and Remove
 * drops the entry. Dispose empties the map and clears the shared instance, so the next Instanсe
 * access starts with an empty registry and every service must be added again.
 */
using UnityEngine;

namespace ServiceLocator {
    public class Services1 :  System.IDisposable
    {
        private static Services1 instance;
        private System.Collections.Generic.Dictionary<System.Type, IService1> services;
    
        private Services1 ()
        {
            services = new System.Collections.Generic.Dictionary<System.Type, IService1>();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instanсe.</value>
        public static Services1 Instanсe  
        {
            get {
                if (instance == null)
                {
                    instance = new Services1 ();
                }
            return instance;
            }
        }
    
        /// <summary>
        /// Add the specified T and service.
        /// </summary>
        /// <param name="service">Service.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void Add<T>(IService1 service)
        {
            if (service is T)
            {
                // Dictionary.Add throws if T is already registered, so each type can be added once
                // until it is removed.
                services.Add (typeof(T), service);
            } else {
                throw new System.Exception (string.Format("Service <{0}> have not implemented interface: {1} !", service, typeof(T)));
            }
        }
    
        /// <summary>
        /// Remove the specified T.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void Remove<T>()
        {
            services.Remove(typeof(T));
        }
    
        /// <summary>
        /// Get the specified T.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T Get<T>()
        {
            try 
            {
                // Lookup is by exact type, so asking for a base type or another interface of a
                // registered service misses and throws.
                return (T)services[typeof(T)];
            } catch (System.Collections.Generic.KeyNotFoundException) {
                throw new System.Exception (string.Format("Service <{0}> is not registered !", typeof(T)));
            }
        }
        /// <summary>
        /// Clear this instance.
        /// </summary>
        private void Clear()
        {
            services.Clear();
        }        

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            Clear();
            instance = null;
            System.GC.Collect ();
        }
    }
}
