namespace LandeVio.Doctor
{
	using System;
	using System.Linq;
	using System.Text;
	using System.Runtime.Serialization.Json;
	using System.IO;

	/// <summary>
	///   Converter of an object instance to json.
	/// </summary>
	public static class JsonHelper
	{
		/// <summary>
		///   Converts an object instance into a json string.
		/// </summary>
		/// <param name="instance">Object instance.</param>
		public static string ToJson<T>(T instance)
		{
			// A new serializer is created for typeof(T) on each call. T must be serializable as a
			// data contract or a plain public type.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, instance);
				// The serializer writes UTF-8 bytes, which are decoded back into a .NET string
				// here.
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		///   Creates instance of an object from a json string.
		/// </summary>
		/// <typeparam name="T">Type of object to return.</typeparam>
		/// <param name="json">Json string representing the object with the right properties.</param>
		public static T FromJson<T>(string json)
		{
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
			// The string is encoded as UTF-16 little-endian bytes before being read. A null json
			// throws before deserialization starts.
			using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
			{
				return (T)serializer.ReadObject(stream);
			}
		}
	}
}
