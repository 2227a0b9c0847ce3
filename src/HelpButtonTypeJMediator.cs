/*
 * Opens the help screen. It clears canClick, creates the HelpTypeJ prefab under the context view's
 * parent as "Help" when no object of that name is found, and then starts delayPlay on the view.
 */
using UnityEngine;

using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

using GamesEvent;
using LineEvent;
using ChipEvent;

public class HelpButtonTypeJMediator : HelpButtonMediator
{
    // help scene
    protected override void createHelpScene()
    {
        canClick = false;
        // GameObject.Find sees only active objects, so an inactive "Help" object would not stop a
        // second copy from being made.
        if (GameObject.Find("Help") == null)
        {
            GameObject _prefab = Resources.Load<GameObject>("Prefabs/SlotGame/HelpTypeJ");
            clone = GameObject.Instantiate(_prefab) as GameObject;
            clone.transform.parent = contextView.transform.parent;
            clone.name = "Help";
            clone.transform.position = new Vector3(-10f, -3.84f, 0f);
            _prefab = null;
        }
        view.StartCoroutine(delayPlay());
    }
}
