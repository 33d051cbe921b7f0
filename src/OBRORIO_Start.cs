/*
 * Waits waitTime seconds after Start and then begins loading StartScene asynchronously, hiding the
 * Logo object first when the user type is Client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
using OBRORIO;

public class OBRORIO_Start : MonoBehaviour
{
    public float waitTime = 1;
    public GameObject Logo;
    public string StartScene = "OBRORIO_StartScene";
    void Start()
    {
        if (OBRORIO_Utility.L_UseType == OBRORIO_Utility.UserType.Client)
        {
            if (Logo)
            {
                Logo.SetActive(false);
            }
            Debug.Log(Logo);
        }
        StartCoroutine(LoadStart());
    }
    IEnumerator LoadStart()
    {
        yield return new WaitForSeconds(waitTime);
        // The load operation is not awaited, so the coroutine ends while the scene keeps loading
        // in the background.
        SceneManager.LoadSceneAsync(StartScene);
        yield break;
    }
}
