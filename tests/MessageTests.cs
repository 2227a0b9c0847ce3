/*
 * Checks the right message text and the player-win figure as game events arrive, in the base game,
 * the free game, recovery, history and the gamble scene. RightMsg builds the message view after
 * the state it reads at registration has been set. PlayerWin resets the game, builds the win view,
 * sets a base total of 1234 and returns the view's audio source so tests can follow the scoring
 * clips. Roll-ups are timed with Scene.Play and checked with ranges part-way through and exact
 * values at the end.
 */
using GamesEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// The right message and the player's win figure.
/// </summary>
public class MessageTests
{
    private static void RightMsg()
    {
        // The view has a TextMesh. Where the view writes nothing, Start.Text is expected to read
        // null.
        Scene.View<RightMsgView>(Scene.Make("RightMsg", null, typeof(TextMesh)));
    }

    [Fact]
    public void Right_message_shows_the_bet_on_spin_and_game_end_in_the_base_game()
    {
        Start.Game();
        RightMsg();

        // With the default bet the spin message reads "Play 25 points X 2". The show-win start
        // then clears it, and TAKE_WIN writes "Game End".
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Assert.Equal("Play 25 points X 2", Start.Text("RightMsg"));
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Assert.Equal(string.Empty, Start.Text("RightMsg"));
        Scene.Dispatcher.Dispatch(GameEvents.TAKE_WIN);
        Assert.Equal("Game End", Start.Text("RightMsg"));
        // In the base game, NOT_WIN after a spin also ends with Game End.
        Scene.Dispatcher.Dispatch(GameEvents.SPIN);
        Scene.Dispatcher.Dispatch(GameEvents.NOT_WIN);
        Assert.Equal("Game End", Start.Text("RightMsg"));
    }

    [Fact]
    public void Right_message_in_tw_on_bet_change_and_empty_at_the_end_of_a_free_spin()
    {
        // With the tw language the bet message is expected in Chinese. In the free scene NOT_WIN
        // clears it instead of writing Game End.
        Start.Game(GameContext.CHICKEN, "tw");
        Scene.Get<IGameState>().currentScene = GameScenes.FREE_GAME;
        RightMsg();

        Scene.Dispatcher.Dispatch(GameEvents.CHANGE_BET);
        Assert.Equal("玩25分 X 2", Start.Text("RightMsg"));
        Scene.Dispatcher.Dispatch(GameEvents.NOT_WIN);
        Assert.Equal(string.Empty, Start.Text("RightMsg"));
    }

    /// <summary>
    /// With recovery on, the recovered state decides: BASE_GAME and WAITE_CHANGE_FREE_RESDATA show
    /// the bet, while FREE_GAME writes nothing. With recovery off the current state decides:
    /// FREE_GAME shows the bet, while IDLE writes nothing.
    /// </summary>
    [Theory]
    [InlineData(true, GameStates.BASE_GAME, GameStates.IDLE, "Play 25 points X 2")]
    [InlineData(true, GameStates.WAITE_CHANGE_FREE_RESDATA, GameStates.IDLE, "Play 25 points X 2")]
    [InlineData(true, GameStates.FREE_GAME, GameStates.FREE_GAME, null)]
    [InlineData(false, GameStates.IDLE, GameStates.FREE_GAME, "Play 25 points X 2")]
    [InlineData(false, GameStates.IDLE, GameStates.IDLE, null)]
    public void Right_message_at_register_follows_recovery_then_state(bool recovery, GameStates recovered, GameStates current, string shown)
    {
        Start.Game();
        IRecoveryGameState recoveryState = Scene.Get<IRecoveryGameState>();
        // The recovery model stores the state as an int, hence the cast.
        recoveryState.needRecovery = recovery;
        recoveryState.currentState = (int)recovered;
        Scene.Get<IGameState>().currentState = current;
        RightMsg();

        Assert.Equal(shown, Start.Text("RightMsg"));
    }

    /// <summary>The player's win, with a base-game total of 1234 to roll to.</summary>
    private static AudioSource PlayerWin()
    {
        Start.Game();
        Scene.PlayerWin();
        Scene.Get<IMathRNG>().sumWinAmount = 1234;
        return Start.Part<AudioSource>("PlayerWin");
    }

