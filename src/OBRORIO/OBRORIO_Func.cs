using UnityEngine;

namespace OBRORIO
{
    /// <summary>
    /// Component whose public methods wrap single Unity calls so they can be invoked on this
    /// object.
    /// </summary>
    [AddComponentMenu("OBRORIO/Tools/OBRORIO_Func")]
    public class OBRORIO_Func : MonoBehaviour
    {
        public static void OBRORIO_SetActive(ref GameObject _target, bool _Active)
        {
            _target.SetActive(_Active);
        }
        public void OBRORIO_Log(string _info)
        {
            Debug.Log(_info);
        }
        /// <summary>
        /// Hands the text to OBRORIO_OBRORIO.Log instead of Debug.Log.
        /// </summary>
        public void OBRORIO_LogToFile(string _info)
        {
            OBRORIO_OBRORIO.Log(_info);
        }
        /// <summary>
        /// Application.Quit does nothing when running inside the Unity Editor.
        /// </summary>
        public void OBRORIO_AppQuit()
        {
            Application.Quit();
        }

        public void OBRORIO_DestroyTarget(GameObject _target)
        {
            Destroy(_target);
        }
        /// <summary>
        /// Unity destroys the object at the end of the current frame, so code after this call still
        /// runs.
        /// </summary>
        public void OBRORIO_DestroyThisObj()
        {
            Destroy(this.gameObject);
        }

        public void LogLocalPos()
        {
            Debug.Log(this.gameObject.name + " Local Pos: " + this.transform.localPosition);
        }
        /// <summary>
        /// Logs transform.position, the world-space position, unlike the local position above.
        /// </summary>
        public void LogWordPos()
        {
            Debug.Log(this.gameObject.name + " Word Pos: " + this.transform.position);
        }


        public void OnTestActiveClickQuit()
        {
            // Quits only when OBRORIO_Utility.L_IsTest is true; otherwise the call has no effect.
            if (OBRORIO_Utility.L_IsTest)
            {
                Application.Quit();
            }
        }
    }

}
