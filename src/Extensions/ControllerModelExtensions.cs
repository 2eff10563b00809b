/*
 * Converts a loosely typed model into T by serializing it to JSON with Newtonsoft and
 * deserializing the text, applying any converters passed in; a null model yields null.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace LANBERO.Domain.Service.Extensions
{
	public static class ControllerModelExtensions
	{
        public static T GetModel<T>(this ControllerBase controller, dynamic model, params JsonConverter[] converters) where T : class
        {
            if (model == null)
                return null;

            string jsonString = JsonConvert.SerializeObject(model);

            if (string.IsNullOrWhiteSpace(jsonString))
                return null;

            return JsonConvert.DeserializeObject<T>(jsonString, converters);
        }
    }
}
