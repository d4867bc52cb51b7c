// Stand-in for Unity's engine: the UnityEngine.UI namespace, imported by the game but unused.
namespace UnityEngine.UI { internal static class Namespace { } }
