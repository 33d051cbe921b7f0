using UnityEngine;

/// <summary>
/// Added by _JDUIMgr_S to every object that has a Highlighter (the scene objects' counterpart of
/// _JDUIHighLightMgr_S); nothing else reads it.
/// </summary>
public class _JDObjHighLightMgr_S : MonoBehaviour
{
}
