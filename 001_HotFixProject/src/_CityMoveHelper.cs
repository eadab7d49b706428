/*
 * Moves a camera so the view centre lands on a chosen building, either at once or by a tween. The
 * Jump and Move methods only store the target, the action and an optional end callback. Update,
 * which the owner must keep calling, performs the pending action once and resets it to NONE.
 * Position-based overloads look the building up through _BuildingManager first. CreateInstance
 * makes the single Instance and OnDestroy clears it.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class _CityMoveHelper
{
    private Camera mainCamera;

    private GameObject _moveTarget;

    private ActionType _curActionType;

    private Action _endCallback;

    public static _CityMoveHelper Instance { get; private set; }

    private int _speed = 30;

    private float _duration = 1;

    public _CityMoveHelper(Camera mainCamera) {
        this.mainCamera = mainCamera;
    }

    public void Update() {
        if(_curActionType == ActionType.NONE) return;

        // While the target is null the action is not reset, so it stays pending and is checked
        // again on each call.
        if (_curActionType == ActionType.JUMP && _moveTarget != null)
        {
            // Touch-driven camera motion is stopped first so it does not override the new
            // position.
            _CityTouchMove.Instance.StopMove();
            _curActionType = ActionType.NONE;
            
            Ray ray = mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 100));
            Vector3 direction = ray.direction;

            // Finds the point on the centre ray, traced back from the target, that lies at the
            // camera's current height, so the camera keeps its height. Example: camera y 50,
            // target y 0 and direction (0, -0.6, 0.8) give t = 50 / -0.6 ≈ -83.3. That places the
            // camera at an offset of (0, 50, -66.7) from the target.
            float t = (mainCamera.transform.position.y - _moveTarget.transform.position.y) / direction.y;

            Vector3 newPos = _moveTarget.transform.position + direction*t;

            newPos = _CityTouchMove.Instance.GetMoveFinalPos(newPos);

            mainCamera.transform.position = newPos;

            if (_endCallback != null)
            {
                _endCallback();
            }
        }

        if (_curActionType == ActionType.MOVE && _moveTarget != null)
        {
            _CityTouchMove.Instance.StopMove();
            _curActionType = ActionType.NONE;
            
            Ray ray = mainCamera.ScreenPointToRay(new Vector3(Screen.width/2f, Screen.height/2f, 100));
            Vector3 direction = ray.direction;

            float t = (mainCamera.transform.position.y - _moveTarget.transform.position.y)/direction.y;

            Vector3 newPos = _moveTarget.transform.position + direction * t;
            // Travel time is distance over _speed, capped at 1 second: 15 units take 0.5 s, and 60
            // units would take 2 s and are cut to 1 s.
            _duration = Vector3.Distance(newPos, mainCamera.transform.position) / _speed;
            _duration = Math.Min(1f, _duration);

            newPos = _CityTouchMove.Instance.GetMoveFinalPos(newPos);
            mainCamera.transform.DOMove(newPos, _duration)
                .SetEase(Ease.OutExpo)
                .OnKill(() =>
                {
                    if (_endCallback != null)
                    {
                        _endCallback();
                    }
                });
        }
    }

    public void JumpToTargetBuilding(GameObject moveTarget) {
        _moveTarget = moveTarget;
        _curActionType = ActionType.JUMP;
        _endCallback = null;
    }

    public void JumpToTargetBuilding(GameObject moveTarget, Action endCallback)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.JUMP;
        _endCallback = endCallback;
    }


    /// <summary>
    /// 根据位置，跳转至指定建筑
    /// </summary>
    /// <param name="building_pos"></param>
    public void JumpToTargetBuildingPos(int building_pos)
    {
        GameObject tobj = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        JumpToTargetBuilding(tobj);
    }

    /// <summary>
    /// 根据位置，跳转至指定建筑
    /// </summary>
    /// <param name="building_pos"></param>
    public void JumpToTargetBuildingPos(int building_pos, Action endCallback)
    {
        GameObject tobj = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        JumpToTargetBuilding(tobj, endCallback);
    }

    public void MoveToTargetBuilding(GameObject moveTarget) {
        _moveTarget = moveTarget;
        _curActionType = ActionType.MOVE;
        _endCallback = null;
    }

    public void MoveToTargetBuilding(GameObject moveTarget, Action endCallback)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.MOVE;
        _endCallback = endCallback;
        _duration = 1f;
    }

    /// <summary>
    /// 根据位置，跳转至指定建筑
    /// </summary>
    /// <param name="building_pos"></param>
    public void MoveToTargetBuildingPos(int building_pos)
    {
        GameObject tobj = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        MoveToTargetBuilding(tobj);
    }

    /// <summary>
    /// 根据位置，跳转至指定建筑
    /// </summary>
    /// <param name="building_pos"></param>
    public void MoveToTargetBuildingPos(int building_pos,Action endCallback)
    {
        GameObject tobj = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        MoveToTargetBuilding(tobj, endCallback);
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Keeps the first instance; later calls with another camera are ignored until OnDestroy clears
    /// Instance.
    /// </summary>
    public static void CreateInstance(Camera camera) {
        if (Instance == null)
        {
            Instance = new _CityMoveHelper(camera);
        }
    }

    private enum ActionType
    {
        NONE,
        JUMP,
        MOVE,
    }
}
