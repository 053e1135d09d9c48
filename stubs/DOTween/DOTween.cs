// Stand-in for the DOTween asset: the game opens the namespace DG.Tweening but calls none of it.
namespace DG.Tweening
{
    static class DOTween { }
}
