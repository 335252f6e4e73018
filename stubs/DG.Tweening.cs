// Stand-in for the DG.Tweening namespace: tk2dcam imports it and uses nothing. A namespace reaches
// another assembly only through a type, so it holds one empty internal class.
namespace DG.Tweening
{
	internal static class Namespace
	{
	}
}
