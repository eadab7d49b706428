/*
 * Lays out reward item icons on planet pages. _PlnItemMod owns one _PlnItemLine per child
 * transform and splits a comma-separated item string into chunks of up to _itemCount items, one
 * chunk per line. Each line maps its items onto numbered slot children, setting icon, detail
 * popup, quality image and name, and hides unused slots. _isInit keeps a late Init from wiping
 * content that ShowProduction has already drawn.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 海盗或野怪
/// 资源矿页面上用来展示奖励信息的2行物品图标和名字
/// </summary>
public class _PlnItemLine
{
    GameObject[] _itemBg;
    Image[] _itemIcon;
    /// <summary>
    /// 品质底图
    /// </summary>
    Image[] _itemQua;
    Text[] _itemTxts;
    Transform transform;
    /// <summary>
    /// Slots are looked up by two-digit child names: i = 3 gives "03", with "03/Image" and
    /// "03/Text"; i = 12 gives "12". When useInStageDetail is false, the quality image is the first
    /// Image under the line named like the slot; when true, it is the Image named "Qua" under that
    /// slot.
    /// </summary>
    public _PlnItemLine(Transform t, int len,bool useInStageDetail=false)
    {
        transform = t;
        _itemBg = new GameObject[len];
        _itemIcon = new Image[len];
        _itemTxts = new Text[len];
        _itemQua = new Image[len];
        for (int i = 1; i <= len; i++)
        {
            string si = (i > 9 ? "" : "0") + i;
            _itemBg[i - 1] = transform.Find(si).gameObject;
            _itemIcon[i - 1] = transform.Find<Image>(si + "/Image", true);
            _itemTxts[i - 1] = transform.Find<Text>(si + "/Text", false);

            if (! useInStageDetail)
            {
                foreach (Image img in transform.GetComponentsInChildren<Image>())
                {
                    if (img.name == si)
                    {
                        _itemQua[i - 1] = img;
                        break;
                    }
                }
            }
            else
            {
                foreach (Image img in _itemBg[i - 1].GetComponentsInChildren<Image>())
                {
                    if (img.name == "Qua")
                    {
                        _itemQua[i - 1] = img;
                        break;
                    }
                }
            }

        }

    }


    void SetIcon(Image _img, int _itemId)
    {
        _img.sprite = Cfg.Item.GetItemIcon(_itemId);
    }

    /// <summary>
    /// 隐藏所有物品格子
    /// </summary>
    void DoClean()
    {
        // Hides every slot, using the icon array length as the slot count.
        for (int xx = 0, i = _itemIcon.Length; xx < i; xx++)
        {
            _itemBg[xx].gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// 显示产出物品
    /// </summary>
    /// <param name="itemStr"></param>
    public void ShowItems(string itemStr)
    {
        if (string.IsNullOrEmpty(itemStr))
        {
            DoClean();
            return;
        }

        // Entries are comma-separated and only the part before '|' is read as the item id. For
        // example, "1001|5,1002|3" fills two slots with ids 1001 and 1002 and hides the rest; a
        // non-numeric id makes int.Parse throw.
        string[] ary = itemStr.Split(',');
        int _itemId = 0;

        for (int xx = 0, i = _itemIcon.Length; xx < i; xx++)
        {
            if (xx < ary.Length)
            {
                _itemId = int.Parse(ary[xx].Split('|')[0]);
                SetIcon(_itemIcon[xx], _itemId);
                // Attaches a detail popup to each icon with the item id and a count of 1.
                PrzDetail.Create(_itemIcon[xx].transform).Refresh(_itemId, 1);
                _itemBg[xx].gameObject.SetActive(true);
                if (xx < _itemQua.Length)
                {
                    _itemQua[xx].sprite = Cfg.Item.GetItemQuaIconById(_itemId);
                }
                if(xx<_itemTxts.Length && _itemTxts[xx]!=null  )
                {
                    _itemTxts[xx].text = Cfg.Item.GetItemName(_itemId);
                }

            }
            else
            {
                _itemBg[xx].gameObject.SetActive(false);
            }
        }
    }

}

/// <summary>
/// 海盗或野怪
/// 资源矿页面上用来展示奖励信息的2行物品图标和名字
/// </summary>
public class _PlnItemMod : JDBehaviour
{
    _PlnItemLine[] _itemLines;
    /// <summary>
    /// 一行放单个物品的个数
    /// </summary>
    int _itemCount;
    /// <summary>
    /// 默认界面会调用一次这个方法，而客户端最终传进来的空字符串会把上次JS传过来的内容显示冲掉。
    /// </summary>
    bool _isInit;

    void CleanAll()
    {
        for (int xx = 0, i = _itemLines.Length; xx < i; xx++)
        {
            _itemLines[xx].ShowItems("");
        }
    }

    public void ShowProduction(string _str_production)
    {
        _isInit = true;//客户端会先调用一次这个方法，产生保护，随时被后来者覆盖
        CleanAll();

        string lineItems = "";
        int itemIndex = 0;
        int itemCount = 0;
        int lineIndex = 0;

        string[] itemsAry = _str_production.Split(',');
        foreach (string s in itemsAry)
        {
            itemIndex++;
            itemCount++;
            if (string.IsNullOrEmpty(lineItems))
            {
                lineItems = s;
            }
            else
            {
                lineItems = lineItems + "," + s;
            }

            //itemAry的检查的是循环是否达到越过最后一个，itemCount检查的是否越过一行
            if (itemIndex == itemsAry.Length || (itemCount >= _itemCount))
            {
                // Items beyond the last line are never shown.
                if (lineIndex < _itemLines.Length)
                {
                    _itemLines[lineIndex].ShowItems(lineItems);
                    itemCount = 0;
                    lineItems = "";
                    lineIndex++;
                }
            }
        }
    }

    /// <summary>
    /// 按子节点创建物品行
    /// </summary>
    /// <param name="len">一行放单个物品的个数</param>
    public void Init(int len)
    {
        _itemLines = new _PlnItemLine[transform.childCount];
        _itemCount = len;
        for (int i = 0, max = _itemLines.Length; i < max; i++)
        {
            _itemLines[i] = new _PlnItemLine(transform.GetChild(i), len);
        }
        // Clears only when ShowProduction has not run yet, so earlier content is kept.
        if(!_isInit)
            CleanAll();
    }
    
}





    public class P_DefenseFleet
    {
        public string uname;
        public int ulevel;
        public int ship_num;
        public int total_soldier;
    }
