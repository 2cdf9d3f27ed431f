// Stand-in for the maker's common library CmnGeneral, which can't be had:
// the XML conversions that PrilelixUserConfig.PermissionsInfo calls, done with XmlSerializer.
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace CmnGeneral
{
	public static class XmlExtensions
	{
		public static XElement ToXElement<T>(this T value)
		{
			XDocument doc = new XDocument();
			using (XmlWriter writer = doc.CreateWriter())
				new XmlSerializer(typeof(T)).Serialize(writer, value);
			return doc.Root!;
		}

		public static T ToObject<T>(this XElement element)
		{
			using (XmlReader reader = element.CreateReader())
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader)!;
		}
	}
}
