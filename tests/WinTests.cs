/*
 * Drives the commands that run once all reels stop. Each test fills the RNG model with stops and
 * win lines, dispatches the stopped event, and records the events that follow. Time passes through
 * Scene.Play, and flicker ends are reported through the line box views. Each test starts a fresh
 * game with Start.Game.
 */
using System.Collections.Generic;
using GamesEvent;
using GameWebSocketServer;
using LineEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// The win-line and show-win-over commands that run when all reels have stopped.
/// </summary>
public class WinTests
{
    /// <summary>
    /// The win-command events these tests record and compare in order. SHOW_WIN_DONE and SPIN are
    /// recorded on their own where a test needs them.
    /// </summary>
    private static readonly object[] shown =
    {
        GameEvents.NOT_WIN, GameEvents.SHOW_BIG_WIN, GameEvents.SHOW_ALL_WIN_LINES, GameEvents.START_LISTENER_SHOW_WIN_DONE,
        GameEvents.SHOW_WIN_LINE_OVER, GameEvents.SHOW_SYMBOL_MASK, GameEvents.CHANGE_FREE, GameEvents.FREE_RETRIGGER,
        LineEvents.FLICKER_ALL_THE_TIME, LineEvents.FLICKER_THREE_TIME
    };

    /// <summary>The reels have stopped on the reply's stops with these win lines.</summary>
    private static void Stopped(params ServerResponseWinLineDetail[] lines)
    {
        // Sets five stops and the given lines as a spin reply would, then dispatches the stopped
        // event. A call with no lines stands for a round with no win.
        IMathRNG rng = Scene.Get<IMathRNG>();
        rng.baseGameRNG = new uint[5];
        rng.winLineDatas = new List<ServerResponseWinLineDetail>(lines);
        Scene.Dispatcher.Dispatch(GameEvents.ON_ALL_REEL_IS_STOPED);
    }

    private static void FlickerThreeTimes(string box)
    {
        // Each call reports that one flash has ended. After the third, the show moves on to the
        // next line.
        for (int i = 0; i < 3; i++)
        {
            Start.Part<LineBoxView>(box).flickerDone();
        }
    }

    [Fact]
    public void Several_lines_are_totalled_shown_together_then_one_after_another_until_take_win()
    {
        Start.Game();
        Scene.Lines();
        var sent = Start.Record(shown);
        ServerResponseWinLineDetail first = Scene.Line(0, 0, 3, 10, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 });
        ServerResponseWinLineDetail second = Scene.Line(0, 1, 1, 2, new[] { 0, 0 }, new[] { 1, 0 }, new[] { 2, 0 });

        // The command rewrites the amounts passed in, 10 to 20 and 2 to 100. Their sum, 120,
        // becomes the history win and is added to credit.
        Stopped(first, second);
        Assert.Equal(20, first.winLineAmount);
        Assert.Equal(100, second.winLineAmount);
        Assert.Equal(120, Scene.Get<IMathRNG>().sumWinAmount);
        IBaseGameHistory history = Scene.Get<IBaseGameHistory>();
        Assert.Equal(120u, history.win);
        Assert.Equal(10120ul, history.credit);
        Assert.Equal(new object[] { GameEvents.SHOW_ALL_WIN_LINES }, sent.Types());

        // After 2.1 seconds of all lines shown together, lines are shown one at a time, starting
        // with the second.
        Scene.Play(2.1f);
        Assert.Equal(new object[] { GameEvents.SHOW_ALL_WIN_LINES, GameEvents.START_LISTENER_SHOW_WIN_DONE, LineEvents.FLICKER_THREE_TIME }, sent.Types());
        Assert.Same(second, sent[2].data);
        FlickerThreeTimes("Line_Box_1");
        Assert.Equal(new object[] { GameEvents.SHOW_WIN_LINE_OVER, LineEvents.FLICKER_THREE_TIME }, sent.GetRange(3, 2).Types());
        Assert.Same(first, sent[4].data);
        // After the first line, the show wraps back to the second and keeps cycling until a take
        // win.
        FlickerThreeTimes("Line_Box_0");
        Assert.Equal(6, sent.Count);
        Assert.Same(second, sent[5].data);

