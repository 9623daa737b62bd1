using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("QuanoZa.Tests")]
