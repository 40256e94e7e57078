/*
 * Holds text display settings in a single shared Config object that is written to and read from a
 * file with XmlSerializer. GetIncetance creates the object on first use, Save writes its public
 * fields as XML, and Load swaps in a newly deserialized object.
 */
using System.IO;
using System.Xml.Serialization;

namespace TelnoNo.Plugins.Extensions.TextObject
{
    public class Config
    {
        /// <summary>
        /// Shared by GetIncetance, Save and Load; it stays null until GetIncetance or Load sets it.
        /// </summary>
        private static Config instance;
        public static Config GetIncetance()
        {
            if (instance == null)
            {
                instance = new Config();
            }

            return instance;
        }

        /// <summary>
        /// Its byte fields are public, so XmlSerializer writes each channel, 0 to 255.
        /// </summary>
        public struct RGBSet
        {
            public byte R;
            public byte G;
            public byte B;
            public RGBSet(byte _R, byte _G, byte _B)
            {
                R = _R;
                G = _G;
                B = _B;
            }
        }

        public string DefaultFont = "";
        public RGBSet DefautColor = new RGBSet(0, 0, 0);
        public int FutiMode = 0;
        public RGBSet FutiColor = new RGBSet(0, 0, 0);

        private Config()
        {

        }

        public static bool Save(string _path)
        {
            // No object has been created yet, so no file is written, but the call still returns
            // true.
            if (instance == null)
            {
                return true;
            }


            using (TextWriter writer = new StreamWriter(_path))
            {
                XmlSerializer serializer = new XmlSerializer(typeof( Config ) );
                serializer.Serialize(writer, instance);
            }
            
            return true;
        }

        public static bool Load(string _path)
        {
            
            using (TextReader reader = new StreamReader(_path))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Config));
                // Replaces the shared object, so references taken earlier from GetIncetance still
                // point to the old one.
                instance = (Config)serializer.Deserialize(reader);
            }
            

            return true;
        }
    }
}
