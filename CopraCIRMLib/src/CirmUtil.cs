using System;
using System.IO;
using System.Xml;

namespace CopraCIRMLib
{
	/// <summary>
	/// The CIRM settings shared by every CopraCirmInterface, kept in the config file
	/// (CIRM\config\config.xml): one element per field under the root.
	/// </summary>
	public class CirmUtil
	{
		public static bool online = false;
		public static bool debug = false;
		/// <summary>Base address of the CIRM service, an absolute URL such as http://host:port/cirm.</summary>
		public static string ipaddress = "";
		public static string machineId = "";
		public static string password = "";
		/// <summary>Folder of the offline feedback file, without a trailing separator.</summary>
		public static string filesDirectory = "";
		public static string sendFileName = "";

		/// <summary>
		/// Reads every setting from the config file.
		/// </summary>
		/// <returns>false when the file can't be read or lacks a setting</returns>
		public static bool ReadConfigInfoFromXMLFile(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				using (FileStream stream = File.OpenRead(path))
				{
					doc.Load(stream);
				}
				XmlElement config = doc.DocumentElement;
				online = bool.Parse(config["online"].InnerText);
				debug = bool.Parse(config["debug"].InnerText);
				ipaddress = config["ipaddress"].InnerText;
				machineId = config["machineId"].InnerText;
				password = config["password"].InnerText;
				filesDirectory = config["filesDirectory"].InnerText;
				sendFileName = config["sendFileName"].InnerText;
			}
			catch (Exception ex)
			{
				ex.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes every setting to the config file, replacing it.
		/// </summary>
		/// <returns>false when the file can't be written</returns>
		public static bool WriteConfigInfoToXMLFile(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlElement config = doc.CreateElement("config");
				doc.AppendChild(config);
				config.AppendChild(doc.CreateElement("online")).InnerText = online ? "true" : "false";
				config.AppendChild(doc.CreateElement("debug")).InnerText = debug ? "true" : "false";
				config.AppendChild(doc.CreateElement("ipaddress")).InnerText = ipaddress;
				config.AppendChild(doc.CreateElement("machineId")).InnerText = machineId;
				config.AppendChild(doc.CreateElement("password")).InnerText = password;
				config.AppendChild(doc.CreateElement("filesDirectory")).InnerText = filesDirectory;
				config.AppendChild(doc.CreateElement("sendFileName")).InnerText = sendFileName;
				using (FileStream stream = File.Create(path))
				{
					doc.Save(stream);
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
				return false;
			}
			return true;
		}
	}
}
