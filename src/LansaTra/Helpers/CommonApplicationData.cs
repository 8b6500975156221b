using System;
using System.IO;

namespace LansaTra.Helpers
{
    /// <summary>
    /// The machine-wide data folder of one product: the common application data folder, then the
    /// company name, then the product name. The folder is created if it does not exist.
    /// </summary>
    public class CommonApplicationData
    {
        public CommonApplicationData(string companyName, string productName)
        {
            ApplicationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyName, productName);
            Directory.CreateDirectory(ApplicationFolderPath);
        }

        public string ApplicationFolderPath { get; }
    }
}
