// Stand-in for the ServiceUtility package, which no registry serves: only the members this library calls.
using System.Collections.Generic;

namespace ServiceUtility.Models
{
	public class ServiceResult<T>
	{
		public List<ServiceResultError> Errors { get; } = new();
	}

	public class ServiceResultError
	{
	}
}