    [Fact]
    public void Player_win_rolls_from_zero_to_the_total_with_the_scoring_loop_in_the_base_game()
    {
        AudioSource audio = PlayerWin();
        var sent = Start.Record(GameEvents.SHOW_WIN_CREDIT_OVER);

        // The roll from 0 to 1234 takes about three seconds. After 1 s the figure lies between 300
        // and 600 with base_scoring looping. By 3.1 s it reads 1,234, SHOW_WIN_CREDIT_OVER has
        // been sent once, and the clip has changed to the non-looping base_scoring_end.
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Play(1f);
        double shown = double.Parse(Start.Text("PlayerWin/txt").Replace(",", ""));
        Assert.InRange(shown, 300, 600);
        Assert.Equal("base_scoring", audio.clip.name);
        Assert.True(audio.loop);
        Assert.Empty(sent);

        Scene.Play(2.1f);
        Assert.Equal("1,234", Start.Text("PlayerWin/txt"));
        Assert.Single(sent);
        Assert.Equal("base_scoring_end", audio.clip.name);
        Assert.False(audio.loop);

        // In the base game TAKE_WIN resets the figure to 0.
        Scene.Dispatcher.Dispatch(GameEvents.TAKE_WIN);
        Assert.Equal("0", Start.Text("PlayerWin/txt"));
    }

    [Fact]
    public void Player_win_rolls_on_from_the_amount_shown_in_the_free_game()
    {
        Start.Game();
        IGameState state = Scene.Get<IGameState>();
        state.currentScene = GameScenes.FREE_GAME;
        state.currentState = GameStates.FREE_GAME;
        IMathRNG rng = Scene.Get<IMathRNG>();
        // The view shows the free total it finds at creation, 500, and later rolls on from there.
        rng.sumFreeWinAmount = 500;
        Scene.PlayerWin();
        Assert.Equal("500", Start.Text("PlayerWin/txt"));

        rng.sumFreeWinAmount = 800;
        // The roll from 500 to 800 reads between 550 and 700 after 0.5 s and reaches 800 by 2.1 s.
        // In the free game TAKE_WIN leaves the figure in place.
        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Play(0.5f);
        Assert.InRange(double.Parse(Start.Text("PlayerWin/txt")), 550, 700);
        Scene.Play(1.6f);
        Assert.Equal("800", Start.Text("PlayerWin/txt"));
        Scene.Dispatcher.Dispatch(GameEvents.TAKE_WIN);
        Assert.Equal("800", Start.Text("PlayerWin/txt"));
    }

    [Fact]
    public void Player_win_in_the_gamble_scene_shows_the_win_total_under_the_gamble_title()
    {
        Start.Game();
        // A temporary folder holding an empty gamble_win.png is loaded as the gamble asset bundle,
        // and the title sprite is expected to carry that file's name. The folder is deleted at the
        // end.
        string bundle = System.IO.Directory.CreateTempSubdirectory().FullName;
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(bundle, "gamble_win.png"), new byte[0]);
        using (WWW www = WWW.LoadFromCacheOrDownload("file://" + bundle, 1))
        {
            Scene.Get<IGameObj>().gambleBundle = www.assetBundle;
        }
        Scene.Get<IGameState>().currentScene = GameScenes.GAMBLE;
        Scene.Get<IMathRNG>().sumWinAmount = 1234;

        // In the gamble scene the figure shows the win total of 1,234 at once, with no roll.
        Scene.PlayerWin();

        Assert.Equal("1,234", Start.Text("PlayerWin/txt"));
        Assert.Equal("gamble_win", Start.SpriteName("PlayerWin"));
        System.IO.Directory.Delete(bundle, true);
    }

    [Fact]
    public void Player_win_jumps_to_the_end_on_cancel_and_stops_on_lock()
    {
        AudioSource audio = PlayerWin();
        var sent = Start.Record(GameEvents.SHOW_WIN_CREDIT_OVER);

        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Play(0.5f);
        // CANCEL_SHOW_WIN mid-roll jumps straight to 1,234 and the end clip.
        Scene.Dispatcher.Dispatch(GameEvents.CANCEL_SHOW_WIN);
        Assert.Equal("1,234", Start.Text("PlayerWin/txt"));
        Assert.Equal("base_scoring_end", audio.clip.name);

        Scene.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
        Scene.Play(0.5f);
        // LOCK mid-roll freezes the figure and stops the audio, and three more seconds change
        // nothing. SHOW_WIN_CREDIT_OVER is never sent, either for the locked roll or for the
        // cancelled one.
        Scene.Dispatcher.Dispatch(GameEvents.LOCK);
        string locked = Start.Text("PlayerWin/txt");
        Assert.False(audio.isPlaying);
        Scene.Play(3f);
        Assert.Equal(locked, Start.Text("PlayerWin/txt"));
        Assert.Empty(sent);
    }
}
