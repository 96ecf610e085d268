/*
 * Reads FacturaConfig.xml from the application base directory and deserializes it into a
 * FacturaConfig with XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZALTADEXConfig.Config
{
    public static class FacturaConfigLoader
    {
        public static FacturaConfig LoadConfig()
        {
            string file_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FacturaConfig.xml");
            if (!File.Exists(file_path))
            {
                // A missing file is not an error here, so callers must handle null.
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(FacturaConfig));
            using (StreamReader reader = new StreamReader(file_path))
            {
                // Malformed XML makes Deserialize throw, and the using block still closes the
                // file.
                return (FacturaConfig)serializer.Deserialize(reader);
            }
        }
    }
}
