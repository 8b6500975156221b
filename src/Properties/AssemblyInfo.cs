using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("FastClear History")]
[assembly: AssemblyDescription("Clears chosen history from a company database, module by module, and logs what it did.")]
[assembly: AssemblyCompany("LansaTra")]
[assembly: AssemblyProduct("FastClear History")]
[assembly: AssemblyCopyright("Copyright © LansaTra 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
