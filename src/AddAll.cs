using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start does nothing, so this component has no effect in the editor or at play.
/// </summary>
[ExecuteInEditMode]
public class AddAll : MonoBehaviour {

	// Use this for initialization
	void Start () {
        

    }
}
