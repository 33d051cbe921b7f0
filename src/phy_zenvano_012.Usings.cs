using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;
using IEnumerator = System.Collections.IEnumerator;
public partial class phy_zenvano_012 : MonoBehaviour
{
}
