using System;
using System.Collections.Generic;

/// <summary>
/// Mission "go to" flows. A flow is a list of steps "type|param,type|param" (type = GuideFlowType):
/// the steps run one after another, each starting when the previous one finished. Steps may leave a
/// mark (e.g. M_ShipSetAtk) that the dialogs opened by the flow read with TryGetMark.
/// </summary>
public static class MissionUtils
{
    private static readonly List<object> _marks = new List<object>();

    public static T TryGetMark<T>() where T : class
    {
        foreach (object mark in _marks)
        {
            T t = mark as T;
            if (t != null)
            {
                return t;
            }
        }
        return null;
    }

    public static void DoCustomFlow(string flow, Action onFinish = null)
    {
        var steps = new Queue<P_Item>(GlobalUtils.ParseItem(flow));
        _marks.Clear();
        RunNext(steps, onFinish);
    }

    private static void RunNext(Queue<P_Item> steps, Action onFinish)
    {
        if (steps.Count == 0)
        {
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        // a step is "type|param": ParseItem reads them as id|count
        P_Item step = steps.Dequeue();
        Action next = () => RunNext(steps, onFinish);
        switch (step.id)
        {
            case GuideFlowType.Conversation:
                DialogManager.Show<_D_NoviceBoot>().OnShow(step.count, next);
                break;
            case GuideFlowType.DoCloseAllDialog:
                DialogManager.CloseAllDialog();
                next();
                break;
            case GuideFlowType.EnterScene:
            case GuideFlowType.EnterScene2:
                if (Enum.IsDefined(typeof(SceneType), step.count))
                {
                    string scene = ((SceneType)step.count).ToString();
                    if (_GameSceneManager.Instance != null && _GameSceneManager.Instance.GetScene(scene) != null)
                    {
                        _GameSceneManager.Instance.SwitchScene(scene);
                    }
                }
                next();
                break;
            case GuideFlowType.SetShipAtk:
            case GuideFlowType.SetAnyShipAtk:
                _marks.Add(new M_ShipSetAtk(step.count));
                next();
                break;
            default:
                // steps that only point at UI (highlights, waits) have nothing to do here
                next();
                break;
        }
    }

    /// <summary>
    /// "Go" on a mission: world missions open the world, the others the city.
    /// </summary>
    public static void OnClickMission(int tid)
    {
        if (_GameSceneManager.Instance == null || Cfg.Mission.GetData(tid) == null)
        {
            return;
        }
        _GameSceneManager.Instance.SwitchScene(Cfg.Mission.isWorldTask(tid) ? SceneType.World.ToString() : SceneType.City.ToString());
    }
}
