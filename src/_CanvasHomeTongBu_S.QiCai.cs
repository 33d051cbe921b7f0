// Gap: TextTongBuShiYanName_S1, an entry of the home canvas's horizontal equipment (器材, qiCai)
// list, scrolls the list's content inside its viewport when dragged and sets the picked index when
// clicked; no piece of _CanvasHomeTongBu_S declares them. Declared from those uses: the viewport
// and the content are set in the scene.
using UnityEngine;

public partial class _CanvasHomeTongBu_S
{
    public GameObject qiCaiViewPort;
    public GameObject qiCaiContent;
    public static int prefabIndex;
}
