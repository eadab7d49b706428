/*
 * Shows the city-scene entry button for activity 2007 and its reminder mark. Awake reads the
 * activity info, finds the button and reminder, gives the canvas the menu camera and attaches a
 * BelowDialogVisibility, then wires events and runs CheckOpen. CheckOpen shows or hides the entry
 * according to whether Act.LuckyRoll is in its duration, then refreshes the reminder. The reminder
 * is also refreshed on every player item update.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Act_2007Entry : JDBehaviour {
    [SerializeField] private Button _btnEntry;
    [SerializeField] private GameObject _remind;

    /// <summary>
    /// Read once in Awake. If it is null, clicking the button opens nothing and the reminder stays
    /// hidden.
    /// </summary>
    private ActivityInfo _actInfo;

    public override void Awake() {
        _actInfo = ActivityManager.Instance.GetActivityInfo(2007);

        // These lookups overwrite whatever was assigned to the serialized fields in the inspector.
        _btnEntry = transform.Find<Button>("Top/Btn_Entry", true);
        _remind = transform.Find("Top/Btn_Remind").gameObject;

        gameObject.GetComponent<Canvas>().worldCamera = GameSceneLoading.Instance._menuCamera;
        BelowDialogVisibility.Create(gameObject, "City");

        InitEvent();
        CheckOpen();
    }

    void InitEvent() {
        // The event carries an activity id, and only updates for 2007 re-run the open check.
        EventCenter.Instance.UpdateActivityUI.AddListener(aid => {
            if (aid == 2007) {
                CheckOpen();
            }
        });

        EventCenter.Instance.UpdatePlayerItem.AddListener(RefreshRemind);

      _btnEntry.onClick.AddListener(() => {
            if (_actInfo != null) {
                DialogManager.Show<_D_Activity>().OnShow(2007);
            }
        });
    }

    void CheckOpen() {
        var b = gameObject.GetBehaviour<BelowDialogVisibility>();
        if (ActivityManager.Instance.IsActDuration(Act.LuckyRoll)) {
            b.SetActive(true);
        } else {
            b.SetActive(false);
        }

        RefreshRemind();
    }

    void RefreshRemind() {
        if (_actInfo != null && _actInfo.IsAvaliable()) {
            _remind.SetActive(true);
        } else {
            _remind.SetActive(false);
        }
    }
}
