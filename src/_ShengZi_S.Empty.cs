using UnityEngine;
using Valve.VR;

public partial class _ShengZi_S : MonoBehaviour
{
}
