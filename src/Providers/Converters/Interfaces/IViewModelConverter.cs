/*
 * Contract for a source of Newtonsoft JSON converters; BaseConverterProvider implements it.
 */
using Newtonsoft.Json;

namespace LANBERO.Domain.Service.Providers.Converters.Interfaces
{
	public interface IViewModelConverter {
		JsonConverter[] GetConverters();
	}
}
