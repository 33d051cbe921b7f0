// Stand-in for the iTween animation plug-in: MoveTo/RotateTo move an object to a position or
// rotation over a time, advancing with the frame loop (linear; the ease type is accepted and not
// shaped); Stop ends every running tween.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutCubic,
    }

    static readonly List<iTween> running = new List<iTween>();

    bool isRotation;
    Vector3 from;
    Vector3 to;
    float duration;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashtable = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hashtable[args[i]] = args[i + 1];
        }
        return hashtable;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        float time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        MoveTo(target, (Vector3)args["position"], time);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, false, target.transform.position, position, time);
    }

    public static void RotateTo(GameObject target, Vector3 eulerAngles, float time)
    {
        Launch(target, true, target.transform.eulerAngles, eulerAngles, time);
    }

    /// <summary>Stops every running tween where it is.</summary>
    public static void Stop()
    {
        foreach (iTween tween in running.ToArray())
        {
            Destroy(tween);
        }
        running.Clear();
    }

    static void Launch(GameObject target, bool isRotation, Vector3 from, Vector3 to, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.isRotation = isRotation;
        tween.from = from;
        tween.to = to;
        tween.duration = time;
        running.Add(tween);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
        if (isRotation)
        {
            transform.rotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), t);
        }
        else
        {
            transform.position = Vector3.Lerp(from, to, t);
        }
        if (t >= 1f)
        {
            running.Remove(this);
            Destroy(this);
        }
    }
}
