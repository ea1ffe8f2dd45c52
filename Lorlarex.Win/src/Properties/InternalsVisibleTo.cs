// The example host and the tests open the partner comparison box, whose Show overloads are internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Security.Tests")]
