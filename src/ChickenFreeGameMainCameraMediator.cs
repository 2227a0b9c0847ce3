/*
 * Configures the free-game main camera on registration: it loads four symbol clips, plays the
 * first audio source at the game's voice level, puts the alarm clip on the third source (so the
 * view needs at least three) and fits the camera to the full screen.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class ChickenFreeGameMainCameraMediator : FreeGameMainCameraMediator
{
    public ChickenFreeGameMainCameraMediator()
    {

    }

    public override void OnRegister()
    {
        this.Listen(true);
		symbols = new AudioClip[4];
		for(byte i = 0 ; i < 4 ; ++i){
			symbols[i] = UnityEngine.Resources.Load<AudioClip>("Music/common/symbol" + i);
		}

        audio = view.GetComponents<AudioSource>();
        audio[0].volume = game.voiceLevel;
        audio[0].Play();

        audio[2].clip = UnityEngine.Resources.Load<AudioClip>("Music/basegame/alarmbell");

        camera = view.GetComponent<Camera>();
		roolingAudioIndex = 0;
		// HISTORY state skips the init-done event but still gets a camera size.
		if (state.currentState != GamesEvent.GameStates.HISTORY) {
			dispatcher.Dispatch (GamesEvent.CemaeraEvents.FREE_MAIN_CEMARA_INIT_DONE);
		}
		camera.rect = new Rect (0, 0, 1, 1);
		if (state.currentState == GamesEvent.GameStates.HISTORY) {
			camera.orthographicSize = 4.3f;
		} else {
			camera.orthographicSize = 3.58f;
		}	
    }
}
