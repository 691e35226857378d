using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("LiveProject")]
[assembly: AssemblyDescription("Project plan viewer and dashboard")]
[assembly: AssemblyCompany("MelnoTia")]
[assembly: AssemblyProduct("LiveProject")]
[assembly: AssemblyCopyright("Copyright © MelnoTia")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("4.5.0.0")]
[assembly: AssemblyFileVersion("4.5.0.0")]
[assembly: InternalsVisibleTo("Tests")]
