// Stand-in for the DOTween plug-in: tweens that run over frames.
namespace DG.Tweening
{
    public class Tweener { }
}
