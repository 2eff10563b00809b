/*
 * Registers IHttpContextAccessor as a singleton and, during app setup, passes that accessor to the
 * static HttpContextProvider so code can reach the current request without injection.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using LANBERO.Domain.Service.Providers.Http;

namespace LANBERO.Domain.Service.Extensions
{
	public static class StaticHttpContextExtensions
	{
		public static void AddDomianHttpContextAccessor(this IServiceCollection services)
		{
			services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
		}

		public static IApplicationBuilder UseStaticHttpContext(this IApplicationBuilder app)
		{
			// An IHttpContextAccessor must already be registered, for example through
			// AddDomianHttpContextAccessor, or GetRequiredService throws.
			var httpContextAccessor = app.ApplicationServices.GetRequiredService<IHttpContextAccessor>();
			HttpContextProvider.Configure(httpContextAccessor);

			return app;
		}
	}
}
