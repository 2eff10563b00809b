// Stand-in for the JWTTokenHelper package, which no registry serves: only the member this library calls.
using System.Security.Claims;
using System.Security.Principal;

namespace JWTTokenHelper
{
	public static class IdentityExtensions
	{
		/// <summary>
		/// The value of the first claim of claimType, or null when there is none or the identity holds no claims.
		/// </summary>
		public static string? GetValue(this IIdentity identity, string claimType)
		{
			return (identity as ClaimsIdentity)?.FindFirst(claimType)?.Value;
		}
	}
}
