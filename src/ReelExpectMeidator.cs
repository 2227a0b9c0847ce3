using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// The frame of one reel that flickers when that reel stops slowly, expecting a scatter. The view's name
/// ends with the reel's digit.
/// </summary>
public class ReelExpectMeidator : CommonMediator {
    [Inject]
    public ReelExpectView view { get; set; }

    protected int index;
    protected AudioSource[] audio;
    protected AudioClip stopAudio;

    public override void OnRegister() {
        index = int.Parse(view.name.Substring(view.name.Length - 1));
        audio = view.GetComponents<AudioSource>();
        stopAudio = Resources.Load<AudioClip>("Music/basegame/SpinStop" + index);
        Listen(true);
    }

    public override void OnRemove() {
        Listen(false);
        audio = null;
        stopAudio = null;
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, onFlickOneTime);
    }

    /// <summary>
    /// The event's data is the reel that stops slowly; that reel's frame flickers once.
    /// </summary>
    protected virtual void onFlickOneTime(IEvent evt) {
        if (index == byte.Parse(evt.data.ToString())) {
            view.GetComponent<Animation>().Play("ReelExpect");
        }
    }
}
