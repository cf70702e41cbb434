namespace LandeVio.Core.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml.Serialization;

	/// <summary>
	/// Hands out one <see cref="XmlSerializer"/> per type. Building a serializer generates an
	/// assembly, so each is built once and then reused.
	/// </summary>
	public static class LandeVioXmlSerializerFactory
	{
		private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

		public static XmlSerializer GetForType(Type type)
		{
			lock (serializers)
			{
				XmlSerializer serializer;
				if (!serializers.TryGetValue(type, out serializer))
				{
					serializer = new XmlSerializer(type);
					serializers.Add(type, serializer);
				}
				return serializer;
			}
		}
	}

	/// <summary>
	/// Writes an object to an XML string and reads it back, through the cached serializers.
	/// </summary>
	public static class SerializationExtensions
	{
		public static string SerializeToString<T>(this T value)
		{
			using (var writer = new StringWriter())
			{
				LandeVioXmlSerializerFactory.GetForType(typeof(T)).Serialize(writer, value);
				return writer.ToString();
			}
		}

		public static T DeserializeFromString<T>(this string xml)
		{
			using (var reader = new StringReader(xml))
			{
				return (T)LandeVioXmlSerializerFactory.GetForType(typeof(T)).Deserialize(reader);
			}
		}
	}
}
