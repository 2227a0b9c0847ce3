using System;
using System.Collections.Generic;
using System.Linq;
using GameWebSocketServer;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

/// <summary>
/// The host's part that Unity plays: wakes GameBootstrap, builds the scene's objects as Unity would load
/// them (named as the mediators read them), hands on the server's replies, and calls the animation
/// events where the clips would end.
/// </summary>
public static class Scene
{
    /// <summary>Frames of one rolling or flicker cycle.</summary>
    private const int CycleFrames = 6;
    /// <summary>The state a symbol's animator rests in once its stop clip is over, until it is told to roll.</summary>
    private const string AtRest = "idle";
    private static readonly string[] shownAtStart = { "FreeBoard", "Start", "FreeTimes", "PlayerWin", "text", "SpeedButton" };
    private static GameBootstrap boot;
    private static int frame;

    public static GameBootstrap Wake(string game)
    {
        Engine.Reset();
        boot = Engine.Load<GameBootstrap>(new GameObject("GameBootstrap"), b => b.game = game);
        return boot;
    }

    public static T Get<T>()
    {
        return boot.context.injectionBinder.GetInstance<T>();
    }

    public static IEventDispatcher Dispatcher
    {
        get { return boot.context.dispatcher; }
    }

    /// <summary>The server's login reply: settings, bet, and the strips of five reels of three rows.</summary>
    public static void LoginReply(string language)
    {
        IGameData game = Get<IGameData>();
        game.gameVersion = "3";
        game.language = language;
        game.betList = new[] { 1, 2, 5, 1000 };
        game.betIndex = 1;
        game.lineList = new[] { 25 };
        game.lineIndex = 0;
        game.bet = 50;
        game.credit = 10000;
        game.voiceLevel = 0.8f;
        game.freegameTimesLimit = 50;
        MathStrips strips = (MathStrips)Get<IMathStrips>();
        strips.reelXCount = 5;
        strips.reelYCount = 3;
        strips.strSymbolID = new[] { "W1", "C1", "S1", "A", "K", "Q", "J", "T" };
        strips.baseGameStrips = Enumerable.Range(0, 5).Select(r => Strip(r)).ToArray();
        strips.freeGameStrips = Enumerable.Range(0, 5).Select(r => Strip(r + 1)).ToArray();
    }

    /// <summary>A strip of 20 cells: symbol ids 3 to 7 in turn, with a C1 at 5 and a wild at 12.</summary>
    public static uint[] Strip(int shift)
    {
        uint[] strip = Enumerable.Range(0, 20).Select(i => (uint)(3 + (i + shift) % 5)).ToArray();
        strip[5] = 1;
        strip[12] = 0;
        return strip;
    }

    /// <summary>The server's reply to a spin, handed on as its reply handler would.</summary>
    public static void SpinReply(uint[] stops, params ServerResponseWinLineDetail[] lines)
    {
        IMathRNG rng = Get<IMathRNG>();
        rng.baseGameRNG = stops;
        rng.winLineDatas = lines.ToList();
        Dispatcher.Dispatch(GamesEvent.GameEvents.GET_RNG);
    }

    public static ServerResponseWinLineDetail Line(int winType, int lineNo, int symbolID, double winCredit, params int[][] cells)
    {
        return new ServerResponseWinLineDetail
        {
            WinType = winType, LineNo = lineNo, SymbolID = symbolID, SymbolCount = cells.Length,
            WinCredit = winCredit, Multiply = 1, Position = cells.ToList()
        };
    }

    /// <summary>Runs frames for the given seconds, calling the animation events where the clips end.</summary>
    public static void Play(float seconds)
    {
        for (float t = 0f; t < seconds; t += Engine.FrameTime)
        {
            Engine.Frame();
            if (++frame % CycleFrames == 0)
            {
                EndClips();
            }
        }
    }

    private static void EndClips()
    {
        foreach (SymbolView symbol in All<SymbolView>())
        {
            Animator animator = symbol.GetComponent<Animator>();
            if (!animator.GetBool("wantStop"))
            {
                if (animator.playing != null)
                {
                    symbol.changeIcon();
                }
            }
            else if (animator.playing != AtRest)
            {
                symbol.changeIcon();
                symbol.stopDone();
                animator.Play(AtRest, -1, 0f);
            }
        }
        foreach (LineView line in All<LineView>().Where(l => l.GetComponent<Animation>().playing != null))
        {
            line.flickerDone();
        }
        foreach (LineBoxView box in All<LineBoxView>().Where(b => b.GetComponent<Animation>().playing != null))
        {
            box.flickerDone();
        }
        foreach (ChickenAddMultiplierView view in All<ChickenAddMultiplierView>())
        {
            Animation animation = view.GetComponent<Animation>();
            if (animation.playing == "FreeAddMultplier")
            {
                animation.Stop();
                view.playOnecOver();
            }
        }
    }

    public static T[] All<T>()
    {
        return Engine.Components<T>();
    }

