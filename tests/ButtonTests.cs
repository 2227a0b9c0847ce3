/*
 * Drives the bet, speed and help button views with simulated clicks in a freshly started game.
 * Each test checks the text and sprite names the views show, the events they send, and shared
 * state such as the time scale. Start.Game comes first in every test so the models read through
 * Scene.Get begin from a new game. Any model value a view reads at creation is set before that
 * view is built.
 */
using GamesEvent;
using UnityEngine;
using Xunit;

/// <summary>
/// The bet, speed and help buttons.
/// </summary>
public class ButtonTests
{
    [Fact]
    public void Bet_button_shows_the_bet_and_a_click_steps_it_and_sends_change_bet()
    {
        Start.Game();
        // Set before the button is made, because the shown bet is expected to be read at creation:
        // index 2 shows 5.
        Scene.Get<IGameData>().betIndex = 2;
        // The right message view has to exist before the click, so that its reaction to the bet
        // change can be checked below.
        Scene.View<RightMsgView>(Scene.Make("RightMsg", null, typeof(TextMesh)));
        GameObject button = Scene.BetButton();
        // Recording starts after the button exists, so only events sent by the clicks are counted.
        var sent = Start.Record(GameEvents.CHANGE_BET);
        Assert.Equal("5", Start.Text("BetButton/bet"));
        Assert.Equal("bet_btn_text", Start.SpriteName("BetButton/text"));

        // From index 2 one click is expected to show 1,000, send exactly one CHANGE_BET and make
        // the right message read the new bet; the second click is expected to show 1.
        Engine.Click(button);
        Assert.Equal("1,000", Start.Text("BetButton/bet"));
        Assert.Single(sent);
        Assert.Equal("Play 25 points X 1000", Start.Text("RightMsg"));
        Engine.Click(button);
        Assert.Equal("1", Start.Text("BetButton/bet"));
    }

    [Fact]
    public void Speed_button_steps_the_speed_1_2_3_1_when_idle_but_not_while_a_base_spin_runs()
    {
        Start.Game();
        GameObject button = Scene.SpeedButton();
        AudioSource audio = Start.Part<AudioSource>("SpeedButton");
        Assert.Equal("speed_1", Start.SpriteName("SpeedButton/text"));
        Assert.False(Scene.Get<IGameObj>().speedBtn);

        // Each click advances the speed 1 → 2 → 3 → 1, and the time scale, the sprite name and the
        // voice clip name all carry that same number.
        foreach (int speed in new[] { 2, 3, 1 })
        {
            Engine.Click(button);
            Assert.Equal(speed, Time.timeScale);
            Assert.Equal("speed_" + speed, Start.SpriteName("SpeedButton/text"));
            Assert.Equal("Voice" + speed, audio.clip.name);
        }
        // Once the state is BASE_GAME a click must leave the speed at 1, which is where the loop
        // left it.
        Scene.Get<IGameState>().currentState = GameStates.BASE_GAME;
        Engine.Click(button);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("speed_1", Start.SpriteName("SpeedButton/text"));
    }

    [Fact]
    public void Speed_button_in_the_free_game_sets_speed_btn_and_steps_at_any_state()
    {
        Start.Game();
        IGameState state = Scene.Get<IGameState>();
        // Scene and state are set before the button is made, since speedBtn is expected to be set
        // during creation in the free game.
        state.currentScene = GameScenes.FREE_GAME;
        state.currentState = GameStates.FREE_GAME;
        GameObject button = Scene.SpeedButton();

        Assert.True(Scene.Get<IGameObj>().speedBtn);
        // Even in the FREE_GAME state the click still steps the speed from 1 to 2.
        Engine.Click(button);
        Assert.Equal(2, Time.timeScale);
    }

    [Fact]
    public void Help_button_sends_create_help_and_makes_one_help_object_and_plays_it()
    {
        Start.Game();
        GameObject button = Scene.View<HelpButtonView>(Scene.Make("HelpButton", null));
        var sent = Start.Record(GameEvents.CREATE_HELP);

        // The first click sends CREATE_HELP and builds a Help object at (-10, -3.84, 0) under the
        // same parent as GameBootstrap.
        Engine.Click(button);
        GameObject help = GameObject.Find("Help");
        Assert.Single(sent);
        Assert.Equal(new Vector3(-10f, -3.84f, 0f), help.transform.position);
        Assert.Equal(GameObject.Find("GameBootstrap").transform.parent, help.transform.parent);
        // The help animation is not started on the frame the object is made; it reports a playing
        // clip only after time advances by 0.02 seconds.
        Assert.Null(help.GetComponent<Animation>().playing);
        Scene.Play(0.02f);
        Assert.Equal(string.Empty, help.GetComponent<Animation>().playing);

        // A second click while the help object exists sends nothing more and builds no second
        // Help.
        Engine.Click(button);
        Assert.Single(sent);
        Assert.Single(Scene.All<Transform>(), t => t.name == "Help");
    }
}
