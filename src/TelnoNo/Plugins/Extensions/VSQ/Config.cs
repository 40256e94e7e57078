/*
 * Keeps one lazily created settings object and writes it to, or reads it from, an XML file with
 * XmlSerializer. Load replaces the shared instance, and FilePath holds the directory the VSQ file
 * dialog starts in.
 */
namespace TelnoNo.Plugins.Extensions.VSQ
{
	public class Config
	{
		private static Config instance;

		public static Config GetIncetance()
		{
			if (instance == null)
			{
				instance = new Config();
			}
			return instance;
		}
		
		private Config()
		{
		}

		/// <summary>
		/// Writes nothing when no instance has been created, but still reports success.
		/// </summary>
		public static bool Save(string _path)
		{
			if (instance == null)
			{
				return true;
			}
			using (System.IO.TextWriter writer = new System.IO.StreamWriter(_path))
			{
				System.Xml.Serialization.XmlSerializer serializer =
					new System.Xml.Serialization.XmlSerializer(typeof(Config));

				serializer.Serialize(writer, instance);
			}
			return true;
		}

		public static bool Load(string _path)
		{
			using (System.IO.TextReader reader = new System.IO.StreamReader(_path))
			{
				System.Xml.Serialization.XmlSerializer serializer =
					new System.Xml.Serialization.XmlSerializer(typeof(Config));

				System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
				// DTDs are skipped and no resolver is set, so the reader fetches no external
				// entities.
				settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
				settings.XmlResolver = null;
				using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings))
				{
					instance = (Config)serializer.Deserialize(xmlReader);
				}
			}
			return true;
		}

		public string FilePath = "";
	}
}
