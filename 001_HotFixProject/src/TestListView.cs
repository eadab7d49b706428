/*
 * Loads the test prefab, creates a ListView of MyListItem on its first child, and adds three rows.
 * Each row's Btn_ok button shows an alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestListView
{

    public static void Test()
    {
        var go = AssetBundleLoader.LoadInstance<GameObject>("pfb_TestListView");

        // The ListView is attached to the prefab's first child.
        Transform maskTransform = go.transform.GetChild(0);
        ListView listView = ListView.Create<MyListItem>(maskTransform);
        for (int i = 0; i < 3; i++)
        {
            listView.AddItem<MyListItem>();
        }
    }


    public class MyListItem : ListItem
    {
        Button _btn;
        public override void OnCreate()
        {
            _btn = transform.FindButton("Btn_ok", true);
            _btn.onClick.AddListener(() =>
            {
                Alert.Ok("click button");
            });
        }

    }
}
