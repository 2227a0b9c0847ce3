/*
 * Checks the free-game views: the free camera, the free-times counter, the start and end board,
 * the added multiplier and symbol, and the shortened strip that reels step over in the first free
 * spins. Each test begins with the FreeGame helper, which resets the game and puts the shared
 * state and RNG model into the free scene with fixed spin-time and multiplier tables. Views made
 * afterwards read those values at creation. Timed behaviour is checked by advancing Scene.Play by
 * amounts just under and just over a delay.
 */
using System.Collections.Generic;
using System.Linq;
using GamesEvent;
using GameWebSocketServer;
using ReelEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// The free-game scene: camera, free times, the free board, the added multiplier and symbol, and the
/// shortened strips.
/// </summary>
public class FreeGameTests
{
    /// <summary>
    /// Resets the game, sets the scene to FREE_GAME with the given state, and gives the RNG two
    /// choices each: 10 or 15 free spins, multipliers 3 or 2. The win-line list starts empty. The
    /// RNG is returned so tests can change it before building views.
    /// </summary>
    private static IMathRNG FreeGame(GameStates current = GameStates.FREE_GAME)
    {
        Start.Game();
        IGameState state = Scene.Get<IGameState>();
        state.currentScene = GameScenes.FREE_GAME;
        state.currentState = current;
        IMathRNG rng = Scene.Get<IMathRNG>();
        rng.freeSpinTimes = new[] { 10, 15 };
        rng.freeGameMultipliers = new[] { 3, 2 };
        rng.winLineDatas = new List<ServerResponseWinLineDetail>();
        return rng;
    }

    /// <summary>
    /// Reads the counter as "current of max", for example "0 of 10".
    /// </summary>
    private static string Times()
    {
        return Start.Text("FreeTimes/times") + " of " + Start.Text("FreeTimes/maxTimes");
    }

