using System.CodeDom.Compiler;
using UnityEngine;
using UnityEngine.UI;

public class PanelDLT_S : MonoBehaviour
{
    public GameObject gmePanelDianLuTu;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnButtonClick()
    {
        // Loads the diagram named by the text of the second child's Text component, so this
        // entry's layout must keep that label at child index 1.
        gmePanelDianLuTu.GetComponent<_PanelDianLuTuGrid_S>().LoadDLTFormFile(transform.GetChild(1).GetComponent<Text>().text);
    }
}
