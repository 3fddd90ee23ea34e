// Stand-in for the packages whose namespaces the scripts import but never use: TextMesh Pro
// (TMPro), DOTween (DG.Tweening), the toast asset (EasyUI.Toast) and the pinyin library
// (Hanzi2Pinyin). A namespace exists for `using` only if it holds a type, so each holds one
// internal placeholder.

namespace TMPro
{
    // Placeholder: imported by 37 files, nothing from it used.
    internal static class NamespacePlaceholder { }
}

namespace DG.Tweening
{
    // Placeholder: imported by BulletController and four bullets, nothing from it used.
    internal static class NamespacePlaceholder { }
}

namespace EasyUI.Toast
{
    // Placeholder: imported by BulletController and one bullet, nothing from it used.
    internal static class NamespacePlaceholder { }
}

namespace Hanzi2Pinyin
{
    // Placeholder: imported by 22 files, nothing from it used.
    internal static class NamespacePlaceholder { }
}
