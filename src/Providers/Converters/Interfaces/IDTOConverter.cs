/*
 * Contract for a source of Newtonsoft JSON converters, exposed through one GetConverters method.
 */
using Newtonsoft.Json;

namespace LANBERO.Domain.Service.Providers.Converters.Interfaces
{
	public interface IDTOConverter
	{
		JsonConverter[] GetConverters();
	}	
}
