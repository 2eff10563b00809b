/*
 * Newtonsoft read-only converter that reads JSON declared as TBase into a newly created TTarget,
 * so a base or interface type can be deserialized as a concrete type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace LANBERO.Domain.Service.Providers.Converters
{
	public class BaseViewConverter<TBase, TTarget> : JsonConverter
	{
		/// <summary>
		/// Only the exact type TBase matches; types derived from TBase are not handled.
		/// </summary>
		public override bool CanConvert(Type objectType)
		{
			if (objectType == typeof(TBase))
				return true;

			return false;
		}
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (!CanConvert(objectType))
				throw new ArgumentException($"Invalid type {objectType}");

			if (reader.TokenType == JsonToken.Null)
				return null;

			// JObject.Load throws if the current token is not a JSON object, for example an array.
			var jsonObject = JObject.Load(reader);
			// TTarget must have a public parameterless constructor, or Activator.CreateInstance
			// throws.
			var target = (TTarget)Activator.CreateInstance(typeof(TTarget))!;

			// Fills the new instance's members from the loaded object using the serializer's own
			// settings.
			serializer.Populate(jsonObject.CreateReader(), target);
			return target;
		}

		/// <summary>
		/// Read-only: serialization falls back to the default path, so WriteJson is
		/// never reached.
		/// </summary>
		public override bool CanWrite => false;
	}
}
