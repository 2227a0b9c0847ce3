/*
 * Checks what happens at game start: which bundles load for the chosen language, whether the store
 * opens and the game quits on an update, the version text, and the command run by a gamble result.
 * Each test builds the game with the Start and Scene helpers and reads the results from the models
 * or Application.
 */
using System;
using GamesEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: bundles, store, version message, and the gamble's result command.
/// </summary>
public class StartTests
{
    [Fact]
    public void Start_loads_the_bundles_of_the_language()
    {
        Start.Game(GameContext.CHICKEN, "tw");

        IGameObj objs = Scene.Get<IGameObj>();
        Assert.Equal("base_game_tw", objs.baseGameBundle.name);
        Assert.Equal("free_game_tw", objs.freeGameBundle.name);
        Assert.Equal("screen_16_9", objs.screenBundle.name);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Start_opens_the_store_and_quits_only_when_an_update_is_needed(bool needUpdate)
    {
        Scene.Wake(GameContext.CHICKEN);
        Scene.LoginReply("en");
        // Set after the login reply and before Play, so the test's value is the one in place when
        // the start runs.
        Scene.Get<IGameData>().needUpdate = needUpdate;
        Scene.Play(0.1f);

        Assert.Equal(needUpdate ? "market://details?id=com.Company.chicken" : null, Application.openedURL);
        Assert.Equal(needUpdate, Application.quitCalled);
    }

    [Fact]
    public void Version_message_shows_the_game_version()
    {
        Start.Game();
        Scene.View<VersionMsgView>(Scene.Make("VersionMsg", null, typeof(TextMesh)));

        Assert.Equal("V3", Start.Text("VersionMsg"));
    }

    [Fact]
    public void Gamble_result_runs_the_after_gamble_command_which_takes_only_true_or_false()
    {
        Start.Game();

        Scene.Dispatcher.Dispatch(GameEvents.GAMBLE_RESULT, "True");
        Scene.Dispatcher.Dispatch(GameEvents.GAMBLE_RESULT, "false");
        // Bool parsing ignores case, so both spellings above are accepted. Any other text throws
        // out of Dispatch itself.
        Assert.Throws<FormatException>(() => Scene.Dispatcher.Dispatch(GameEvents.GAMBLE_RESULT, "won"));
    }
}
