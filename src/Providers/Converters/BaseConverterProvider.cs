/*
 * Base converter provider whose default GetConverters returns an empty array; subclasses override
 * it to supply converters.
 */
using Newtonsoft.Json;
using LANBERO.Domain.Service.Providers.Converters.Interfaces;

namespace LANBERO.Domain.Service.Providers.Converters
{
	public abstract class BaseConverterProvider : IViewModelConverter
	{
		public virtual JsonConverter[] GetConverters()
		{
			return new JsonConverter[] { };
		}
	}
}
