/*
 * Switches which model in Models is visible: ChangeMold activates the entry at the given index and
 * deactivates every other one.
 */
using UnityEngine;

public class ChangeModelMold : MonoBehaviour {
    /// <summary>
    /// 所有眼睛的模型
    /// </summary>
    public GameObject[] Models;
    /// <summary>
    /// 不同的模型
    /// </summary>
    public static int moldNum;

    void Start () {
        
	}
	
	void Update () {
		
	}

    /// <summary>
    /// An index outside the array, such as -1, leaves every model hidden.
    /// </summary>
    public void ChangeMold(int _moldNum)
    {
        for (int i = 0; i < Models.Length; i++)
        {
            if (i == _moldNum)
            {
                Models[i].SetActive(true);
            }
            else
            {
                Models[i].SetActive(false);
            }
        }
    }
}
