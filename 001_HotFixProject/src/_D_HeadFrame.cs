/*
 * Lists the head frames in _headFrams as HeadItem rows, marking which ones the player lacks and
 * which one is in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_HeadFrame : Dialog
{
    ListView _listView;
    int[] _headFrams = {
        0,//基础头像框
        13008,//母舰拓扑头像框
        13007,//饱和炮头像框
        
    };
    protected override void InitRef()
    {
        
    }
    public override bool IsFullScreen()
    {
        return false;
    }
    protected override void OnCreate()
    {
        _listView = ListView.Create<HeadItem>(transform.Find("Content/Scroll View"));
    }

    public void OnShow()
    {
        _listView.Clear();
        // The bound 3 matches the length of _headFrams. Index 0 is the default frame and is never
        // marked missing; the others are marked missing when the bag holds none. OnShow is passed
        // as each item's callback.
        for (int i = 0; i < 3; i++)
        {
           
            bool isNone;
            if (i == 0)
            {
                //第一个指代默认头像框
                isNone = false;
            }
            else
            {
                isNone = Uinfo.Instance.Bag.GetItemCount(_headFrams[i]) == 0;
            }
                _listView.AddItem<HeadItem>().Refresh(isNone, Uinfo.Instance.Player.Info.photo_frame == _headFrams[i], _headFrams[i],2, OnShow);
           
        }
    }

}
