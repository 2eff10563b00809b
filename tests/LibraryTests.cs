using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security.Claims;
using LANBERO.Domain.Service.Attributes;
using LANBERO.Domain.Service.Extensions;
using LANBERO.Domain.Service.Filters;
using LANBERO.Domain.Service.Providers.Converters;
using LANBERO.Domain.Service.Providers.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using ServiceUtility.Models;
using Xunit;

namespace LANBERO.Domain.Service.Tests
{
	public class Item { public string? Name { get; set; } }
	public class DetailedItem : Item { public int Size { get; set; } }
	public class Order { public List<Item> Items { get; set; } = new(); }

	public class ItemConverterProvider : BaseConverterProvider
	{
		public override JsonConverter[] GetConverters() => new JsonConverter[] { new BaseViewConverter<Item, DetailedItem>() };
	}

	public class OrdersController : ControllerBase { }

	[APIEndpoint("orders")] class Defaulted { }
	[APIEndpoint("users", "UserApi")] class Keyed { }

	public class LibraryTests
	{
		[Fact]
		public void APIEndpointAttributeGivesEndPointAndKeyDefaultingToPortalApi()
		{
			var defaulted = typeof(Defaulted).GetCustomAttribute<APIEndpointAttribute>()!;
			var keyed = typeof(Keyed).GetCustomAttribute<APIEndpointAttribute>()!;

			Assert.Equal(("orders", "PortalApi"), (defaulted.EndPoint, defaulted.APIKey));
			Assert.Equal(("users", "UserApi"), (keyed.EndPoint, keyed.APIKey));
		}

		[Fact]
		public void GetModelRebindsItemsDeclaredAsBaseToTargetType()
		{
			var controller = new OrdersController();
			var converters = new ItemConverterProvider().GetConverters();

			var order = controller.GetModel<Order>(new { Items = new[] { new { Name = "bolt", Size = 7 } } }, converters);

			var item = Assert.IsType<DetailedItem>(Assert.Single(order.Items));
			Assert.Equal(("bolt", 7), (item.Name, item.Size));
			Assert.Null(controller.GetModel<Order>(null, converters));
			Assert.Null(Assert.Single(controller.GetModel<Order>(new { Items = new Item?[] { null } }, converters).Items));
		}

		[Fact]
		public void CanConvertOnlyTheExactBaseType()
		{
			var converter = new BaseViewConverter<Item, DetailedItem>();

			Assert.True(converter.CanConvert(typeof(Item)));
			Assert.False(converter.CanConvert(typeof(DetailedItem)));
			Assert.False(converter.CanConvert(typeof(Order)));
		}

		[Fact]
		public void RemoveTakesOnlyTheFirstRegistrationAndRefusesReadOnly()
		{
			var services = new ServiceCollection();
			services.AddSingleton(new Item { Name = "first" });
			services.AddSingleton(new Item { Name = "second" });

			services.Remove<Item>();

			Assert.Equal("second", ((Item)Assert.Single(services).ImplementationInstance!).Name);
			services.MakeReadOnly();
			Assert.Throws<ReadOnlyException>(() => services.Remove<Item>());
		}

		[Fact]
		public void AddErrorAddsErrorsInOrderSkippingNulls()
		{
			var first = new ServiceResultError();
			var second = new ServiceResultError();
			var result = new ServiceResult<int>();

			result.AddError(first, null, second);

			Assert.Equal(new[] { first, second }, result.Errors);
			Assert.Null(((ServiceResult<int>?)null).AddError(first, second));
		}

		[Fact]
		public void StaticHttpContextReadsTheUsersClaims()
		{
			var services = new ServiceCollection();
			services.AddDomianHttpContextAccessor();
			var provider = services.BuildServiceProvider();
			new ApplicationBuilder(provider).UseStaticHttpContext();
			var accessor = provider.GetRequiredService<IHttpContextAccessor>();
			Guid id = Guid.NewGuid(), organisationId = Guid.NewGuid();
			var claims = new[]
			{
				new Claim(ClaimTypes.NameIdentifier, id.ToString()),
				new Claim("http://schemas.xmlsoap.org/claims/Group", organisationId.ToString()),
				new Claim(ClaimTypes.Email, "ann@example.org"),
			};

			accessor.HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(claims)) };
			Assert.Equal((id, organisationId, "ann@example.org"),
				(HttpContextProvider.GetId(), HttpContextProvider.GetOrganisationId(), HttpContextProvider.GetEmailAddress()));

			accessor.HttpContext = new DefaultHttpContext();
			Assert.Equal((Guid.Empty, Guid.Empty, ""),
				(HttpContextProvider.GetId(), HttpContextProvider.GetOrganisationId(), HttpContextProvider.GetEmailAddress()));
		}

		[Fact]
		public void AuthorizeConventionFiltersOnlyApiControllers()
		{
			var policy = new AuthorizationPolicyBuilder().RequireAuthenticatedUser().Build();
			var convention = new AddAuthorizeFilterApiConvention(policy);
			var api = new ControllerModel(typeof(OrdersController).GetTypeInfo(), new object[] { new ApiControllerAttribute() });
			var plain = new ControllerModel(typeof(OrdersController).GetTypeInfo(), Array.Empty<object>());

			convention.Apply(api);
			convention.Apply(plain);

			Assert.Same(policy, Assert.IsType<AuthorizeFilter>(Assert.Single(api.Filters)).Policy);
			Assert.Empty(plain.Filters);
		}
	}
}
