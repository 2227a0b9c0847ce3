using strange.extensions.context.impl;

/// <summary>
/// The scene's context view, which Unity wakes first. It makes the context of the game that the scene
/// picks, and starts it before the first frame.
/// </summary>
public class GameBootstrap : ContextView
{
    /// <summary>
    /// "Chicken" or "Samba", as the scene sets it.
    /// </summary>
    public string game = GameContext.CHICKEN;

    private void Awake()
    {
        context = new GameContext(this, game);
    }

    private void Start()
    {
        context.Launch();
    }
}
