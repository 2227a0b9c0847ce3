using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;

public class SambaOnlineLoadBundleCommand : EventCommand
{
	public SambaOnlineLoadBundleCommand ()
	{
	}

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }
	[Inject]
	public IGameObj objs { get; set; }
	[Inject]
	public IGameData game { get; set; }

	public override void Execute ()
	{
		UnityEngine.MonoBehaviour contextScript = contextView.GetComponent <GameBootstrap>();


		if (objs.baseGameBundle == null) {		
			contextScript.StartCoroutine(LoadBaseBundle("base_game"));
		}

		if(objs.freeGameBundle == null)
		{
			contextScript.StartCoroutine(LoadFreeBundle("free_game"));
		}

		if(objs.screenBundle == null)
		{
			contextScript.StartCoroutine(LoadScreenBundle());
		}
	}

	public IEnumerator LoadBaseBundle (string sceneName)
	{
#if UNITY_ANDROID
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" +sceneName + "_" + game.language, int.Parse (game.gameVersion))) {
			yield return www;
			objs.baseGameBundle = www.assetBundle;				
		}
#else
		using (WWW www = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath+"/bundle/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.baseGameBundle = www.assetBundle;		
		}
#endif
	}

	public IEnumerator LoadSelectBundle (string sceneName)
	{
#if UNITY_ANDROID
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.freeSelectBundle = www.assetBundle;				
		}
#else
		using (WWW www = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath+"/bundle/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.freeSelectBundle = www.assetBundle;						
		}
#endif
	}

	public IEnumerator LoadFreeBundle (string sceneName)
	{
#if UNITY_ANDROID
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.freeGameBundle = www.assetBundle;				
		}
#else
		using (WWW www = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath+"/bundle/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.freeGameBundle = www.assetBundle;						
		}
#endif
	}

	public IEnumerator LoadGambleBundle (string sceneName)
	{
#if UNITY_ANDROID
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.gambleBundle = www.assetBundle;				
		}
#else
		using (WWW www = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath+"/bundle/" +sceneName + "_" + game.language, int.Parse(game.gameVersion))) {
			yield return www;
			objs.gambleBundle = www.assetBundle;						
		}
#endif
	}
 
	public IEnumerator LoadScreenBundle ()
	{
#if UNITY_ANDROID
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/screen_16_9", int.Parse(game.gameVersion))) {
			yield return www;
			objs.screenBundle = www.assetBundle;				
		}
#else
		using (WWW www = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath+"/bundle/screen_16_9", int.Parse(game.gameVersion))) {
			yield return www;
			objs.screenBundle = www.assetBundle;						
		}
		
#endif
	}

}
