/*
 * Wires the world screen's pirate and base buttons. The pirate button asks the map search for the
 * next pirate, then scrolls the world to it or reports that none was found; the base button jumps
 * the world view back to the player's base. Init must run first, because it caches both buttons
 * found under the given transform. AddEffectToBtn puts an attention effect on the pirate button,
 * and the next pirate click hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldMainMenu_Right : JDBehaviour
{
    private const string _effectName = "QuickEffect";

    private Transform _transform;

    private Button _pirateBtn;
    private Button _baseBtn;
    private _World _myWorld;

    public void Init(Transform t, _World b)
    {
        _transform = t;
        _myWorld = b;
        _pirateBtn = _transform.Find<Button>("PirateButton", true);
        _baseBtn = _transform.Find<Button>("BaseButton", true);

        InitListener();
    }

    private void InitListener()
    {
        _pirateBtn.onClick.SetListener(OnClickPirateBtn);
        _baseBtn.onClick.SetListener(OnClickBaseBtn);
    }

    // 自动锁定附近海盗
    private void OnClickPirateBtn()
    {
        RemoveEffect(_pirateBtn);
        Uinfo.Instance.MapSearch.GetNextPiratePos((P_WorldUnitInfo_sim data) =>
        {
            if (data == null)
            {
                int levelPirate = Uinfo.Instance.MapSearch.TargetPariteLevel;
                // A positive TargetPariteLevel means a specific level was searched for, so the
                // message names that level.
                if (levelPirate > 0)
                {
                    Alert.Ok(Lang.Get("当前区域没有{0}级海盗"),levelPirate);
                }
                else
                {
                    Alert.Ok(Lang.Get("附近没有海盗"));
                }
            }
            else
            {
                // A planet id of 0 is not scrolled to.
                if(data.planet_id!=0)
                    WorldTrigger.Inst.SetNextTargetPos_scroll(data.planet_id);
            }
        }, false);
    }

    private void OnClickBaseBtn()
    {
        MessageManager.Show(Lang.Get("跳转至玩家基地"));
        _myWorld.JumpToBase();
    }

    public void AddEffectToBtn()
    {
        // Reuses an effect left by an earlier call, found through the _effectName it was given,
        // instead of instantiating a second copy.
        var eff = _pirateBtn.transform.Find(_effectName);
        if (eff != null)
        {
            eff.gameObject.SetActive(true);
            return;
        }

        var path = "PFB_Eff_piratebutton_01";
        var effres = AssetBundleLoader.Load<GameObject>(path);

        var effgo = GameObject.Instantiate(effres);
        effgo.name = _effectName;
        effgo.layer = 11;
        // Every descendant also gets layer 11, because setting the root's layer does not change
        // its children.
        foreach (var tsp in effgo.GetComponentsInChildren<Transform>())
        {
            tsp.gameObject.layer = effgo.layer;
        }
        effgo.AddComponent<EffectOrderUtil>();
        effgo.transform.SetParent(_pirateBtn.transform);
        effgo.transform.localPosition = Vector3.zero;
        effgo.transform.localScale = Vector3.one;
        effgo.SetActive(true);
    }

    private void RemoveEffect(Button btn)
    {
        var eff = btn.transform.Find(_effectName);
        if (eff != null)
        {
            eff.gameObject.SetActive(false);
        }
    }
}
