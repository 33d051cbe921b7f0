/*
 * Unity component holding one public float, which Unity serializes so it can be set in the
 * Inspector or from other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

#pragma warning disable 0649 // warning CS0649: Field is never assigned to, and will always have its default value 0

public class ImageIndex092 : MonoBehaviour
{
    public float ImageIndex; 
    void Start()
    {
   
    }

    void Update()
    {
      

    }
}
