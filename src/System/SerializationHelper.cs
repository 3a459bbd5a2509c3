using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace System
{
	public class SerializationHelper
	{
		public static string Serialize(object o)
		{
			XmlSerializer serializer = new XmlSerializer(o.GetType());
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.Serialize(stream, o);
				// Encoding.Default is the system code page; Deserialize uses the same one, so
				// round trips match only on one machine.
				return Encoding.Default.GetString(stream.ToArray());
			}
		}

		public static object Deserialize(Type type, string xml)
		{
			byte[] data = Encoding.Default.GetBytes(xml);
			using (MemoryStream stream = new MemoryStream(data))
			{
				XmlSerializer serializer = new XmlSerializer(type);
				return serializer.Deserialize(stream);
			}
		}
	}
}
