// Stand-in for DOTween.
namespace DG.Tweening {
    public class Sequence {
    }
}
