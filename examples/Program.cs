/*
 * Runs one session of the chosen game on the scripted scene and prints what the views show. Main
 * wakes the context, fills in the login data and lets the start commands run, then drives either a
 * base round or a free game. Each step hands over a server reply or a click, then runs frames long
 * enough for the waits and clip ends that follow. A listener on each listed game event prints the
 * event when it is dispatched. In "store" mode, play stops after the start lines are printed.
 */
using System;
using System.Linq;
using GamesEvent;
using UnityEngine;

/// <summary>
/// Plays the game from its start as Unity would run it, printing what the views show.
/// Arguments: the game ("Chicken" or "Samba"), then "base" (a round of two win lines, then one of no
/// win), "free" (a free spin with an added multiplier, then the completed board) or "store" (a start
/// whose version must be updated).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Both arguments are optional, so running with no arguments plays Chicken in "base" mode.
        string game = args.Length > 0 ? args[0] : GameContext.CHICKEN;
        string mode = args.Length > 1 ? args[1] : "base";
        Scene.Wake(game);
        Scene.LoginReply("en");
        // Any mode other than "store" clears needUpdate, so only "store" starts with a version
        // that must be updated.
        Scene.Get<IGameData>().needUpdate = mode == "store";
        foreach (GameEvents evt in new[] { GameEvents.SPIN, GameEvents.NOT_WIN, GameEvents.SHOW_ALL_WIN_LINES, GameEvents.SHOW_WIN_LINE_OVER, GameEvents.SHOW_WIN_DONE, GameEvents.START_PLAY_FREE_GAME, GameEvents.RETURN_TO_BASE_GAME })
        {
            // The foreach variable is a new variable on each pass, so each lambda prints its own
            // event.
            Scene.Dispatcher.AddListener(evt, () => Console.WriteLine("event: " + evt));
        }
        // GameBootstrap launches its context in Start, not in Awake, so frames must run before the
        // bundles and the store state are read.
        Scene.Play(0.1f);
        IGameObj objs = Scene.Get<IGameObj>();
        Console.WriteLine(game + " started; bundles: " + objs.baseGameBundle.name + ", " + objs.freeGameBundle.name + ", " + objs.screenBundle.name);
        Console.WriteLine("store opened: " + (Application.openedURL ?? "none") + "; quit: " + Application.quitCalled);
        // Any mode other than "free" or "base", including "store", plays nothing more.
        if (mode == "free")
        {
            FreeGame();
        }
        else if (mode == "base")
        {
            BaseGame();
        }
    }

    private static void BaseGame()
    {
        Scene.BaseScene();
        Console.WriteLine("version: " + Scene.Text("VersionMsg") + "; right message: " + Scene.Text("RightMsg"));
        // With auto-play off, this click turns it on and sends START_AUTO_PLAY. The auto-play
        // command then sends the first SPIN.
        Engine.Click(GameObject.Find("AutoButton"));
        Console.WriteLine("auto button shows: " + Label("AutoButton") + "; right message: " + Scene.Text("RightMsg"));
        Scene.Play(0.3f);
        Console.WriteLine("rolling: " + Scene.ReelsShown());
        Scene.SpinReply(new uint[] { 2, 4, 6, 8, 10 },
            Scene.Line(0, 0, 3, 10, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }),
            Scene.Line(0, 1, 4, 5, new[] { 0, 0 }, new[] { 1, 0 }, new[] { 2, 0 }));
        Scene.Play(3f);
        Console.WriteLine("reels show: " + Scene.ReelsShown());
        Console.WriteLine("win total: " + Scene.Get<IMathRNG>().sumWinAmount + "; lit: " + Lit());
        Scene.Play(3f);
        Console.WriteLine("player win: " + PlayerWin() + "; lit: " + Lit());
        Scene.Play(3f);
        // Auto-play is on, so this click turns it off. The auto-play command cancels at its next
        // check instead of sending another SPIN.
        Engine.Click(GameObject.Find("AutoButton"));
        Console.WriteLine("auto button shows: " + Label("AutoButton"));
        // This reply has no win lines.
        Scene.SpinReply(new uint[] { 0, 0, 0, 0, 0 });
        Scene.Play(4f);
        Console.WriteLine("reels show: " + Scene.ReelsShown() + "; right message: " + Scene.Text("RightMsg") + "; auto-play: " + Scene.Get<IGameState>().autoPlayState);
    }

    private static void FreeGame()
    {
        IGameState state = Scene.Get<IGameState>();
        IMathRNG rng = Scene.Get<IMathRNG>();
        // The scene and state are set before FreeScene builds the free game's views.
        state.currentScene = GameScenes.FREE_GAME;
        state.currentState = GameStates.FREE_GAME;
        // Index 0 selects 10 free spins and a multiplier of 3. A retrigger would add the selected
        // 10 to the total shown.
        rng.freeSpinTimes = new[] { 10, 15, 20 };
        rng.freeSpinTimeSelect = 0;
        rng.freeGameMultipliers = new[] { 3, 2, 1 };
        rng.freeGameMultiplierSelect = 0;
        rng.hitFreeCount = 3;
        Scene.FreeScene();
        Console.WriteLine("free times: " + Times());
        // This runs past the two-second wait before START_PLAY_FREE_GAME is dispatched.
        Scene.Play(2.5f);
        Console.WriteLine("board shown: " + GameObject.Find("FreeBoard").GetComponent<SpriteRenderer>().enabled);
        Console.WriteLine("the free-game flow adds a symbol");
        Scene.Dispatcher.Dispatch(ReelEvent.ReelEvents.REEL_ADD_SYMBOL);
        Console.WriteLine("multiplier: " + GameObject.Find("AddMultiplier").transform.FindChild("multiplier").GetComponent<TextMesh>().text);
        // At the next clip end, the "FreeAddMultplier" animation is stopped and the view's
        // playOnecOver is called.
        Scene.Play(0.5f);
        Console.WriteLine("free times: " + Times() + "; rolling: " + Scene.ReelsShown());
        Scene.SpinReply(new uint[] { 2, 4, 6, 8, 10 }, Scene.Line(0, 0, 3, 10, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }));
        Scene.Play(4f);
        Console.WriteLine("reels show: " + Scene.ReelsShown() + "; free win: " + rng.sumFreeWinAmount + "; player win: " + PlayerWin());
        Console.WriteLine("the free-game flow completes the free game");
        Scene.Dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
        GameObject board = GameObject.Find("FreeBoard");
        Console.WriteLine("complete board: win " + board.transform.FindChild("FreeGameWin").GetComponent<TextMesh>().text
            + " x " + board.transform.FindChild("FreeGameIntiatingLines").GetComponent<TextMesh>().text
            + " = " + board.transform.FindChild("FreeGameTotalWin").GetComponent<TextMesh>().text);
        // This outlasts the board's three-second wait before it dispatches RETURN_TO_BASE_GAME.
        Scene.Play(3.5f);
    }

    private static string Label(string button)
    {
        Sprite sprite = GameObject.Find(button).transform.FindChild("text").GetComponent<SpriteRenderer>().sprite;
        // A label with no sprite set reads "none".
        return sprite == null ? "none" : sprite.name;
    }

    private static string PlayerWin()
    {
        return GameObject.Find("PlayerWin").transform.FindChild("txt").GetComponent<TextMesh>().text;
    }

    private static string Times()
    {
        Transform times = GameObject.Find("FreeTimes").transform;
        return times.FindChild("times").GetComponent<TextMesh>().text + " of " + times.FindChild("maxTimes").GetComponent<TextMesh>().text;
    }

    /// <summary>The lines and boxes lit, with the amount each shows.</summary>
    private static string Lit()
    {
        // Only enabled renderers on line or line-box objects count. Each of those objects has an
        // "amount" child.
        string[] lit = Scene.All<Renderer>()
            .Where(r => r.enabled && (r.GetComponent<LineView>() != null || r.GetComponent<LineBoxView>() != null))
            .Select(r => r.name + " " + r.transform.FindChild("amount").GetComponent<TextMesh>().text)
            .ToArray();
        return lit.Length == 0 ? "none" : string.Join(", ", lit);
    }
}
