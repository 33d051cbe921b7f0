/*
 * Turns this object about z by direction degrees in steps, taking one step each time a timer
 * reaches Interval.
 */
using UnityEngine;
using OBRORIO;
using OBRORIO.UI;
using UnityEngine.UI;
/// <summary>
///OBRORIO 拍照动画
/// </summary>
public class OBRORIO_UIPhotoAnimaton : MonoBehaviour
{
    void Start()
    {

    }


    [Range(0.5f, 5f)]
    public float Speed;
    private float timer = 0f;
    [Range(0.01f, 5f)]
    public float Interval;
    [Range(-45, 45)]
    public float direction;

    void Update()
    {
        // The timer advances by unscaled time times Speed, so it keeps turning when timeScale is
        // 0. Example: with Speed 2 and Interval 1, it steps every 0.5 s.
        if ((timer += Time.unscaledDeltaTime * Speed) >= Interval)
        {
            timer = 0f;
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + direction);
        }
    }
}