    /// <summary>
    /// An object with the given components; a view comes last, so that it wakes complete. Renderers
    /// start hidden, as the scene saves them, but for those that show from the start.
    /// </summary>
    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        foreach (Type type in components)
        {
            Renderer renderer = go.AddComponent(type) as Renderer;
            if (renderer != null)
            {
                renderer.enabled = shownAtStart.Contains(name);
            }
        }
        return go;
    }

    public static GameObject View<TView>(GameObject go) where TView : Component
    {
        go.AddComponent<TView>();
        return go;
    }

    /// <summary>The base game's objects; the lines and boxes are those of the game picked.</summary>
    public static void BaseScene()
    {
        View<VersionMsgView>(Make("VersionMsg", null, typeof(TextMesh)));
        View<RightMsgView>(Make("RightMsg", null, typeof(TextMesh)));
        PlayerWin();
        View<GameMainCameraView>(Make("MainCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        View<MaskView>(Make("Mask", null, typeof(SpriteRenderer)));
        Lines();
        Reels();
        View<ReelExpectView>(Make("ReelExpect_4", null, typeof(Animation), typeof(AudioSource), typeof(AudioSource)));
        BetButton();
        AutoButton();
        SpeedButton();
        View<HelpButtonView>(Make("HelpButton", null));
    }

    /// <summary>The free game's objects.</summary>
    public static void FreeScene()
    {
        View<RightMsgView>(Make("RightMsg", null, typeof(TextMesh)));
        PlayerWin();
        View<FreeGameMainCameraView>(Make("FreeCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        Lines();
        Reels();
        FreeTimes();
        FreeBoard();
        AddMultiplier();
    }

    public static GameObject BetButton()
    {
        GameObject bet = Make("BetButton", null);
        Make("bet", bet, typeof(TextMesh));
        Make("text", bet, typeof(SpriteRenderer));
        return View<LineAndBetView>(bet);
    }

    public static GameObject AutoButton()
    {
        GameObject auto = Make("AutoButton", null);
        Make("text", auto, typeof(SpriteRenderer));
        return View<AutoPlayButtonView>(auto);
    }

    public static GameObject SpeedButton()
    {
        GameObject speed = Make("SpeedButton", null, typeof(SpriteRenderer), typeof(AudioSource));
        Make("text", speed, typeof(SpriteRenderer));
        return View<SpeedButtonView>(speed);
    }

    public static GameObject FreeTimes()
    {
        GameObject times = Make("FreeTimes", null, typeof(SpriteRenderer));
        Make("times", times, typeof(TextMesh));
        Make("maxTimes", times, typeof(TextMesh));
        return View<FreeTimesView>(times);
    }

    public static GameObject FreeBoard()
    {
        GameObject board = Make("FreeBoard", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animation));
        foreach (string text in new[] { "FreeGameWin", "FreeGameIntiatingLines", "FreeGameTotalWin" })
        {
            Make(text, board, typeof(TextMesh));
        }
        Make("FreeTimes", board, typeof(MeshRenderer));
        foreach (string sprite in new[] { "Complete", "Win", "Start" })
        {
            Make(sprite, board, typeof(SpriteRenderer));
        }
        return View<FreeCompleteBoardView>(board);
    }

    public static GameObject AddMultiplier()
    {
        GameObject multiplier = Make("AddMultiplier", null, typeof(Animation));
        Make("multiplier", multiplier, typeof(TextMesh));
        return View<ChickenAddMultiplierView>(multiplier);
    }

    public static void PlayerWin()
    {
        GameObject win = Make("PlayerWin", null, typeof(SpriteRenderer), typeof(AudioSource));
        Make("txt", win, typeof(TextMesh));
        View<PlayerWinView>(win);
    }

    /// <summary>25 pay lines, and the line boxes: one a pay line for Chicken, one a cell for Samba.</summary>
    public static void Lines()
    {
        for (int i = 0; i < 25; i++)
        {
            GameObject line = Make("Line_" + i, null, typeof(SpriteRenderer), typeof(Animation));
            Make("amount", line, typeof(TextMesh));
            Make("num", line, typeof(TextMesh), typeof(MeshRenderer));
            View<LineView>(line);
        }
        bool samba = boot.game == GameContext.SAMBA;
        for (int i = 0; i < (samba ? 15 : 25); i++)
        {
            GameObject box = Make(samba ? "Box_" + i / 3 + i % 3 : "Line_Box_" + i, null, typeof(SpriteRenderer), typeof(Animation));
            Make("amount", box, typeof(TextMesh));
            Make("num", box, typeof(TextMesh));
            View<LineBoxView>(box);
        }
    }

    /// <summary>Five reels, each with its symbols from one above to one below the three rows shown.</summary>
    public static void Reels()
    {
        for (int reel = 0; reel < 5; reel++)
        {
            GameObject reelObject = Make("Reel_" + reel, null, typeof(AudioSource), typeof(AudioSource));
            for (int i = 0; i < 5; i++)
            {
                GameObject symbol = Make("Sym_" + reel + i, reelObject, typeof(Animator));
                GameObject ui = Make("UI", symbol);
                Make("symbolIcon", ui, typeof(Animator));
                Make("IconNum", ui, typeof(TextMesh));
                View<SymbolView>(symbol);
            }
            int reelNum = reel;
            Engine.Load<ReelView>(reelObject, v => v.reelNum = reelNum);
        }
    }

    /// <summary>The symbols the reels show, row by row.</summary>
    public static string ReelsShown()
    {
        return string.Join(" / ", Enumerable.Range(1, 3).Select(row => string.Join(" ", Enumerable.Range(0, 5).Select(
            reel => Shown("Sym_" + reel + row)))));
    }

    public static string Shown(string symbolName)
    {
        string state = GameObject.Find(symbolName).transform.FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>().playing;
        return state == null ? "-" : state.Substring("symbol_".Length);
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }
}
