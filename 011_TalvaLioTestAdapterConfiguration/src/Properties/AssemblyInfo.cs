using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TalvaLio.TestAdapter.Configuration.Tests")]
