/*
 * MVC controller convention that adds an AuthorizeFilter for one shared policy to every controller
 * carrying ApiControllerAttribute.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Authorization;
using System.Linq;

namespace LANBERO.Domain.Service.Filters
{
	public class AddAuthorizeFilterApiConvention : IControllerModelConvention 
	{
		private readonly AuthorizationPolicy policy;

		public AddAuthorizeFilterApiConvention(AuthorizationPolicy policy)
		{
			this.policy = policy;
		}

		public void Apply(ControllerModel controller)
		{
			// Controllers without ApiControllerAttribute get no filter from this convention, so
			// this policy is not applied to them here.
			if (controller.Attributes.OfType<ApiControllerAttribute>().Any())
				controller.Filters.Add(new AuthorizeFilter(policy));
		}
	}
}
