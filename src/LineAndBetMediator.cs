using UnityEngine;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

/// <summary>
/// The bet button: shows the bet, and a click steps to the next bet of betList and sends CHANGE_BET.
/// </summary>
public class LineAndBetMediator : CommonMediator {
    [Inject]
    public LineAndBetView view { get; set; }

    protected TextMesh bet;
    protected SpriteRenderer btnTitleSr;

    public override void OnRegister() {
        bet = view.transform.FindChild("bet").GetComponent<TextMesh>();
        btnTitleSr = view.transform.FindChild("text").GetComponent<SpriteRenderer>();
        Listen(true);
        initObjData();
    }

    public override void OnRemove() {
        Listen(false);
        bet = null;
        btnTitleSr = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.BUTTON_ON_CLICK, onClick);
    }

    private void onClick() {
        game.betIndex = (game.betIndex + 1) % game.betList.Length;
        initObjData();
        dispatcher.Dispatch(GameEvents.CHANGE_BET);
    }

    /// <summary>
    /// Shows the current bet.
    /// </summary>
    protected virtual void initObjData() {
        bet.text = string.Format("{0:#,0}", game.betList[game.betIndex]);
    }
}
