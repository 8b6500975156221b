using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LansaTra.Helpers
{
    public static class Helper
    {
        /// <summary>
        /// The program's own assembly, also when another program has loaded it.
        /// </summary>
        private static readonly Assembly ProgramAssembly = typeof(Helper).Assembly;

        /// <summary>
        /// True for one or more digits and nothing else: no sign, blank, separator or decimal
        /// point, so "0012" passes and "", "-1" and "1.5" do not.
        /// </summary>
        public static bool IsValidNumber(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// True for a 2-digit or a 4-digit year; callers widen "24" to "2024".
        /// </summary>
        public static bool IsValidYear(string text)
        {
            return IsValidNumber(text) && (text.Length == 2 || text.Length == 4);
        }

        public static string AssemblyProduct
        {
            get
            {
                var attribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(ProgramAssembly, typeof(AssemblyProductAttribute));
                return attribute == null ? string.Empty : attribute.Product;
            }
        }

        public static string BuildNumber
        {
            get { return ProgramAssembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// When the program file was built. The version number is fixed and a deterministic build
        /// leaves no time in the file's header, so the file's own time is taken.
        /// </summary>
        public static DateTime BuildDate
        {
            get { return File.GetLastWriteTime(ProgramAssembly.Location); }
        }
    }
}
