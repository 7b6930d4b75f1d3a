// Stand-in for the device driver's version resource (see iTunesMobileDevice.csproj).
[assembly: System.Reflection.AssemblyFileVersion("12.0.0.0")]
