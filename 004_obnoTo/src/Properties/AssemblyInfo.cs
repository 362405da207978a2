using System.Runtime.CompilerServices;

// The tests (tests/Tests.csproj) call obnoTo's classes directly.
[assembly: InternalsVisibleTo("Tests")]
