/*
 * Defines the XML shapes for one bend profile: a Profiles root holding a single Profile with
 * thickness, name, id, unit and bend and hem counts, plus a Geometry element with arrays of lines,
 * arcs and hems. Each segment type derives from Item, which stores id, draw order, angle and
 * endpoints as attributes. Each subclass's SetId gives ids its own prefix.
 */
using System.Xml;
using System.Xml.Serialization;

namespace CopraCIRMLib
{
  /// <summary>
  /// XmlInclude registers Arc, Line and Hem with the serializer as known types of this root.
  /// </summary>
  [XmlRoot("Geometry", IsNullable = false)]
	[XmlInclude(typeof(Arc))]
	[XmlInclude(typeof(Line))]
	[XmlInclude(typeof(Hem))]
	public class ProfileGeometry
	{
          [XmlArray("Lines")]
          public Line[] Lines;

          [XmlArray("Arcs")]
          public Arc[] Arcs;

          [XmlArray("Hems")]
          public Hem[] Hems;
	}

    public class CProfileStore
    {
        [XmlAttribute("Thickness")]
        public double Thickness;

        [XmlAttribute("profileName")]
        public string profileName;                                                      /*<Profiles>                             */

        [XmlAttribute("profileId")]
        public string profileId;                                                        /*<Profile 						 */

        [XmlAttribute("Unit")]
        public int Unit;

        [XmlAttribute("bends")]
        public int bends;

        [XmlAttribute("hems")]
        public int hems;

        public ProfileGeometry Geometry;                                                /*<Geometry>			 				 */

        public CProfileStore()
        {
            // Creating Geometry here means a new profile already has a geometry object, though its
            // three arrays start null.
            Geometry = new ProfileGeometry();
        }
    }

    [XmlRoot("Profiles", IsNullable = false)]
    public class ProfilesStore
    {
        /// <summary>
        /// Maps the single ProfileStore field to one Profile child element, so this root holds
        /// exactly one profile.
        /// </summary>
        [XmlElement("Profile")]
        public CProfileStore ProfileStore;

        public ProfilesStore()
        {
            ProfileStore = new CProfileStore();
        }		
    }



	public abstract class Item
	{
       [XmlAttribute]
       public string id;

        [XmlAttribute]
        public int drawSequence;   // sometimes in the geometry xml file there are segments that lie on top of eachother and cannot be selected
                                         // the drawsequence is needed in order to select the correct segment that is visible

		[XmlAttribute]
		public double angle;

		[XmlAttribute]
		public double x1;

		[XmlAttribute]
		public double y1;

		[XmlAttribute]
		public double x2;

		[XmlAttribute]
		public double y2;

		public abstract void SetId(int nr);

        public Item()
        {
            // -1 means no draw order has been set; as a plain int attribute it is still written as
            // drawSequence="-1".
            drawSequence = -1;
        }
	}


	public class Arc : Item
	{
		[XmlAttribute]
		public double radius;

		[XmlAttribute]
		public int noOfSegments;

		public override void SetId(int nr)
		{
			// For example, SetId(3) gives "Arc3", while a line numbered 3 gets "Line3", so the ids
			// stay distinct.
			this.id = "Arc" + nr.ToString();
		}
	}

	public class Hem : Item
	{
		[XmlAttribute]
		public double length;
		
		[XmlAttribute]
		public string hemTypeId;

		public override void SetId(int nr)
		{
			this.id = "Hem" + nr.ToString();
		}
	}

	public class Line : Item
	{
        [XmlAttribute]
        public double length;
		public override void SetId(int nr)
		{
			this.id = "Line" + nr.ToString();
		}
	}
}
