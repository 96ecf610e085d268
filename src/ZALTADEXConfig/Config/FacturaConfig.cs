/*
 * Plain settings holder whose public read-write properties let XmlSerializer fill them from the
 * XML file that FacturaConfigLoader reads.
 */
namespace ZALTADEXConfig.Config
{
    public class FacturaConfig
    {
        public string ElveRel_URL { get; set; }
        public string ElveRel_User { get; set; }
        public string ElveRel_Pass { get; set; }
        public string ElveRel_Path { get; set; }
        public string ElveRel_Path_Out { get; set; }
        public bool ElveRel_Debug { get; set; }
        public bool ElveRel_Remove { get; set; }
        /// <summary>
        /// Stays 0 when the XML has no element for it.
        /// </summary>
        public int ElveRel_OpenTimeout { get; set; }
    }
}
