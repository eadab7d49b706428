/*
 * Renders a fleet route as one object stretched between two points on the XZ plane, with its
 * material texture scrolling along it. Init caches the transform, renderer and material and must
 * run before SetLine. SetLine swaps in a pooled material when the line type changes, then scales,
 * rotates and shifts the object to span from start to end, and turns on scrolling. From then on,
 * FrameUpdate advances the scroll each frame.
 */
using UnityEngine;

public class _mapFleetLine
{
    public UnityEngine.GameObject gameObject
    {
        get
        {
            // This uses Unity's overloaded null check, so a destroyed object also yields null.
            if (_gameObject != null)
            {
                return _gameObject;
            }
            else
            {
                return null;
            }
        }
    }
    private Material material;
    private bool isMove;
    private UnityEngine.Vector2 moveDir;
    private UnityEngine.Vector2 resetOffset;
    private UnityEngine.GameObject _gameObject;
    private UnityEngine.Transform _transform;
    private Renderer _mesh;
    private Vector3 startPos = Vector3.one;
    private Vector3 endPos = Vector3.one;
    private Vector3 rotation = Vector3.zero;
    private float LOCAL_SCALE = 0.6f;
    private float SCALE_VALUE = 1f;
    private FleetLineType _lineColor;
    private static float DEFAULT_SCALE = 0.05f;

    public void Init(UnityEngine.GameObject _obj)
    {
        _gameObject = _obj;
        _transform = _gameObject.transform;
        isMove = false;
        moveDir = new UnityEngine.Vector2(0f, 0.02f);
        resetOffset = new UnityEngine.Vector2(0f, 100f);
        _mesh = _gameObject.GetComponent<Renderer>();
        material = _mesh.material;
        _lineColor = FleetLineType.Friend;
        // 0.6 / 0.05 = 12; SetLine divides lengths by this value.
        SCALE_VALUE = LOCAL_SCALE / DEFAULT_SCALE;
    }
    public void FrameUpdate(float deltaTimeValue)
    {
        if (isMove)
        {
            // When the offset equals resetOffset it is set back to moveDir before this frame's
            // step; each step moves V by -0.02 per unit of deltaTimeValue.
            if (material.mainTextureOffset == resetOffset)
            {
                material.mainTextureOffset = moveDir;
            }
            material.mainTextureOffset += -moveDir * deltaTimeValue;
        }
    }
    public void SetLine(Vector3 startPos, Vector3 endPos, FleetLineType type, float widthscale = 1f)
    {
        if (_lineColor != type)
        {
            _lineColor = type;
            _mesh.material = WorldObjPool.Inst.GetFleetLineMat(type);
            material = _mesh.material;
        }
        this.startPos = startPos;
        this.endPos = endPos;
        _transform.localScale = Vector3.one * LOCAL_SCALE;
        _transform.localPosition = startPos;
        _transform.eulerAngles = Vector3.zero;
        Vector3 scale = _transform.localScale;
        // dis is twice the XZ distance, ignoring Y. For a start of (0,0,0) and an end of (3,0,4):
        // the distance is 5, dis is 10, the z scale is 0.6 * 10 / 12 = 0.5, the texture V scale is
        // -10 / 12 ≈ -0.83 at widthscale 1, and the forward shift is 2.5.
        float dis = CalLineLong() * 2f;
        
        scale.z = scale.z * dis / SCALE_VALUE;
        scale.x = scale.x * widthscale;
        scale.y = scale.y * widthscale;
        _transform.localScale = scale;
        rotation.y = CalLineAngle();
        _transform.eulerAngles = rotation;


        // Tiling grows with length and shrinks with width, so the pattern keeps its proportions;
        // the negative V flips its direction.
        material.mainTextureScale = new UnityEngine.Vector2(1f, -(dis / widthscale) / SCALE_VALUE);
        // After rotation, this moves the object forward along its own Z by half the XZ distance,
        // shifting it from the start point toward the end.
        _transform.Translate(0f, 0f, dis / 4f, Space.Self);
     
        
        isMove = true;
    }
    private float CalLineLong()
    {
        return (float)UnityEngine.Mathf.Sqrt((UnityEngine.Mathf.Pow((startPos.x - endPos.x), 2) + UnityEngine.Mathf.Pow((startPos.z - endPos.z), 2)));
    }
    private float CalLineAngle()
    {
        float line_long = (float)UnityEngine.Mathf.Sqrt((UnityEngine.Mathf.Pow((startPos.x - endPos.x), 2) + UnityEngine.Mathf.Pow((startPos.z - endPos.z), 2)));
        // The asin of |dz| / length gives the angle from the X axis in the range 0 to 90 degrees,
        // and the branches turn it into a Y rotation by quadrant. For a step of (3,4) in x and z,
        // asin(0.8) ≈ 53.13, and the first branch gives 36.87, where local Z points along (0.6,
        // 0.8). When a difference is exactly zero, the first matching branch wins.
        float sin_value = (float)UnityEngine.Mathf.Asin(UnityEngine.Mathf.Abs(startPos.z - endPos.z) / line_long);
        float angle = sin_value * 180f / 3.1415927f;
        if ((endPos.x - startPos.x >= 0f) && (endPos.z - startPos.z >= 0f))
        {
            angle = -angle + 90f;
        }
        else if ((endPos.x - startPos.x <= 0f) && (endPos.z - startPos.z >= 0f))
        {
            angle = angle - 90f;
        }
        else if ((endPos.x - startPos.x <= 0f) && (endPos.z - startPos.z <= 0f))
        {
            angle = -angle + 270f;
        }
        else if ((endPos.x - startPos.x >= 0f) && (endPos.z - startPos.z <= 0f))
        {
            angle = angle + 90f;
        }
        return angle;
    }
}
