using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CopraCIRMLib
{
	/// <summary>
	/// Writes profile elements to a geometry XML file (a ProfilesStore document) and reads them back.
	/// </summary>
	public class XMLProfile
	{
		private XmlSerializer serializer = new XmlSerializer(typeof(ProfilesStore));

		/// <summary>
		/// Writes one profile whose Geometry holds the items sorted into Lines, Arcs and Hems.
		/// </summary>
		/// <param name="drawing">name of the drawing, stored as the profile name</param>
		public void Write(string filename, Item[] items, double thickness, string drawing, int bends)
		{
			ProfilesStore store = new ProfilesStore();
			store.ProfileStore.Thickness = thickness;
			store.ProfileStore.profileName = drawing;
			store.ProfileStore.bends = bends;
			store.ProfileStore.Geometry.Lines = items.OfType<Line>().ToArray();
			store.ProfileStore.Geometry.Arcs = items.OfType<Arc>().ToArray();
			store.ProfileStore.Geometry.Hems = items.OfType<Hem>().ToArray();
			store.ProfileStore.hems = store.ProfileStore.Geometry.Hems.Length;

			using (StreamWriter writer = new StreamWriter(filename))
			{
				serializer.Serialize(writer, store);
			}
		}

		/// <summary>
		/// Reads the lines, arcs and hems of a geometry XML file as one array in drawSequence order.
		/// </summary>
		public void Read(string filename, ref Item[] items)
		{
			ProfilesStore store;
			using (StreamReader reader = new StreamReader(filename))
			{
				store = (ProfilesStore)serializer.Deserialize(reader);
			}
			ProfileGeometry geometry = store.ProfileStore.Geometry;
			items = (geometry.Lines ?? new Line[0]).Cast<Item>()
				.Concat(geometry.Arcs ?? new Arc[0])
				.Concat(geometry.Hems ?? new Hem[0])
				.OrderBy(item => item.drawSequence).ToArray();
		}
	}
}
