/*
 * Shows item drops pushed by the server. Init caches the widgets and listens on the push channel;
 * when the drop opcode arrives, the JSON is parsed into the shared _info and Refresh runs. Refresh
 * shows up to five matching items as coloured lines, then fades the panel in and hides it again
 * when the fade ends.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using DG.Tweening;
public class _ItemDrops {
    ObjectGroup UI;

    public GameObject Tips;

    public GameObject GraphDrop;
    Text GraphName;

    /// <summary>
    /// Holds at most five lines; further matching items are not listed.
    /// </summary>
    private string[] content = new string[5];

    public P_WorldItemDrops _info;

    #region 单例
    /// <summary>
    /// Lazily created by Inst; Init must still be called with the UI before any push arrives.
    /// </summary>
    public static _ItemDrops _inst;
    public static _ItemDrops Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new _ItemDrops();
            }
            return _inst;
        }
    }
    #endregion
    public void Init(ObjectGroup _ui)
    {
        UI = _ui;
        Tips = UI.Get<GameObject>("Tip");
        GraphDrop = UI.Get<GameObject>("IconGraph");
        GraphName = UI.Get<Text>("detail");

        _info = new P_WorldItemDrops();
        EventCenter.Instance.Push.AddListener((opcode, data) =>
        {
            if (opcode == 2066)
            {
                // The payload must contain both "mid" and "items" keys.
                Dictionary<string, object> dic = JsonMapper.ToObject<Dictionary<string, object>>(data);
                _info.mid = System.Convert.ToInt32(dic["mid"]);
                _info.items = dic["items"].ToString();
                Refresh(_info);
            }
        });
    }

    void CleanContent()
    {
        for (int i = 0; i < content.Length; i++)
        {
            content[i] = "";
        }
    }

    #region refresh
    /// <summary>
    /// Example: items with ids 1001, 2005 and 2010 produce two lines, because only ids from 2001 to
    /// 2506 are listed.
    /// </summary>
    void Refresh(P_WorldItemDrops info)
    {
        int num = 0;
        // When items is null, both the tip and the drop panel are hidden.
        if (info.items != null)
        {
            Tips.SetActive(true);
            EventCenter.Instance.DropsItem.Broadcast();
            info.itemContent = GlobalUtils.ParseItem3(info.items);
            // Clearing first stops lines from a previous drop from staying in slots this drop does
            // not fill.
            CleanContent();
            for (int i = 0; i < info.itemContent.Length; i++)
            {
                P_Item3 item = info.itemContent[i];
                if (item.itemid >= 2001 && item.itemid <= 2506 && num < content.Length)
                {
                    int quaity = Cfg.Item.GetItemQua(item.itemid);
                    content[num] = string.Format("<Color=#{0}>{1}x{2}</Color>", Cfg.Item.GetItemQuaColor_FF(quaity),Cfg.Item.GetItemName(item.itemid), item.count);
                    num ++;
                }
            }

            // If no item matched, the tip stays shown and the drop panel is left as it was.
            if (num != 0)
            {
                GraphName.text = "";
                for(int i = 0; i < content.Length; i++)
                {
                    // Empty slots are skipped, so the text holds one line per listed item.
                    if(content[i] != "")
                    {
                        GraphName.text +=string.Format("{0}\n", content[i]);
                    }
                }
                GraphDrop.SetActive(true);
                Image graphImage = GraphDrop.GetComponent<Image>();
                // Killing the previous fade also drops its OnComplete, so an earlier drop cannot
                // hide this one part-way through.
                graphImage.DOKill();
                graphImage.DOFade(1, 3).OnComplete(() =>
                {
                    GraphDrop.gameObject.SetActive(false);
                    GraphName.text = "";
                });
            }
        }
        else
        {
            GraphDrop.SetActive(false);
            Tips.SetActive(false);
        }
    }
    #endregion
}
