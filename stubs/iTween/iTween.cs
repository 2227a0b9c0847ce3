// Replacement for iTween (not served by a package registry), written from its callers: ValueTo runs a
// value from "from" to "to" over "time" seconds, linearly, on the engine's frames, and sends "onupdate"
// with each value and "oncomplete" at the end to the scripts of the target object; StopByName stops it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private static readonly List<iTween> running = new List<iTween>();

    private float from;
    private float to;
    private float time;
    private float elapsed;
    private string tweenName;
    private string onUpdate;
    private string onComplete;

    public enum EaseType
    {
        linear
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = Convert.ToSingle(args["time"]);
        tween.tweenName = (string)args["name"];
        tween.onUpdate = (string)args["onupdate"];
        tween.onComplete = (string)args["oncomplete"];
        running.Add(tween);
    }

    public static void StopByName(string name)
    {
        foreach (iTween tween in running.ToArray())
        {
            if (tween.tweenName == name)
            {
                tween.Stop();
            }
        }
    }

    private void Update()
    {
        if (!running.Contains(this))
        {
            return;
        }
        elapsed += Time.deltaTime;
        bool done = elapsed >= time;
        if (onUpdate != null)
        {
            gameObject.SendMessage(onUpdate, done ? to : from + (to - from) * elapsed / time);
        }
        if (done)
        {
            Stop();
            if (onComplete != null)
            {
                gameObject.SendMessage(onComplete);
            }
        }
    }

    private void Stop()
    {
        running.Remove(this);
        Destroy(this);
    }
}
