/*
 * Converts Guid values to and from JSON. On read, null or empty strings become Guid.Empty. On
 * write, Guid.Empty is sent as an empty string.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Happy.Infrastructure.Newtonsoft{
	/// <summary>
	/// GUID转换器
	/// </summary>
	public sealed class GuidConverter : JsonConverter{
		public override bool CanConvert(Type objectType){
			return typeof (Guid) == objectType;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer){
			if (reader.TokenType == JsonToken.Null){
				return Guid.Empty;
			}
			// A non-string token value also gives null here, so it too reads as Guid.Empty.
			var nullableGuid = reader.Value as string;

			if (string.IsNullOrEmpty(nullableGuid)){
				return Guid.Empty;
			}
			return new Guid(nullableGuid);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer){
			if (Guid.Empty.Equals(value)){
				writer.WriteValue("");
			}
			else{
				writer.WriteValue((Guid) value);
			}
		}
	}

}
