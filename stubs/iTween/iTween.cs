// Stand-in for the iTween tweening library: MoveTo (position, path, x / y / z) and ScaleTo run linearly over
// "time" (easetype is accepted but not applied), driven by an iTween component on the moved object (a new one
// stops the running one of its kind), then send "oncomplete" to "oncompletetarget" (the moved object when none).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutSine
    }

    Vector3[] points;
    bool scale;
    float time;
    float elapsed;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.position;
        Vector3[] points;
        if (args.Contains("path"))
        {
            Vector3[] path = (Vector3[])args["path"];
            points = new Vector3[path.Length + 1];
            points[0] = start;
            path.CopyTo(points, 1);
        }
        else
        {
            Vector3 end = args.Contains("position") ? (Vector3)args["position"] : start;
            if (args.Contains("x")) end.x = ToFloat(args["x"]);
            if (args.Contains("y")) end.y = ToFloat(args["y"]);
            if (args.Contains("z")) end.z = ToFloat(args["z"]);
            points = new Vector3[] { start, end };
        }
        Launch(target, args, points, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 end = args.Contains("scale") ? (Vector3)args["scale"] : target.transform.localScale;
        Launch(target, args, new Vector3[] { target.transform.localScale, end }, true);
    }

    // A new move (or scale) stops the one running on that object.
    static void Launch(GameObject target, Hashtable args, Vector3[] points, bool scale)
    {
        foreach (iTween old in target.GetComponentsInChildren<iTween>())
        {
            if (old.gameObject == target && old.scale == scale)
            {
                old.enabled = false;
                Destroy(old);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.points = points;
        tween.scale = scale;
        tween.time = args.Contains("time") ? ToFloat(args["time"]) : 1f;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
    }

    static float ToFloat(object value)
    {
        return System.Convert.ToSingle(value);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        // Equal time for each leg of the path.
        float f = t * (points.Length - 1);
        int leg = Mathf.Min((int)f, points.Length - 2);
        Vector3 p = t >= 1f ? points[points.Length - 1] : Vector3.Lerp(points[leg], points[leg + 1], f - leg);
        if (scale)
        {
            transform.localScale = p;
        }
        else
        {
            transform.position = p;
        }
        if (t < 1f)
        {
            return;
        }
        Destroy(this);
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
        {
            onCompleteTarget.SendMessage(onComplete);
        }
    }
}
