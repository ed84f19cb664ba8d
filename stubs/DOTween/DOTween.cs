// Stand-in for DOTween: the scripts import DG.Tweening but use none of its members, so only the
// namespace is declared. It is compiled into the scripts' own assembly, since an empty namespace
// exists only inside the compilation that declares it.
namespace DG.Tweening { }
