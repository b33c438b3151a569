using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Pellera")]
[assembly: AssemblyDescription("Image viewer")]
[assembly: AssemblyCompany("BELLERO")]
[assembly: AssemblyProduct("Pellera")]
[assembly: AssemblyCopyright("Copyright © BELLERO")]
[assembly: ComVisible(false)]
[assembly: Guid("3c0d5b8e-6a0b-4a43-9f0e-2a7d4c1b9e51")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pellera.Tests")]
