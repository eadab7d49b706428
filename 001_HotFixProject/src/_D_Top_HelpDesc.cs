/*
 * Shows one help entry from the Cfg.Help table in a dialog that is not full screen, and lets the
 * player page to the entries next to it. OnShow looks up an entry, keeps its id in _index, fills
 * the title and text, and shows or hides each paging button by comparing _index with MinIndex and
 * MaxIndex. The paging buttons call OnShow again with the stored _index, so _index is the state
 * carried from page to page.
 */
using UnityEngine.UI;

public class _D_Top_HelpDesc : Dialog
{
    private Text _title;
    private Text _textDesc1;
    private Button _btnPrevious;
    private Button _btnNext;
    private int _index;
	private int MinIndex = 1;
    /// <summary>
    /// Read from Cfg.Help.GetHelpLastIndex in OnCreate, and paging forward stops at this id.
    /// </summary>
    private int MaxIndex;
	private System.Action _callback;	

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        MaxIndex = Cfg.Help.GetHelpLastIndex();
        _btnPrevious.onClick.AddListener(delegate
        {
            if (_index > MinIndex)
            {
                // Paging calls pass no callback, so _callback becomes null, and a close after
                // paging runs no callback.
                OnShow(_index, -1);
            }
        });
        _btnNext.onClick.AddListener(delegate
        {
            if (_index < MaxIndex)
            {
                OnShow(_index, 1);
            }
        });
        BtnClose.onClick.SetListener(delegate
        {
			if (_callback != null)
			{
				_callback();
			}
            Close();
        });
    }

	public void OnShow(HelpType index, System.Action callback = null)
    {
		OnShow((int)index, 0, callback);
    }

	public void OnShow(int index, int mode, System.Action callback = null)
	{
		_callback = callback;
		
		// Mode 0 fetches the entry with this id, -1 the entry before it, and any other value the
		// entry after it. _index is then taken from the returned entry's id rather than computed.
		var data = mode == 0 ? Cfg.Help.GetData(index) :
			mode == -1 ? Cfg.Help.GetBeforeData(index) : Cfg.Help.GetNextData(index);
		
        _index = data.id;
        _title.text = data.title;

        string des = "";
        // These two help types use a format string whose placeholder is filled with the name of
        // the player's current state. All other types show desc as it is.
        switch ((HelpType)_index)
        {
            case HelpType.UnionBuild:
            case HelpType.Office:
                int curstate = Uinfo.Instance.Player.Info.ustate;
                des = string.Format(data.desc, GameText.GetStateName(curstate));
                break;
            default:
                des = data.desc;
                break;
        }
        _textDesc1.text = "\n\n" + des;

        if (_index > MinIndex)
        {
            _btnPrevious.gameObject.SetActive(true);
            _btnPrevious.GetComponentInChildren<Text>().text = Cfg.Help.GetPreviousTitle(_index);
        }
        else
        {
            _btnPrevious.gameObject.SetActive(false);
        }
        if (_index < MaxIndex)
        {
            _btnNext.gameObject.SetActive(true);
            _btnNext.GetComponentInChildren<Text>().text = Cfg.Help.GetNextTitle(_index);
        }
        else
        {
            _btnNext.gameObject.SetActive(false);
        }
    }

    protected override void InitRef()
    {
        _title = transform.FindText("introduce/Title");
        _textDesc1 = transform.FindText("introduce/Content/Desc/view/Text");
        _btnPrevious = transform.FindButton("introduce/ButtonLeft");
        _btnNext = transform.FindButton("introduce/ButtonRight");
    }
}
