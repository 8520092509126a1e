// Stand-in for the UnityScript runtime library: no package serves it and the game calls nothing in it.
// It only declares the namespace that the scripts name in their using lines.
namespace UnityScript.Lang
{
}
