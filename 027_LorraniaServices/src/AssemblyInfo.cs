// The tests (tests/Lorrania.Tests) reach ManagerUtil.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Lorrania.Tests")]
