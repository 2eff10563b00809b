/*
 * Removes a dependency injection registration for service type T and returns the same collection
 * so that calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Data;
using System.Linq;

namespace LANBERO.Domain.Service.Extensions
{
	public static class ServiceCollectionExtensions
	{
		public static IServiceCollection Remove<T>(this IServiceCollection services)
		{
			// Throws before any search when the collection cannot be changed.
			if (services.IsReadOnly)
				throw new ReadOnlyException("services is read only");

			// Only the first registration for T is removed, so others stay in place; if none is
			// found the collection is left unchanged.
			var descriptor = services.FirstOrDefault(descriptor => descriptor.ServiceType == typeof(T));
			if (descriptor != null)
				services.Remove(descriptor);

			return services;
		}
	}
}
