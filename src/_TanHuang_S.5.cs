using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
}
