/*
 * Appends errors to a ServiceResult's Errors collection and returns the same result for chaining;
 * a null result or null error is skipped without throwing.
 */
using ServiceUtility.Models;

namespace LANBERO.Domain.Service.Extensions
{
	public static class ServiceResultExtension
	{
		public static ServiceResult<T>? AddError<T>(this ServiceResult<T>? result, ServiceResultError? error)
		{
			if (result == null || error == null)
				return result;

			result.Errors.Add(error);

			return result;
		}

		public static ServiceResult<T>? AddError<T>(this ServiceResult<T>? result, params ServiceResultError?[] errors)
		{
			if (result == null || errors == null)
				return result;

			// Each entry goes through the single-error overload, so null entries inside the array
			// are also skipped.
			foreach (var error in errors)			
				result.AddError(error);

			return result;
		}
	}
}
