using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("D.Convert")]
[assembly: AssemblyDescription("Zaručená konverzia dokumentov")]
[assembly: AssemblyCompany("Lorbenia")]
[assembly: AssemblyProduct("D.Convert")]
[assembly: AssemblyCopyright("Copyright © Lorbenia")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.3.2412.1001")]
[assembly: AssemblyFileVersion("3.3.2412.1001")]
