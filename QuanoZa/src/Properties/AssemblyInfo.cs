using System.Reflection;

// Read by ProjectInfo (title, version, custom copyright: window title, splash, the project file's
// CreatedBy/ModifiedBy) and by the About box (product, version, copyright, company, description).
// The version is the VVS generation that the program checks for and converts projects to.
[assembly: AssemblyTitle(QuanoZa.ProjectInfo.ProductName)]
[assembly: AssemblyDescription("Engineering of building-automation controllers")]
[assembly: AssemblyCompany(QuanoZa.ProjectInfo.CompanyName)]
[assembly: AssemblyProduct(QuanoZa.ProjectInfo.ProductName)]
[assembly: AssemblyCopyright("Copyright © " + QuanoZa.ProjectInfo.CompanyName)]
[assembly: QuanoZa.CustomAssemblyCopyright("Copyright © {0} " + QuanoZa.ProjectInfo.CompanyName)]
[assembly: AssemblyVersion("11.0.0.0")]
