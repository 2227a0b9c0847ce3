using System.Collections.Generic;
using System.Linq;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game from GameBootstrap as the example does, and records the events sent.
/// </summary>
public static class Start
{
    public static void Game(string game = GameContext.CHICKEN, string language = "en")
    {
        Scene.Wake(game);
        Scene.LoginReply(language);
        Scene.Play(0.1f);
    }

    /// <summary>The events of the given types sent from now on, in order.</summary>
    public static List<IEvent> Record(params object[] types)
    {
        List<IEvent> sent = new List<IEvent>();
        foreach (object type in types)
        {
            Scene.Dispatcher.AddListener(type, e => sent.Add(e));
        }
        return sent;
    }

    public static List<object> Types(this List<IEvent> sent)
    {
        return sent.Select(e => e.type).ToList();
    }

    /// <summary>The component of an object found by its path, as "PlayerWin/txt".</summary>
    public static T Part<T>(string path)
    {
        string[] names = path.Split('/');
        Transform part = GameObject.Find(names[0]).transform;
        foreach (string name in names.Skip(1))
        {
            part = part.FindChild(name);
        }
        return part.GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Part<TextMesh>(path).text;
    }

    public static string SpriteName(string path)
    {
        Sprite sprite = Part<SpriteRenderer>(path).sprite;
        return sprite == null ? null : sprite.name;
    }
}
