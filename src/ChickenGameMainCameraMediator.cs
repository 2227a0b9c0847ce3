/*
 * Configures the base-game main camera on registration: it loads ten rolling clips and four symbol
 * clips into the inherited arrays, puts the alarm clip on the view's third audio source and fits
 * the camera to the full screen.
 */
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class ChickenGameMainCameraMediator : GameMainCameraMediator
{
    public ChickenGameMainCameraMediator()
    {
        
    }

	public override void OnRegister ()
    {
        Listen(true);
		rollings = new AudioClip[10];
		for(byte i = 0 ; i < 10 ; ++i){
			rollings[i] = UnityEngine.Resources.Load<AudioClip>("Music/basegame/rolling"+i);
		}	
		symbols = new AudioClip[4];
		for(byte i = 0 ; i < 4 ; ++i){
			symbols[i] = UnityEngine.Resources.Load<AudioClip>("Music/common/symbol"+i);
		}
		
		audio = view.GetComponents<AudioSource>();
		audio[2].clip = UnityEngine.Resources.Load<AudioClip>("Music/basegame/alarmbell");
		
		camera = view.GetComponent<Camera>();
		// Outside HISTORY state MAIN_CEMARA_INIT_DONE is dispatched; HISTORY gets the larger 4.3
		// orthographic size instead of 3.58.
		if (state.currentState != GamesEvent.GameStates.HISTORY) {
			dispatcher.Dispatch (GamesEvent.CemaeraEvents.MAIN_CEMARA_INIT_DONE);
		}
		roolingAudioIndex = 0;
		camera.rect = new Rect (0, 0, 1, 1);
		if (state.currentState == GamesEvent.GameStates.HISTORY) {
			camera.orthographicSize = 4.3f;
		} else {
			camera.orthographicSize = 3.58f;
		}	
	}
}
