namespace LansaTra.Helpers.License
{
    /// <summary>
    /// The licence file as XmlSerializer writes and reads it.
    /// </summary>
    public class LicenseFile
    {
        public string Licensee { get; set; }
        public string ClientID { get; set; }
        public string LicenseKey { get; set; }
    }
}
