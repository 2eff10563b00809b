/*
 * Class-level attribute, one per class, that stores an endpoint string and an API key name; both
 * are exposed through virtual properties that subclasses may override.
 */
using System;

namespace LANBERO.Domain.Service.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class APIEndpointAttribute : Attribute
    {
        private readonly string endpoint;
        private readonly string apiKey;

        /// <summary>
        /// When only the endpoint is passed, the key name defaults to "PortalApi".
        /// </summary>
        public APIEndpointAttribute(string endpoint, string apiKey = "PortalApi")
        {
            this.endpoint = endpoint;
            this.apiKey = apiKey;
        }

        public virtual string EndPoint => endpoint;
        public virtual string APIKey => apiKey;
    }
}
