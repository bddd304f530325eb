using System.Runtime.CompilerServices;

// The tests reach the program's internal views, editors and the updater.
[assembly: InternalsVisibleTo("Tests")]
