using UnityEngine;
using Valnodex.Internal;

namespace pelvomex.demo{
	/// <summary>
	/// RequireComponent guarantees that the GetComponent call in Start finds a TextMesh.
	/// </summary>
	[RequireComponent(typeof(TextMesh))]
	public class ValnodexFrameId : MonoBehaviour {

		TextMesh textMesh;

		// Use this for initialization
		void Start () {
			textMesh = GetComponent<TextMesh>();
		}
		
		// Update is called once per frame
		void Update () {
			textMesh.text = "Id:"+ValnodexViewer.Instance.GetFrameId();
		}
	}
}
