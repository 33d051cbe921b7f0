using UnityEngine;

public partial class phy_zenvano_100 : MonoBehaviour
{

}
