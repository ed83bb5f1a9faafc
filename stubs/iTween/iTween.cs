// Stand-in for the iTween tweening plug-in (not the plug-in itself): ValueTo, ShakePosition and
// DrawPathGizmos, each doing its work through a component on the tweened object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeOutExpo
    }

    float duration;
    float elapsed;
    float from;
    float to;
    string onupdate;
    EaseType ease;
    bool shake;
    Vector3 amount;
    Vector3 origin;

    /// <summary>Sends onupdate the eased value each frame, ending on to; replaces a ValueTo still running on the object.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        if (!args.Contains("from") || !args.Contains("to"))
        {
            return;
        }

        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (!running.shake)
            {
                Destroy(running);
            }
        }

        iTween tween = target.AddComponent<iTween>();
        tween.duration = System.Convert.ToSingle(args["time"]);
        tween.from = System.Convert.ToSingle(args["from"]);
        tween.to = System.Convert.ToSingle(args["to"]);
        tween.onupdate = (string)args["onupdate"];
        tween.ease = args["easetype"] is EaseType ease ? ease : EaseType.easeOutExpo;
    }

    /// <summary>Jitters the position within plus or minus amount for the time, then puts it back.</summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.shake = true;
        tween.amount = amount;
        tween.duration = time;
        tween.origin = target.transform.position;
    }

    public static void DrawPathGizmos(Transform[] path)
    {
        for (int i = 1; i < path.Length; i++)
        {
            Gizmos.DrawLine(path[i - 1].position, path[i].position);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // The small margin lets a tween end on the frame its time is up, despite float rounding.
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration + 1e-5f) : 1f;
        if (shake)
        {
            transform.position = t < 1f ? origin + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z)) : origin;
        }
        else if (onupdate != null)
        {
            SendMessage(onupdate, from + (to - from) * Eased(t));
        }

        if (t >= 1f)
        {
            Destroy(this);
        }
    }

    float Eased(float t)
    {
        switch (ease)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeInQuad:
                return t * t;
            case EaseType.easeOutQuad:
                return t * (2f - t);
            case EaseType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            default:
                return t >= 1f ? 1f : 1f - (float)System.Math.Pow(2, -10 * t);
        }
    }
}
