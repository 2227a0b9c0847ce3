/*
 * Checks auto-play and the stop-reel command, which turns a spin reply into per-reel stop events.
 * Also checks the reel and symbol views, the reel-expect and mask views and the base camera. Most
 * tests reset the game, build reels through Scene helpers, dispatch SPIN, feed a spin reply with
 * one stop per reel and advance time with Scene.Play. They then read the recorded events, the
 * symbol names shown and the audio clip names. ShownStrips swaps in short known base strips, so
 * the cells at stop 0 are fixed and the expected flags can be worked out by hand.
 */
using System.Linq;
using GamesEvent;
using ReelEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// Auto-play, the stop-reel command, reels, symbols, reel expect, mask and the base camera.
/// </summary>
public class ReelTests
{
    [Fact]
    public void Auto_play_button_turns_auto_play_on_and_off_and_the_running_auto_play_ends_at_its_next_step()
    {
        Start.Game();
        GameObject button = Scene.AutoButton();
        var sent = Start.Record(GameEvents.SPIN);
        Assert.Equal("auto_btn_text", Start.SpriteName("AutoButton/text"));

        // The first click turns auto-play on, swaps the label to stop and sends one SPIN at once.
        Engine.Click(button);
        Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, Scene.Get<IGameState>().autoPlayState);
        Assert.Equal("stop_btn_text", Start.SpriteName("AutoButton/text"));
        Assert.Single(sent);

