/*
 * Contract for a mission entry that binds an icon Image, a Text and a finish marker GameObject. It
 * also offers a finish check, an id getter and setter, click and update hooks, and a Refresh that
 * returns an Interface_WorldMission.
 */
using UnityEngine;
using UnityEngine.UI;

public interface Interface_WorldMission
{
    void SetItem(Image icon, Text text, GameObject finishTag);
    bool IsFinish();
    void SetActive(bool x);
    void OnClick();
    void OnUpdate();
    int GetMissionId();
    void SetMissionId(int id);
    Interface_WorldMission Refresh();
}
