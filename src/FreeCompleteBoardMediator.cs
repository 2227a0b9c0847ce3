using System.Collections;
using UnityEngine;
using GameEvents = GamesEvent.GameEvents;

/// <summary>
/// The free game's board: it starts as the start board, and when the free game is completed it shows
/// the result, then returns to the base game.
/// </summary>
public class FreeCompleteBoardMediator : CommonMediator {
    [Inject]
    public FreeCompleteBoardView view { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }

    protected BoxCollider2D collider;
    protected AudioSource audio;
    protected SpriteRenderer board;
    protected TextMesh winText;
    protected SpriteRenderer complete;
    protected SpriteRenderer win;
    /// <summary>
    /// Whether the start board still takes its one click.
    /// </summary>
    protected bool canClick = true;

    /// <summary>
    /// Hides the result and loads the completion sound.
    /// </summary>
    protected void initObjData() {
        canClick = true;
        win.enabled = false;
        complete.enabled = false;
        winText.text = string.Empty;
        audio.clip = Resources.Load<AudioClip>("Music/freegame/free_complete");
    }

    /// <summary>
    /// Shows the board as completed, then returns to the base game.
    /// </summary>
    protected virtual void onShowComplete() {
        board.enabled = true;
        complete.enabled = true;
        view.StartCoroutine(delayBackBaseGameMathod());
    }

    /// <summary>
    /// Returns to the base game once the result has shown for three seconds.
    /// </summary>
    protected IEnumerator delayBackBaseGameMathod() {
        yield return new WaitForSeconds(3f);
        dispatcher.Dispatch(GameEvents.RETURN_TO_BASE_GAME);
    }
}
