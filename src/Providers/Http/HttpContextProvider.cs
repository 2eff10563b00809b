/*
 * Keeps a static IHttpContextAccessor, set by Configure, and reads claims from the current
 * request's user identity to return an organisation id, a user id and an email. Configure must run
 * before Current or any getter is used, otherwise a NullReferenceException results.
 */
using System;
using JWTTokenHelper;
using Microsoft.AspNetCore.Http;

namespace LANBERO.Domain.Service.Providers.Http
{
	public static class HttpContextProvider
	{
		private static IHttpContextAccessor _contextAccessor;

		/// <summary>
		/// Gets the current http context
		/// </summary>
		public static HttpContext Current => _contextAccessor.HttpContext;

        public static void Configure(IHttpContextAccessor contextAccessor)
		{
			_contextAccessor = contextAccessor;
		}
		public static Guid GetOrganisationId()
		{
			var orgId = Current.User.Identity?.GetValue("http://schemas.xmlsoap.org/claims/Group");
			// A missing identity or an unparsable claim value leaves organisationId as Guid.Empty.
			Guid.TryParse(orgId, out var organisationId);

			return organisationId;
		}

		public static Guid GetId()
		{
			var userId = Current.User.Identity?.GetValue(System.Security.Claims.ClaimTypes.NameIdentifier);
			Guid.TryParse(userId, out var id);

			return id;
		}

		public static string GetEmailAddress()
		{
			var email = Current.User.Identity?.GetValue(System.Security.Claims.ClaimTypes.Email);
			// A missing claim gives an empty string rather than null.
			if (email == null)
				email = "";

			return email;
		}
	}
}
