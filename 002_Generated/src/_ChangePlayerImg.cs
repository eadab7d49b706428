using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Head-icon picker panel. OnShow activates it, highlights the current icon and stores a callback
/// for the newly chosen index. Each select button highlights its icon and reports its index through
/// that callback. Listeners are added once in Start, and Instance points to the last awakened panel
/// until it is destroyed.
/// </summary>
public class _ChangePlayerImg : MonoBehaviour
{
    public static _ChangePlayerImg Instance;
    [SerializeField]
    private Button _btnClose;
    [SerializeField]
    private Button[] _selectBtns;
    [SerializeField]
    private GameObject[] _headIcons;
    private System.Action<int> _setHeadIconIndex;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        InitListener();
    }

    public void OnShow(int headIconIndex, System.Action<int> setHeadIcon)
    {
        gameObject.SetActive(true);
        InitSelect(headIconIndex);
        _setHeadIconIndex = setHeadIcon;
    }

    void InitListener()
    {
        _btnClose.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });
        for (int i = 0; i < _selectBtns.Length; i++)
        {
            // A copy of i, so each listener captures its own index and not the shared loop
            // variable.
            int index = i;
            _selectBtns[i].onClick.AddListener(() =>
            {
                OnSelect(index);
            });
        }
    }

    void InitSelect(int index)
    {
        for (int i = 0; i < _headIcons.Length; i++)
        {
            // The child named Free is shown on the selected icon and Busy on every other icon.
            // Buttons and icons match by position.
            _headIcons[i].transform.Find("Busy").gameObject.SetActive(i != index);
            _headIcons[i].transform.Find("Free").gameObject.SetActive(i == index);
        }
    }

    void OnSelect(int index)
    {
        for (int i = 0; i < _headIcons.Length; i++)
        {
            _headIcons[i].transform.Find("Busy").gameObject.SetActive(i != index);
            _headIcons[i].transform.Find("Free").gameObject.SetActive(i == index);
        }
        // OnShow must run first, because it sets this callback.
        _setHeadIconIndex(index);
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