    [Fact]
    public void Free_camera_plays_its_music_and_sets_up_except_the_init_event_in_history()
    {
        FreeGame();
        // Recording starts before the camera view is made because the init-done event is sent
        // while it is being set up.
        var sent = Start.Record(CemaeraEvents.FREE_MAIN_CEMARA_INIT_DONE);
        Scene.View<FreeGameMainCameraView>(Scene.Make("FreeCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        AudioSource[] audio = GameObject.Find("FreeCamera").GetComponents<AudioSource>();

        Assert.True(audio[0].isPlaying);
        Assert.Equal(0.8f, audio[0].volume);
        Assert.Single(sent);
        Assert.Equal(3.58f, Start.Part<Camera>("FreeCamera").orthographicSize);
        // topSymbolID 0 is expected to load the clip named symbol0 on the second audio source when
        // the wild animation event arrives.
        Scene.Get<IMathRNG>().topSymbolID = 0;
        Scene.Dispatcher.Dispatch(LineEvent.LineEvents.START_PLAY_WILD_ANIMATION);
        Assert.Equal("symbol0", audio[1].clip.name);

        // A second fresh game, now in HISTORY: the camera sends no init event and uses size 4.3
        // instead of 3.58.
        FreeGame(GameStates.HISTORY);
        sent = Start.Record(CemaeraEvents.FREE_MAIN_CEMARA_INIT_DONE);
        Scene.View<FreeGameMainCameraView>(Scene.Make("FreeCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        Assert.Empty(sent);
        Assert.Equal(4.3f, Start.Part<Camera>("FreeCamera").orthographicSize);
    }

    [Fact]
    public void Free_times_of_a_new_free_game_start_at_zero_start_the_free_game_and_count_the_spins()
    {
        FreeGame();
        var sent = Start.Record(GameEvents.START_PLAY_FREE_GAME);
        // With no recovery and state FREE_GAME, the counter starts at 0 against freeSpinTimes[0],
        // which is 10.
        Scene.FreeTimes();

        Assert.Equal("0 of 10", Times());
        Assert.Equal("free_time_title", Start.SpriteName("FreeTimes"));
        Assert.True(Scene.Get<IGameObj>().freeTimes);
        // START_PLAY_FREE_GAME is expected about two seconds after the counter appears: nothing at
        // 1.9 s, one by 2.1 s.
        Scene.Play(1.9f);
        Assert.Empty(sent);
        Scene.Play(0.2f);
        Assert.Single(sent);
        // Each SPIN adds one to the shown count.
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.Equal("1 of 10", Times());
    }

    [Fact]
    public void Free_times_show_the_recovered_or_recorded_counts_and_start_nothing()
    {
        IMathRNG rng = FreeGame();
        // freeSpinTimeSelect 1 picks 15 from the table and alreadyPlayFreeTimes gives the current
        // count, so the recovered counter reads 4 of 15.
        rng.alreadyPlayFreeTimes = 4;
        rng.freeSpinTimeSelect = 1;
        IRecoveryGameState recovery = Scene.Get<IRecoveryGameState>();
        recovery.needRecovery = true;
        recovery.currentScene = (int)GameScenes.FREE_GAME;
        var sent = Start.Record(GameEvents.START_PLAY_FREE_GAME);
        Scene.FreeTimes();
        Assert.Equal("4 of 15", Times());
        Assert.True(Scene.Get<IGameObj>().recoveryFreeTimesMsg);

        // In HISTORY the figures come from the free-game history model instead (7 of 15), and even
        // after 3 seconds no start event is sent.
        FreeGame(GameStates.HISTORY);
        IFreeGameHistory history = Scene.Get<IFreeGameHistory>();
        history.freeCurrentTimes = 7;
        history.freeMaxTimes = 15;
        sent = Start.Record(GameEvents.START_PLAY_FREE_GAME);
        Scene.FreeTimes();
        Assert.Equal("7 of 15", Times());
        Scene.Play(3f);
        Assert.Empty(sent);
    }

    [Fact]
    public void A_retrigger_adds_its_times_with_a_tween_whose_end_sends_retrigger_done()
    {
        IMathRNG rng = FreeGame();
        Scene.FreeTimes();
        var sent = Start.Record(GameEvents.ADD_RETRIGGER_TIMES_DONE, GameEvents.SHOW_WIN_LINE_OVER);
        // With this single line the retrigger is expected to raise the max from 10 to 20 through a
        // tween. Half-way, at 0.5 s, the value lies between 13 and 17; by 1.1 s it reads 20, and
        // the done event has been sent followed by SHOW_WIN_LINE_OVER.
        rng.winLineDatas = new List<ServerResponseWinLineDetail> { Scene.Line(1, 0, 2, 5, new[] { 0, 0 }) };

        Scene.Dispatcher.Dispatch(GameEvents.FREE_RETRIGGER);
        Scene.Play(0.5f);
        Assert.InRange(int.Parse(Start.Text("FreeTimes/maxTimes")), 13, 17);
        Assert.Empty(sent);
        Scene.Play(0.6f);
        Assert.Equal("20", Start.Text("FreeTimes/maxTimes"));
        Assert.Equal(new object[] { GameEvents.ADD_RETRIGGER_TIMES_DONE, GameEvents.SHOW_WIN_LINE_OVER }, sent.Types());

        sent.Clear();
        // With a second line in the list the next retrigger raises the max from 20 to 30, but only
        // ADD_RETRIGGER_TIMES_DONE is sent this time.
        rng.winLineDatas.Add(Scene.Line(0, 1, 3, 5, new[] { 0, 1 }));
        Scene.Dispatcher.Dispatch(GameEvents.FREE_RETRIGGER);
        Scene.Play(1.1f);
        Assert.Equal("30", Start.Text("FreeTimes/maxTimes"));
        Assert.Equal(new object[] { GameEvents.ADD_RETRIGGER_TIMES_DONE }, sent.Types());
    }

    /// <summary>
    /// Runs once with a click and once with the free-game start event as the first trigger. In both
    /// cases a further click and a further event afterwards must change nothing more.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Free_board_hides_the_start_board_once_on_click_or_free_game_start(bool byClick)
    {
        FreeGame();
        GameObject board = Scene.FreeBoard();
        var sent = Start.Record(GameEvents.CHANGE_AUTO_SWITCH);
        // The start sprite is shown when the board is made.
        Assert.True(Start.Part<SpriteRenderer>("FreeBoard/Start").enabled);

        if (byClick)
        {
            Engine.Click(board);
        }
        else
        {
            Scene.Dispatcher.Dispatch(GameEvents.START_PLAY_FREE_GAME);
        }
        Engine.Click(board);
        Scene.Dispatcher.Dispatch(GameEvents.START_PLAY_FREE_GAME);

        // After the trigger the start sprite, the board sprite and the board collider are all off,
        // and CHANGE_AUTO_SWITCH was sent only once, with data true.
        Assert.False(Start.Part<SpriteRenderer>("FreeBoard/Start").enabled || Start.Part<SpriteRenderer>("FreeBoard").enabled);
        Assert.False(Start.Part<BoxCollider2D>("FreeBoard").enabled);
        Assert.Single(sent);
        Assert.Equal(true, sent[0].data);
    }

    [Fact]
    public void Free_board_shows_the_free_win_times_and_total_then_returns_to_the_base_game()
    {
        IMathRNG rng = FreeGame();
        Scene.FreeBoard();
        // The expected total of 900 is the free win of 300 times the 3 hits, and these are the
        // three figures the board should show.
        rng.sumFreeWinAmount = 300;
        rng.hitFreeCount = 3;
        var sent = Start.Record(GameEvents.RETURN_TO_BASE_GAME);

        Scene.Dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
        Assert.Equal(new[] { "300", "3", "900" }, new[] { "FreeGameWin", "FreeGameIntiatingLines", "FreeGameTotalWin" }.Select(t => Start.Text("FreeBoard/" + t)));
        Assert.True(Start.Part<SpriteRenderer>("FreeBoard/Win").enabled);
        Assert.False(Start.Part<SpriteRenderer>("FreeBoard/Complete").enabled);
        AudioSource audio = Start.Part<AudioSource>("FreeBoard");
        Assert.Equal("free_complete", audio.clip.name);
        Assert.True(audio.isPlaying);
        // RETURN_TO_BASE_GAME follows about three seconds after completion: none at 2.9 s, one by
        // 3.1 s.
        Scene.Play(2.9f);
        Assert.Empty(sent);
        Scene.Play(0.2f);
        Assert.Single(sent);

        // With a fresh RNG, where no free win was set, the board shows the Complete sprite instead
        // of Win and leaves the total text unset.
        FreeGame();
        Scene.FreeBoard();
        Scene.Dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
        Assert.True(Start.Part<SpriteRenderer>("FreeBoard/Complete").enabled);
        Assert.False(Start.Part<SpriteRenderer>("FreeBoard/Win").enabled);
        Assert.Null(Start.Text("FreeBoard/FreeGameTotalWin"));
    }

    [Fact]
    public void Add_multiplier_shows_the_selected_multiplier_and_the_end_of_its_clip_sends_spin()
    {
        IMathRNG rng = FreeGame();
        // Select 1 picks the second multiplier in the table, which is 2.
        rng.freeGameMultiplierSelect = 1;
        GameObject view = Scene.AddMultiplier();
        var sent = Start.Record(GameEvents.SPIN);

        Scene.Dispatcher.Dispatch(ReelEvents.REEL_ADD_SYMBOL);
        Assert.Equal("2", Start.Text("AddMultiplier/multiplier"));
        Assert.Equal("FreeAddMultplier", Start.Part<Animation>("AddMultiplier").playing);
        Assert.Empty(sent);
        // playOnecOver is the end-of-clip callback. It is called directly here, and only then is
        // SPIN sent.
        view.GetComponent<ChickenAddMultiplierView>().playOnecOver();
        Assert.Single(sent);
    }

    [Fact]
    public void Free_add_symbol_sets_the_icon_index_of_reels_1_to_4_to_3()
    {
        FreeGame();
        IReelData reelData = Scene.Get<IReelData>();
        // A 9 in every reel makes visible which entries the event changes.
        reelData.nowIconIndex = new[] { 9, 9, 9, 9, 9 };

        Scene.Dispatcher.Dispatch(ReelEvents.REEL_ADD_SYMBOL);

        // Reel 0 keeps its index, and reels 1 to 4 are all set to 3.
        Assert.Equal(new[] { 9, 3, 3, 3, 3 }, reelData.nowIconIndex);
    }

    [Fact]
    public void In_the_first_ten_free_spins_reels_1_to_4_step_over_the_shortened_strip()
    {
        IMathRNG rng = FreeGame();
        // Three spins already played keeps this inside the first ten free spins.
        rng.alreadyPlayFreeTimes = 3;
        Scene.Reels();
        IReelData reelData = Scene.Get<IReelData>();
        string[] names = Scene.Get<IMathStrips>().strSymbolID;

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        // Both indices are set to 0 so the wrap when stepping down is visible. Reel 0 wraps to 19,
        // the end of its full strip, while reel 1 wraps to 12, the end of a 13-cell shortened
        // strip.
        reelData.nowIconIndex[0] = reelData.nowIconIndex[1] = 0;
        Start.Part<SymbolView>("Reel_0/Sym_01").changeIcon();
        Start.Part<SymbolView>("Reel_1/Sym_11").changeIcon();
        Assert.Equal(19, reelData.nowIconIndex[0]);
        Assert.Equal(12, reelData.nowIconIndex[1]);

        // Row r shows entry stop + r − 1, wrapping. For reel 1 with stop 12, row 2 gives 13, which
        // wraps to entry 0 on 13 cells, and row 0 gives entry 11. For reel 0, row 4 gives 12 + 3 =
        // 15.
        Scene.SpinReply(new uint[] { 12, 12, 12, 12, 12 });
        Scene.Play(3f);
        Assert.Equal(names[Scene.Strip(2)[0]], Scene.Shown("Sym_12"));
        Assert.Equal(names[Scene.Strip(2)[11]], Scene.Shown("Sym_10"));
        Assert.Equal(names[Scene.Strip(1)[15]], Scene.Shown("Sym_04"));

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        // With stop 0, reel 1 row 0 gives 0 − 1, which wraps to entry 12 of the shortened strip.
        Scene.SpinReply(new uint[] { 0, 0, 0, 0, 0 });
        Scene.Play(3f);
        Assert.Equal(names[Scene.Strip(2)[12]], Scene.Shown("Sym_10"));
    }
}
