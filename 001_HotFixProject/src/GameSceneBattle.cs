/// <summary>
/// Battle scene. OnStart creates an _Battle on the root transform, Update forwards every frame, and
/// OnDestroy disposes it only if it was created. Update has no such check, so OnStart must run
/// first.
/// </summary>
public class GameSceneBattle : GameScene
{
    private _Battle _battle;

    public override void OnHide() {

    }

    public override string Name
    {
        get { return "Battle"; }
    }

    public override void OnStart()
    {
        _battle = new _Battle();
        _battle.Initialize(transform);
    }

    public override void OnCreate() {
        
    }

    public override void OnShow()
    {
        
    }

    public override void Update()
    {
        _battle.Update();
    }

    public override void OnDestroy()
    {
        if (_battle != null)
        {
            _battle.OnDestroy();
        }
    }
}
