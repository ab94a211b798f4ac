// The tests (tests/Lorrania.Tests) reach the query builders of the DAOs.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Lorrania.Tests")]