        // The second click turns auto-play off. A NOT_WIN then brings no further spin within 1.5
        // s, and the command binder is left with no retained command.
        Engine.Click(button);
        Assert.Equal(AutoPlayStates.AUTO_PLAY_OFF, Scene.Get<IGameState>().autoPlayState);
        Assert.Equal("auto_btn_text", Start.SpriteName("AutoButton/text"));
        Scene.Dispatcher.Dispatch(GameEvents.NOT_WIN);
        Scene.Play(1.5f);
        Assert.Single(sent);
        Assert.Empty(GameObject.Find("GameBootstrap").GetComponent<GameBootstrap>().context.commandBinder.retainedCommands);
    }

    [Fact]
    public void Auto_play_button_in_the_free_game_shows_auto_on_click_and_stop_when_the_click_ends()
    {
        Start.Game();
        Scene.Get<IGameState>().currentScene = GameScenes.FREE_GAME;
        AutoPlayButtonView view = Scene.AutoButton().GetComponent<AutoPlayButtonView>();

        // In the free scene a click keeps the auto label, and leaving the button shows stop.
        view.dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
        Assert.Equal("auto_btn_text", Start.SpriteName("AutoButton/text"));
        view.dispatcher.Dispatch(ButtonEvent.ButtonEvents.BUTTON_ON_EXIT);
        Assert.Equal("stop_btn_text", Start.SpriteName("AutoButton/text"));
    }

    /// <summary>
    /// Each of these events ends a spin. The next SPIN follows one second later: none at 0.9 s, one
    /// by 1.1 s.
    /// </summary>
    [Theory]
    [InlineData(GameEvents.NOT_WIN)]
    [InlineData(GameEvents.SHOW_WIN_DONE)]
    [InlineData(GameEvents.CANCEL_SHOW_WIN)]
    [InlineData(GameEvents.AFTER_TAKE_WIN_OVER)]
    public void Auto_play_sends_the_next_spin_a_second_after_a_spin_ends(GameEvents spinOver)
    {
        Start.Game();
        Engine.Click(Scene.AutoButton());
        var sent = Start.Record(GameEvents.SPIN);

        Scene.Dispatcher.Dispatch(spinOver);
        Scene.Play(0.9f);
        Assert.Empty(sent);
        Scene.Play(0.2f);
        Assert.Single(sent);
    }

    /// <summary>
    /// Each of these events turns auto-play off. The state is then forced back on to show that no
    /// listener is left, because a spin end still brings no SPIN.
    /// </summary>
    [Theory]
    [InlineData(GameEvents.CREATE_HELP)]
    [InlineData(GameEvents.CAN_NOT_SPIN)]
    [InlineData(GameEvents.CHANGE_FREE)]
    [InlineData(GameEvents.CHANGE_TO_GAMBLE)]
    [InlineData(GameEvents.CHANGE_TO_DENOM)]
    [InlineData(GameEvents.RETURN_TO_BASE_GAME)]
    public void Auto_play_is_cancelled_with_every_listener_removed(GameEvents cancel)
    {
        Start.Game();
        Engine.Click(Scene.AutoButton());
        var sent = Start.Record(GameEvents.SPIN);

        Scene.Dispatcher.Dispatch(cancel);
        Assert.Equal(AutoPlayStates.AUTO_PLAY_OFF, Scene.Get<IGameState>().autoPlayState);
        Scene.Get<IGameState>().autoPlayState = AutoPlayStates.AUTO_PLAY_ON;
        Scene.Dispatcher.Dispatch(GameEvents.NOT_WIN);
        Scene.Play(1.5f);
        Assert.Empty(sent);
    }

    /// <summary>Strips of six cells whose first three show at stop 0.</summary>
    private static void ShownStrips(params uint[][] rowsByReel)
    {
        ((MathStrips)Scene.Get<IMathStrips>()).baseGameStrips =
            rowsByReel.Select(rows => rows.Concat(new uint[] { 3, 4, 5 }).ToArray()).ToArray();
    }

    /// <summary>
    /// The four kinds of stop event are recorded together so tests can check both their order and
    /// their kind.
    /// </summary>
    private static readonly object[] stopEvents =
    {
        ReelEvents.STOP_RELL_ONE_BY_ONE, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, ReelEvents.TOUCH_STOP_ONE_RELL,
        GameEvents.GET_RNG_STOP_ALL_REEL
    };

    [Fact]
    public void Stop_reels_works_out_the_reply_and_stops_reels_0_to_4_half_a_second_apart()
    {
        Start.Game();
        // With stop 0 each reel shows the three given cells. Together with the position entry set
        // below, the command is expected to find C1 only on reel 2, S1 only on reel 0 at row 2,
        // and no wild.
        ShownStrips(new uint[] { 3, 4, 2 }, new uint[] { 2, 3, 0 }, new uint[] { 3, 1, 3 }, new uint[] { 1, 3, 3 }, new uint[] { 3, 3, 3 });
        Scene.Get<ILinesPositionData>().allPositions["21"] = new[] { 1, 2 };
        var sent = Start.Record(stopEvents);

        // An all-zero reply, so every reel stops on its first three cells.
        Scene.SpinReply(new uint[5]);
        float start = Time.time;
        IMathRNG rng = Scene.Get<IMathRNG>();
        Assert.Equal(new[] { false, false, true, false, false }, rng.haveC1);
        Assert.Equal(new[] { true, false, false, false, false }, rng.haveS1);
        Assert.True(rng.allS1Position[0, 2]);
        Assert.Equal(new bool[5], rng.haveWild);

        // Time advances one frame at a time until the next stop event arrives, so the gaps between
        // stops are measured to within a frame.
        float[] stoppedAt = new float[5];
        for (int i = 0; i < 5; i++)
        {
            while (sent.Count == i)
            {
                Scene.Play(Engine.FrameTime);
            }
            stoppedAt[i] = Time.time - start;
        }
        // All five reels stop with the normal event, in order 0 to 4, each between 0.45 and 0.55 s
        // after the one before.
        Assert.All(sent, e => Assert.Equal(ReelEvents.STOP_RELL_ONE_BY_ONE, e.type));
        Assert.Equal(new object[] { (byte)0, (byte)1, (byte)2, (byte)3, (byte)4 }, sent.Select(e => e.data));
        for (int i = 1; i < 5; i++)
        {
            Assert.InRange(stoppedAt[i] - stoppedAt[i - 1], 0.45f, 0.55f);
        }
    }

    [Fact]
    public void Stop_reels_stops_reel_4_slowly_after_c1_on_reels_2_and_3_and_a_touched_reel_at_once()
    {
        Start.Game();
        Scene.Reels();
        // Here C1 is expected on reels 2 and 3, which makes reel 4 stop with the slow event.
        ShownStrips(new uint[] { 3, 4, 3 }, new uint[] { 3, 3, 4 }, new uint[] { 3, 1, 3 }, new uint[] { 1, 3, 3 }, new uint[] { 3, 3, 3 });
        Scene.Get<ILinesPositionData>().allPositions["21"] = new[] { 0 };
        var sent = Start.Record(stopEvents);

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Scene.SpinReply(new uint[5]);
        Scene.Play(0.1f);
        // Clicking reel 2 just after reel 0 has stopped stops it at once with TOUCH_STOP_ONE_RELL,
        // and the second click adds nothing. The remaining reels keep their order: 1, 3, then 4
        // slowly.
        Engine.Click(GameObject.Find("Reel_2"));
        Engine.Click(GameObject.Find("Reel_2"));
        Scene.Play(3f);

        Assert.Equal(new object[] { ReelEvents.STOP_RELL_ONE_BY_ONE, ReelEvents.TOUCH_STOP_ONE_RELL, ReelEvents.STOP_RELL_ONE_BY_ONE, ReelEvents.STOP_RELL_ONE_BY_ONE, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW }, sent.Types());
        Assert.Equal(new object[] { (byte)0, (byte)2, (byte)1, (byte)3, (byte)4 }, sent.Select(e => e.data));
    }

    [Fact]
    public void Stop_reels_with_hit_all_reel_stop_stops_all_reels_together()
    {
        Start.Game();
        Scene.Reels();
        var sent = Start.Record(stopEvents);
        var allStopped = Start.Record(GameEvents.ON_ALL_REEL_IS_STOPED);
        // With hitAllReelStop set, one GET_RNG_STOP_ALL_REEL replaces the five per-reel events,
        // and all reels report stopped within 0.2 s.
        Scene.Get<IMathRNG>().hitAllReelStop = true;

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Scene.SpinReply(new uint[] { 1, 2, 3, 4, 5 });
        Scene.Play(0.2f);

        Assert.Equal(new object[] { GameEvents.GET_RNG_STOP_ALL_REEL }, sent.Types());
        Assert.Single(allStopped);
    }

    [Fact]
    public void Reels_roll_on_spin_stop_at_the_reply_with_stop_and_hit_sounds_and_the_last_sends_all_stopped()
    {
        Start.Game();
        Scene.Reels();
        var allStopped = Start.Record(GameEvents.ON_ALL_REEL_IS_STOPED);

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        // SPIN starts the rolling animation on the symbols.
        Assert.Equal("rolling", Start.Part<Animator>("Reel_3/Sym_32").playing);
        Scene.Play(0.3f);
        // The reply comes 0.3 s into the roll. The last reel has not stopped 2 s later but has by
        // 4 s.
        Scene.SpinReply(new uint[] { 5, 0, 5, 4, 0 });
        Scene.Play(2f);
        Assert.Empty(allStopped);
        Scene.Play(2f);

        Assert.Single(allStopped);
        // Row r shows entry stop + r − 1. Reel 0 with stop 5 shows entry 5 in row 1, which is C1
        // on this strip; reel 2 with stop 5 shows entry 6 in row 2.
        Assert.Equal("C1", Scene.Shown("Sym_01"));
        Assert.Equal(Scene.Get<IMathStrips>().strSymbolID[Scene.Strip(2)[6]], Scene.Shown("Sym_22"));
        // Every reel plays its own SpinStop clip. Only reels 2 and 3 also get a hit clip on their
        // second source.
        for (int reel = 0; reel < 5; reel++)
        {
            AudioSource[] audios = GameObject.Find("Reel_" + reel).GetComponents<AudioSource>();
            Assert.Equal("SpinStop" + reel, audios[0].clip.name);
            Assert.True(audios[0].isPlaying);
            Assert.Equal(reel == 2 || reel == 3 ? "hitReel" + reel : null, audios[1].clip?.name);
        }
    }

    [Fact]
    public void Reels_in_the_free_game_play_no_hit_sound_from_the_free_games_limit()
    {
        Start.Game();
        IGameState state = Scene.Get<IGameState>();
        state.currentScene = GameScenes.FREE_GAME;
        IMathRNG rng = Scene.Get<IMathRNG>();
        // With 50 in the free-spin table, reel 2 shows C1 but its second source gets no hit clip.
        rng.freeSpinTimes = new[] { 50 };
        Scene.Reels();

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Scene.SpinReply(new uint[] { 5, 0, 4, 4, 0 });
        Scene.Play(4f);

        Assert.True(rng.haveC1[2]);
        Assert.Null(GameObject.Find("Reel_2").GetComponents<AudioSource>()[1].clip);
    }

    [Fact]
    public void Symbols_step_down_the_strip_while_rolling_and_stop_on_the_reply_plus_their_row()
    {
        Start.Game();
        Scene.Reels();
        IReelData reelData = Scene.Get<IReelData>();
        string[] names = Scene.Get<IMathStrips>().strSymbolID;
        uint[] strip = Scene.Strip(0);
        SymbolView symbol = Start.Part<SymbolView>("Reel_0/Sym_01");
        // Reels start at index 19.
        Assert.Equal(19, reelData.nowIconIndex[0]);

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        // During the roll each changeIcon shows the current entry and steps the index down: at 19
        // it shows entry 19 and leaves 18. From 0 it wraps to 19, the last entry of a 20-cell
        // strip.
        symbol.changeIcon();
        Assert.Equal(names[strip[19]], Scene.Shown("Sym_01"));
        Assert.Equal(18, reelData.nowIconIndex[0]);
        reelData.nowIconIndex[0] = 0;
        symbol.changeIcon();
        Assert.Equal(19, reelData.nowIconIndex[0]);

        // After stopping on 19, rows 0 to 4 show entries 18, 19, 0, 1, 2, which is stop + row − 1,
        // wrapping.
        Scene.SpinReply(new uint[] { 19, 0, 0, 0, 0 });
        Scene.Play(0.2f);
        Assert.Equal(new[] { 18, 19, 0, 1, 2 }.Select(i => names[strip[i]]), Enumerable.Range(0, 5).Select(i => Scene.Shown("Sym_0" + i)));
    }

    [Fact]
    public void Reel_expect_plays_the_stop_sound_after_its_delay_only_on_reel_4()
    {
        Start.Game();
        Scene.View<ReelExpectView>(Scene.Make("ReelExpect_4", null, typeof(Animation), typeof(AudioSource), typeof(AudioSource)));
        AudioSource audio = GameObject.Find("ReelExpect_4").GetComponents<AudioSource>()[1];

        // A slow stop for reel 3 is ignored by the reel-expect view of reel 4.
        Scene.Dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, (byte)3);
        Assert.Null(audio.clip);
        Scene.Dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, (byte)4);
        // For reel 4 the SpinStop4 clip is loaded at volume 0.8 but starts only after a delay
        // shorter than 0.25 s.
        Assert.Equal("SpinStop4", audio.clip.name);
        Assert.Equal(0.8f, audio.volume);
        Assert.False(audio.isPlaying);
        Scene.Play(0.25f);
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void Mask_shows_for_the_symbol_mask_not_for_the_reel_expect_and_hides_on_spin()
    {
        Start.Game();
        Scene.View<MaskView>(Scene.Make("Mask", null, typeof(SpriteRenderer)));
        SpriteRenderer mask = Start.Part<SpriteRenderer>("Mask");

        // A slow stop of reel 4 on its own does not show the mask.
        Scene.Dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, (byte)4);
        Assert.False(mask.enabled);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_SYMBOL_MASK);
        Assert.True(mask.enabled);
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.False(mask.enabled);
    }

    [Fact]
    public void Base_camera_sets_up_and_plays_the_rolling_symbol_and_alarm_sounds()
    {
        Start.Game();
        Scene.Get<IMathRNG>().winLineDatas = new System.Collections.Generic.List<GameWebSocketServer.ServerResponseWinLineDetail>();
        var sent = Start.Record(CemaeraEvents.MAIN_CEMARA_INIT_DONE);
        Scene.View<GameMainCameraView>(Scene.Make("MainCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        Camera camera = Start.Part<Camera>("MainCamera");
        AudioSource[] audio = GameObject.Find("MainCamera").GetComponents<AudioSource>();
        // Creation sends init-done once, sets size 3.58 and a full viewport, and loads alarmbell
        // on the third source.
        Assert.Single(sent);
        Assert.Equal(3.58f, camera.orthographicSize);
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        Assert.Equal("alarmbell", audio[2].clip.name);

        // Each SPIN picks the next rolling clip, which loops until all reels stop: first rolling0,
        // then rolling1.
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.Equal("rolling0", audio[0].clip.name);
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.Equal("rolling1", audio[0].clip.name);
        Assert.True(audio[0].isPlaying && audio[0].loop);
        Scene.Dispatcher.Dispatch(GameEvents.ON_ALL_REEL_IS_STOPED);
        Assert.False(audio[0].isPlaying);
        // topSymbolID 1 loads symbol1 on the second source.
        Scene.Get<IMathRNG>().topSymbolID = 1;
        Scene.Dispatcher.Dispatch(LineEvent.LineEvents.START_PLAY_WILD_ANIMATION);
        Assert.Equal("symbol1", audio[1].clip.name);
        // A slow stop of reel 4 rings the alarm.
        Scene.Dispatcher.Dispatch(ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, (byte)4);
        Assert.True(audio[2].isPlaying);

        // In HISTORY the base camera sends no init event and uses size 4.3.
        Start.Game();
        Scene.Get<IGameState>().currentState = GameStates.HISTORY;
        sent = Start.Record(CemaeraEvents.MAIN_CEMARA_INIT_DONE);
        Scene.View<GameMainCameraView>(Scene.Make("MainCamera", null, typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)));
        Assert.Empty(sent);
        Assert.Equal(4.3f, Start.Part<Camera>("MainCamera").orthographicSize);
    }

    /// <summary>Six later rounds, each a frame later than the one before, against the clips' cycle.</summary>
    [Fact]
    public void Reels_stop_on_a_reply_that_comes_right_after_a_later_rounds_spin()
    {
        Start.Game();
        Scene.Reels();
        var allStopped = Start.Record(GameEvents.ON_ALL_REEL_IS_STOPED);
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        // The first round lets the roll run for 0.3 s before the reply arrives.
        Scene.Play(0.3f);
        Scene.SpinReply(new uint[5]);
        Scene.Play(4f);

        // Rounds 2 to 7 send SPIN and the reply together, and each round must add exactly one
        // all-stopped event. The extra frame at the end of each round shifts the next start
        // against the clips' cycle, so six phases are tried.
        for (int round = 2; round <= 7; round++)
        {
            Scene.Dispatcher.Dispatch(GameEvents.SPIN);
            Scene.SpinReply(new uint[5]);
            Scene.Play(4f);
            Assert.Equal(round, allStopped.Count);
            Scene.Play(Engine.FrameTime);
        }
    }
}
