/*
 * Drives the board shown when free games end. On register it finds the child renderers and texts,
 * builds the win and complete sprites from the free-game asset bundle, subscribes, and then runs
 * the inherited initObjData. FREE_GAME_COMPLETED calls onShowComplete, which shows either the win
 * totals with an animation or the complete image, plays sound and starts the inherited coroutine
 * that returns to the base game. A click on the auto button or START_PLAY_FREE_GAME hides the
 * board, and the inherited canClick flag lets this happen once.
 */
using UnityEngine;
using strange.extensions.dispatcher.api;
using strange.extensions.mediation.impl;
using GameEvents = GamesEvent.GameEvents;
using ButtonEvents = ButtonEvent.ButtonEvents;

public class ChickenFreeCompleteBoardMediator : FreeCompleteBoardMediator {
    protected SpriteRenderer start;
    protected MeshRenderer timesR;
    protected TextMesh initiatingText;
    protected TextMesh totalText;
    protected Animation animation;

    public override void OnRegister() {
        collider = view.GetComponent<BoxCollider2D>();
        audio = view.GetComponent<AudioSource>();
        board = view.GetComponent<SpriteRenderer>();
        animation = view.gameObject.GetComponent<Animation>();
        winText = view.transform.FindChild("FreeGameWin").GetComponent<TextMesh>();
        initiatingText = view.transform.FindChild("FreeGameIntiatingLines").GetComponent<TextMesh>();
        totalText = view.transform.FindChild("FreeGameTotalWin").GetComponent<TextMesh>();
        timesR = view.transform.FindChild("FreeTimes").GetComponent<MeshRenderer>();
        complete = view.transform.FindChild("Complete").GetComponent<SpriteRenderer>();
        win = view.transform.FindChild("Win").GetComponent<SpriteRenderer>();
        start = view.transform.FindChild("Start").GetComponent<SpriteRenderer>();
        Texture2D tex = 
            objs.freeGameBundle.LoadAsset<Texture2D>("free_end_win");
        // Pivot (0, 1) puts the sprite's origin at its top-left corner, so it hangs down from the
        // child's position.
        win.sprite = 
            Sprite.Create(
                tex, 
                new Rect(0f, 0f, tex.width, tex.height), 
                new Vector2(0.0f, 1f));
        tex = 
            objs.freeGameBundle.LoadAsset<Texture2D>("bonus-complete");
        complete.sprite = 
            Sprite.Create(
                tex, 
                new Rect(0f, 0f, tex.width, tex.height), 
                new Vector2(0.0f, 1f));

        tex = null;
        Listen (true);
        initObjData();
    }
    /// <summary>
    /// Animation and audio are stopped before their references are dropped, so nothing keeps
    /// playing after removal; this also runs as the view's ON_DESTROY handler.
    /// </summary>
    public override void OnRemove() {
        animation.Stop();
        animation = null;
        collider = null;
        start = null;
        complete = null;
        audio.Stop();
        audio.clip = null;
        audio = null;
        winText = initiatingText = totalText = null;
        timesR = null;
        win = board = complete = null;
        Listen (false);
    }

    /// <summary>
    /// canClick is cleared before CHANGE_AUTO_SWITCH is dispatched, so a second click event or
    /// START_PLAY_FREE_GAME neither hides the board again nor dispatches a second time.
    /// </summary>
    private void onClick() {
        if(canClick) {
            start.enabled = false;
            canClick = false;
            board.enabled = false;
            collider.enabled = false;
            timesR.enabled = false;
            dispatcher.Dispatch(GameEvents.CHANGE_AUTO_SWITCH, true);
        }
    }

    protected override void onShowComplete() {
        board.enabled = true;
        // The total is the win times hitFreeCount; for example, 2500 and 3 show "2,500", "3" and
        // "7,500". With no win, only the complete image is enabled and the texts keep their old
        // contents.
        if(rng.sumFreeWinAmount > 0) {
            win.enabled = true;
            winText.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
            initiatingText.text = string.Format("{0:#,0}", rng.hitFreeCount);
            totalText.text = 
                string.Format("{0:#,0}", 
                              rng.sumFreeWinAmount * rng.hitFreeCount);
            animation["FreeCompleteTotal"].time = 0;
            animation.Play("FreeCompleteTotal");
        } else {
            complete.enabled = true;
        }
        // Volume is read from game.voiceLevel each time the board is shown, so a changed setting
        // applies to the next show.
        audio.volume = game.voiceLevel;
        audio.Play ();
        view.StartCoroutine (delayBackBaseGameMathod ());
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        view.dispatcher.UpdateListener(IsListen, ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
        dispatcher.UpdateListener(IsListen, GameEvents.START_PLAY_FREE_GAME, onClick);
        dispatcher.UpdateListener(IsListen, GameEvents.FREE_GAME_COMPLETED, onShowComplete);
    }
}
