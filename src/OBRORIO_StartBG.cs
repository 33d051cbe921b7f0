/*
 * Destroys its own GameObject after any scene load unless the active scene is the server's
 * configured StartScene.
 */
using UnityEngine;
using UnityEngine.UI;
using OBRORIO.UI;

public class OBRORIO_StartBG : MonoBehaviour {

	void OnLevelWasLoaded(int level)
	{
        UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
		if (scene.name.Equals(OBRORIO.OBRORIO_Server.ServerInfo.StartScene))
		{
			return;
		}
		Destroy(gameObject);
	}
}
