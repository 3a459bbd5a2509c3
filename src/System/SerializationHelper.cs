/*
 * Converts objects to and from XML text with XmlSerializer, using UTF-8 in both directions so the
 * two calls round-trip.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace System
{
	public class SerializationHelper
	{
		public static string Serialize(object o)
		{
			// A null argument fails here at GetType.
			XmlSerializer serializer = new XmlSerializer(o.GetType());
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.Serialize(stream, o);
				// XmlSerializer writes UTF-8, so the text is read back as UTF-8.
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static object Deserialize(Type type, string xml)
		{
			byte[] data = Encoding.UTF8.GetBytes(xml);
			using (MemoryStream stream = new MemoryStream(data))
			{
				XmlSerializer serializer = new XmlSerializer(type);
				// The result is typed object; the caller casts it to the type it passed.
				return serializer.Deserialize(stream);
			}
		}
	}
}
