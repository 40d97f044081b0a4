// Stand-in for the iTween plugin: RotateTo turns the object to the angles given over the time given.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 from, to;
    bool local;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.from = tween.local ? target.transform.localEulerAngles : target.transform.eulerAngles;
        tween.to = tween.from;
        if (args.ContainsKey("x")) tween.to.x = System.Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) tween.to.y = System.Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) tween.to.z = System.Convert.ToSingle(args["z"]);
        tween.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
        // A linear Lerp on raw angles: from 350 to 10 it turns back through 180, where iTween
        // eases and takes the shorter way.
        Vector3 angles = Vector3.Lerp(from, to, t);
        if (local) transform.localEulerAngles = angles; else transform.eulerAngles = angles;
        if (t >= 1f) Destroy(this);
    }
}
