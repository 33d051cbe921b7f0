using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
}
