using System.Runtime.CompilerServices;

// The tests reach the internal classes (BattleUtil, SetActorStatus, SharedListStr).
[assembly: InternalsVisibleTo("Tests")]