        Scene.Dispatcher.Dispatch(GameEvents.TAKE_WIN);
        // Once TAKE_WIN has run, ending a flicker sends nothing more.
        FlickerThreeTimes("Line_Box_1");
        Assert.Equal(6, sent.Count);
    }

    [Fact]
    public void One_line_shows_at_once_a_big_one_sends_big_win_and_no_line_sends_not_win()
    {
        Start.Game();
        var sent = Start.Record(shown);

        // A single line skips the all-lines step and flickers continuously. An amount of 1300 sets
        // the big-win state, while 1200 below does not.
        Stopped(Scene.Line(0, 0, 3, 1300, new[] { 0, 1 }, new[] { 1, 1 }));
        Assert.Equal(new object[] { GameEvents.SHOW_BIG_WIN, GameEvents.START_LISTENER_SHOW_WIN_DONE, LineEvents.FLICKER_ALL_THE_TIME, GameEvents.SHOW_WIN_LINE_OVER }, sent.Types());
        Assert.Equal(BigwinStates.BIG_WIN_ON, Scene.Get<IGameState>().bigwinState);

        sent.Clear();
        Stopped(Scene.Line(0, 0, 3, 1200, new[] { 0, 1 }, new[] { 1, 1 }));
        Assert.DoesNotContain(GameEvents.SHOW_BIG_WIN, sent.Types());

        sent.Clear();
        Stopped();
        Assert.Equal(new object[] { GameEvents.NOT_WIN }, sent.Types());
    }

    [Fact]
    public void An_unused_free_game_line_shows_the_mask_and_changes_to_the_free_game_three_seconds_later()
    {
        Start.Game();
        var sent = Start.Record(shown);
        ServerResponseWinLineDetail trigger = Scene.Line(1, 0, 2, 5, new[] { 0, 0 }, new[] { 2, 1 }, new[] { 4, 2 });

        // The trigger line is not shown as a win. It adds one free hit, puts its amount into the
        // free total, and shows the mask.
        Stopped(trigger);
        Assert.Equal(new object[] { GameEvents.SHOW_SYMBOL_MASK, LineEvents.FLICKER_ALL_THE_TIME }, sent.Types());
        Assert.Same(trigger, sent[0].data);
        Assert.Equal(1, Scene.Get<IMathRNG>().hitFreeCount);
        Assert.Equal(trigger.winLineAmount, Scene.Get<IMathRNG>().sumFreeWinAmount);
        // CHANGE_FREE arrives between 2.9 and 3.1 seconds after the stop.
        Scene.Play(2.9f);
        Assert.Equal(2, sent.Count);
        Scene.Play(0.2f);
        Assert.Equal(GameEvents.CHANGE_FREE, sent[2].type);
    }

    [Fact]
    public void Free_game_wins_take_the_multiplier_but_a_five_wild_line_and_a_retrigger_waits_for_its_times()
    {
        Start.Game();
        IGameState state = Scene.Get<IGameState>();
        // Puts the game in the free scene with the second multiplier, 3, selected, and a free
        // total of 100.
        state.currentScene = GameScenes.FREE_GAME;
        IMathRNG rng = Scene.Get<IMathRNG>();
        rng.freeGameMultipliers = new[] { 1, 3 };
        rng.freeGameMultiplierSelect = 1;
        rng.freeSpinTimes = new[] { 10, 60 };
        rng.sumFreeWinAmount = 100;
        var sent = Start.Record(shown);
        ServerResponseWinLineDetail fiveWild = Scene.Line(0, 2, 0, 100, new[] { 0, 2 }, new[] { 1, 2 }, new[] { 2, 2 }, new[] { 3, 2 }, new[] { 4, 2 });

        // In the base game the first line pays 20. Here the five-wild line's 100 becomes 200, and
        // the free total rises by 260 to 360. The base history win stays 0.
        Stopped(Scene.Line(0, 0, 3, 10, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }), fiveWild);
        Assert.Equal(200, fiveWild.winLineAmount);
        Assert.Equal(360, rng.sumFreeWinAmount);
        Assert.Equal(0u, Scene.Get<IBaseGameHistory>().win);

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        sent.Clear();
        // A trigger during the free game sends FREE_RETRIGGER after the wait. The show goes on
        // only once ADD_RETRIGGER_TIMES_DONE arrives.
        Stopped(Scene.Line(1, 0, 2, 5, new[] { 0, 0 }, new[] { 2, 1 }, new[] { 4, 2 }));
        Scene.Play(3.1f);
        Assert.Equal(new object[] { GameEvents.SHOW_SYMBOL_MASK, LineEvents.FLICKER_ALL_THE_TIME, GameEvents.FREE_RETRIGGER }, sent.Types());
        Scene.Dispatcher.Dispatch(GameEvents.ADD_RETRIGGER_TIMES_DONE);
        Assert.Equal(GameEvents.START_LISTENER_SHOW_WIN_DONE, sent[3].type);

        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        sent.Clear();
        // With the second spin-times entry selected, the same trigger sends no retrigger.
        rng.freeSpinTimeSelect = 1;
        Stopped(Scene.Line(1, 0, 2, 5, new[] { 0, 0 }, new[] { 2, 1 }, new[] { 4, 2 }));
        Scene.Play(3.1f);
        Assert.DoesNotContain(GameEvents.FREE_RETRIGGER, sent.Types());
    }

    [Fact]
    public void Show_win_over_sends_show_win_done_once_both_the_credit_roll_and_the_line_show_are_over()
    {
        Start.Game();
        var done = Start.Record(GameEvents.SHOW_WIN_DONE);

        // SHOW_WIN_DONE needs the listener started, then both the credit and the line overs. A
        // line over that arrives before the listener starts is not counted.
        Stopped();
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
        Assert.Empty(done);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        Assert.Single(done);
        // Further overs after the done send nothing until a new round starts the listener.
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        Assert.Single(done);

        Stopped();
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        // CANCEL_SHOW_WIN drops the waiting listener, so no done follows.
        Scene.Dispatcher.Dispatch(GameEvents.CANCEL_SHOW_WIN);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        Assert.Single(done);

        Stopped();
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
        Assert.Single(done);
        Scene.Dispatcher.Dispatch(GameEvents.SHOW_WIN_LINE_OVER);
        Assert.Equal(2, done.Count);
        // No command stays retained after the done is sent.
        Assert.Empty(GameObject.Find("GameBootstrap").GetComponent<GameBootstrap>().context.commandBinder.retainedCommands);
    }

    [Fact]
    public void Auto_play_after_a_round_with_no_win_shows_the_next_win_once_and_sends_one_next_spin()
    {
        Start.Game();
        Scene.BaseScene();
        var done = Start.Record(GameEvents.SHOW_WIN_DONE);
        var spins = Start.Record(GameEvents.SPIN);
        // The auto button starts spinning. A no-win reply leads to a second spin within four
        // seconds.
        Engine.Click(GameObject.Find("AutoButton"));
        Scene.Play(0.3f);
        Scene.SpinReply(new uint[5]);
        Scene.Play(4f);
        Assert.Equal(2, spins.Count);

        // A winning reply gives one done and exactly one more spin.
        Scene.SpinReply(new uint[5], Scene.Line(0, 0, 3, 10, new[] { 0, 1 }, new[] { 1, 1 }, new[] { 2, 1 }));
        Scene.Play(6f);
        Assert.Single(done);
        Assert.Equal(3, spins.Count);
    }
}
