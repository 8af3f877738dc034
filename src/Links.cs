using System.Configuration;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Addresses of the web site and its endpoints. The base address is the WebsiteAddress setting
    /// of the program's configuration file.
    /// </summary>
    public static class Links
    {
        public static readonly string BASE_WEBSITE_ADDRESS = ConfigurationManager.AppSettings["WebsiteAddress"];
        public static readonly string VERIFY = BASE_WEBSITE_ADDRESS + "verify";
        public static readonly string GET_DATA_DOWNLOAD_URL = BASE_WEBSITE_ADDRESS + "data_url";
        public static readonly string DEMO_DATA_DOWNLOAD_URL = BASE_WEBSITE_ADDRESS + "demo_data/";
        public static readonly string DOWNLOAD_URL = BASE_WEBSITE_ADDRESS + "download";
        public static readonly string CODE_RECOVERY = BASE_WEBSITE_ADDRESS + "code_recovery";
        public static readonly string RESET_ACTIVATIONS = BASE_WEBSITE_ADDRESS + "reset_activations";
    }
}
