/*
 * Hands out scene names in a repeating cycle from a list shared by every instance: Start copies
 * the inspector array into static storage, and GetNextScene returns the name at a static index,
 * then advances and wraps it. Reset restarts the cycle, and one second after Start, StartEvent
 * fires when OnStart is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
namespace OBRORIO
{
    [AddComponentMenu("OBRORIO/LoadScene/DalsaLia")]
    public class DalsaLia : MonoBehaviour
    {
        public string[] Scenes;
        private static string[] ScenesList;
        private static int currentIndex = 0;
        public bool OnStart = false;
        public UnityEvent StartEvent = new UnityEvent();

        void Start()
        {
            ScenesList = Scenes;
            StartCoroutine(OnStar(1));
        }
        IEnumerator OnStar(float _time)
        {
            yield return new WaitForSeconds(_time);
            if (OnStart)
            {
                StartEvent.Invoke();
                yield break;
            }
        }
        void Update()
        {
        }
        public static string GetNextScene()
        {
            string str = null;
            // With three scenes, successive calls return entries 0, 1 and 2, then the index wraps
            // and returns entry 0 again.
            if (currentIndex >= ScenesList.Length)
            {
                currentIndex = 0;
            }
            str = ScenesList[currentIndex];
            currentIndex++;
            Debug.Log(currentIndex);
            return str;
        }
        public static void Reset()
        {
            currentIndex = 0;
        }
    }
}
