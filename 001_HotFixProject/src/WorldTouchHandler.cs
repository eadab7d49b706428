/*
 * Turns touch input on the world map into view movement and area clicks. A press freezes any
 * automatic motion. Each move converts the screen delta to a map delta and moves the view through
 * WorldMove. On release, a drag longer than 20 screen pixels on either axis starts an inertial
 * slide; a shorter one is treated as a tap and raycast into the scene. Touches over UI or during a
 * scene animation are ignored, and touchActive keeps a touch rejected at press time rejected until
 * release.
 */
using UnityEngine;

/// <summary>
///  处理地图操作输入
/// </summary>
public class WorldTouchHandler
{
    public enum Direction
    {
        X,
        Y,
        Z,
        RX,
        RY,
        RZ
    }

    private Vector3 _lastPosition;
    /// <summary>
    /// Scale from screen pixels to the value passed to mathToMap_delta.
    /// </summary>
    private float Sen = 0.1f;


    private _World myWorld;
    private WorldMove myMove;

    /// <summary>
    /// Cap on each axis of the slide speed handed to WorldMove.
    /// </summary>
    float MAX_SCROLL_SPEED = 0.3f;
    WorldVector2 lastMoveDiff = new WorldVector2()
    {
        x = 0,
        y =0
    };

    public WorldVector2 DXY = new WorldVector2();
    public WorldVector2 moveDistance = new WorldVector2();

    bool touchActive=false;

    private WorldVector2 dxy=new WorldVector2();


    RaycastHit newHit;

    Ray ray;
    public void Init(_World world, WorldMove worldMove, _WorldTouchPanel myPanel)
    {
        myWorld = world;
        myMove = worldMove;

        // The panel calls these three handlers for press, drag and release.
        myPanel.Init(OnTouchDown, OnTouchMove, OnTouchUp);

    }

    private bool IfTouchUI()
    {
        return GLobal.IsTouchOnUI2_avoidWorldUI();
    }

    public GameObject gameObject
    {
        get { return myWorld.GetGameObject(); }
    }



    void OnTouchDown()
    {
        if (IfTouchUI() || WorldTrigger.Inst.CheckSceneInAnimation())
        {
            touchActive = false;
            return;
        }
        
        touchActive = true;
        moveDistance = WorldVector2.zero;
        _lastPosition = Input.mousePosition;
        myMove.Freeze();
        // Uses a different UI check from IfTouchUI, so the click area is removed only when that
        // check also finds no UI.
        if (!GLobal.IsTouchOnUI())
        {
            myWorld.RemoveClickArea();
        }
    }
    void OnTouchMove()
    {
        if (! CheckEnableTouch())
        {
            touchActive = false;
            return;
        }
      
        var _dxy = (Input.mousePosition - _lastPosition);
        if (myWorld != null && myMove != null)
        {
            DXY.x = _dxy.x * Sen;
            DXY.y = _dxy.y * Sen;
            // Converts the scaled screen delta into map axes.
            dxy.SetValue( WorldPosition.Inst.mathToMap_delta(DXY.ToFloat())); //轴坐标

           
            // Negated so the map follows the finger.
            myMove.Move(-dxy.x, -dxy.y);
            lastMoveDiff = dxy;
            // Counted in raw screen pixels, so the 20-pixel threshold on release does not depend
            // on Sen.
            moveDistance.x += Mathf.Abs(_dxy.x);
            moveDistance.y += Mathf.Abs(_dxy.y);

        }
        _lastPosition = Input.mousePosition;
    }

    private bool CheckEnableTouch()
    {
        return (!WorldTrigger.Inst.CheckSceneInAnimation() && !IfTouchUI() && touchActive);
    }

    void OnTouchUp()
    {
        if (!CheckEnableTouch())
        {
            touchActive = false;
            return;
        }
        // Either axis over 20 pixels counts as a drag.
        if (moveDistance.x > 20 || moveDistance.y > 20)
        {
            var  dx = Mathf.Abs(lastMoveDiff.x);
            var  dy = Mathf.Abs(lastMoveDiff.y);
            // Clamps each axis of the last frame's map delta to 0.3 and keeps its sign. For
            // example, −0.5 becomes −0.3; WorldMove then negates it so the slide continues the
            // drag.
            dx = Mathf.Min(dx, MAX_SCROLL_SPEED);
            dy = Mathf.Min(dy, MAX_SCROLL_SPEED);

            if (lastMoveDiff.x < 0) dx *= -1f;
            if (lastMoveDiff.y < 0) dy *= -1f;

            myMove.setInertiaState(true, new WorldVector2(){x=dx,y=dy});
        }
        else
        {
            CheckRayHit();
        }

        touchActive = false;
    }

    public void SetTouchDisable()
    {
        touchActive = false;
    }

    /// <summary>
    /// 检测射线点击
    /// </summary>
    private void CheckRayHit()
    {
        if (!GLobal.IsTouchOnUI())
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out newHit))
            {
                // The hit's x and z, with 100 added to z, form the 2D scene point that
                // ScenePosToWorldPos converts.
                ChekcRayVt2.SetValue(newHit.point.x, newHit.point.z+100) ;
                trueHitPos = WorldPosition.Inst.ScenePosToWorldPos(ChekcRayVt2);
                myWorld.ClickArea(trueHitPos);
            }
        }
    }

    private WorldVector2 ChekcRayVt2 = new WorldVector2();
    private WorldVector2 trueHitPos = new WorldVector2();
}
