using System.Runtime.CompilerServices;

// The printing tests reach the internal page arithmetic and licence checks.
[assembly: InternalsVisibleTo("LandeVio.Tests")]
