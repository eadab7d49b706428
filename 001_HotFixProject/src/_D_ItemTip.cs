/*
 * Shows a small, non-blurring tooltip with an item's name in its quality colour and its
 * description, sized to the text and placed near the item on screen. The OnShow overloads all lead
 * to the string version. That version runs SetContent, then SetSize, then SetPostion, because the
 * height depends on the new text and the clamping depends on the new height. OnCreate records the
 * initial tip size, root size, canvas and default description height that those steps read. While
 * open, Update closes the dialog on any left click whose UI-layer raycast misses the tip's image.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_ItemTip : Dialog,IUpdate
{
    private Text _textItemName;

    private Text _textItemDesc;

    private RectTransform _TipTransform;
    private RectTransform _root;

    private Canvas canvas;
    private Camera transCamera;
    /// <summary>
    /// Rewritten by SetSize on every show. RegularPos reads it for both horizontal clamping and the
    /// flip-up test.
    /// </summary>
    private Vector2 tipSize;
    private GameObject _tipGameObject;
    /// <summary>
    /// Out target for ScreenPointToLocalPointInRectangle, in _root's local space.
    /// </summary>
    private Vector2 _pos;
    private Vector2 _rootSize;

    /// <summary>
    /// Minimum description height, so short text never shrinks the tip below its prefab layout.
    /// </summary>
    private float _defaultH;
    public override bool NeedBlurBackground(){
        return false;
    }

    protected override void InitRef()
    {
        _textItemName = transform.Find<Text>("Tip/Text_name");
        _textItemDesc = transform.Find<Text>("Tip/Text_desc");
        _TipTransform = transform.Find<RectTransform>("Tip");
        _root = GetComponent<RectTransform>();
        _tipGameObject = transform.Find("Tip/Image").gameObject;
    }

    protected override void OnCreate()
    {
        tipSize = _TipTransform.sizeDelta;
        _rootSize = _root.sizeDelta;
        canvas = GetComponent<Canvas>();
        // Read before any text is assigned, so it is the prefab's own box height.
        _defaultH = _textItemDesc.rectTransform.rect.height;
    }

    /// <summary>
    /// extraInfo defaults to -1 and is forwarded unchanged to ItemHelper.
    /// </summary>
    public void OnShow(int itemid,int count,Vector3 itemPos,int extraInfo = -1)
    {
        IItemForShow itemForShow = ItemHelper.CreateItemForShow(itemid, count,extraInfo);
        OnShow(itemForShow, itemPos);
    }

    public void OnShow(IItemForShow itemForShow, Vector3 itemPos)
    {
        var item = itemForShow;
        string n = item.GetName();
        string d = item.GetDesc();
        int q = item.GetQua();
        OnShow(n, q, d, itemPos);
    }
    


    public void OnShow(string name, int qua, string desc, Vector3 itemPos) {
        SetContent(name, qua, desc);
        SetSize();
        SetPostion(itemPos);
    }
		
    private void SetSize()
    {
        // The larger of the preferred and default heights plus a fixed 89 becomes the tip height;
        // the width is kept. With default 80: preferred 120 gives 209, preferred 50 gives 169.
        float height = _textItemDesc.preferredHeight > _defaultH ? _textItemDesc.preferredHeight : _defaultH;
        _TipTransform.sizeDelta = new Vector2(_TipTransform.sizeDelta.x, height + 89);
        tipSize = _TipTransform.sizeDelta;
    }

    private void SetContent(string name, int qua, string desc)
    {
        _textItemName.color = _ColorConfig.GetQuaColor(qua);
        _textItemName.text = name;
        _textItemDesc.text = desc;

    }

    /// <summary>
    /// Without a canvas or world camera the position is left as it was from the previous show.
    /// </summary>
    private void SetPostion(Vector3 itemPos)
    {
        if (canvas != null && canvas.worldCamera != null)
        {
            transCamera = canvas.worldCamera;
            // The world position becomes a screen point through the canvas camera, then a local
            // point in _root, then it is clamped.
            Vector3 targetScreenPos = transCamera.WorldToScreenPoint(itemPos);

            targetScreenPos = TransformToRelativePos(targetScreenPos);
            targetScreenPos = RegularPos(targetScreenPos);
            _TipTransform.localPosition = targetScreenPos;
        }
    }
    
	public override bool IsFullScreen () {
		return false;
	}
	#region PRIVATE_METHODS

    private Vector3 TransformToRelativePos(Vector3 originPos)
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_root, originPos, canvas.worldCamera, out _pos);
        return _pos;
    }

    private Vector3 RegularPos(Vector3 transPos)
    {
        // The int cast applies before the division. For a tip height of 209: 209/2 = 104, plus 60
        // = 164, so a flip moves the tip up by 328.
        int  IconShow = (int)tipSize.y / 2 + 60;
        // Places the tip 60 units below the item by default.
        transPos = transPos - new Vector3(0, 60, 0);
        // Keeps the whole tip width inside the root. For a root 1280 wide and a tip 400 wide, x is
        // clamped to [-440, 440].
        transPos = new Vector3(Mathf.Clamp(transPos.x, -_rootSize.x / 2 + tipSize.x / 2, _rootSize.x / 2 - tipSize.x / 2), transPos.y, transPos.z);
        // If the tip would sit too low it flips above the item. For a root 720 high and a tip 209
        // high, the threshold is -151, so y = -200 becomes 128.
        if (transPos.y < -_rootSize.y / 2 + tipSize.y)
        {
            transPos += new Vector3(0, IconShow*2, 0);
        }
        return transPos;
    }
	#endregion

	#region LISTENER
	/// <summary>
	/// Raycasts 3D colliders on the UI layer up to 1000 units from the canvas camera. A miss, or a
	/// hit on anything other than the tip image, closes the dialog.
	/// </summary>
	public void Update () 
    {        
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = canvas.worldCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask mask = 1 << LayerMask.NameToLayer("UI");
            if(!Physics.Raycast(ray,out hit,1000, mask.value))
            {
                this.Close();
                return ;
            }
            GameObject go = hit.collider.gameObject;
            if (go != _tipGameObject)
            {
                this.Close();
            }
        }
    }
    #endregion
}
