using System.Reflection;

[assembly: AssemblyVersion("1.10.0.0")]
