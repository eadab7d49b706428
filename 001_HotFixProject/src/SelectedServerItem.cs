/*
 * Shows the currently chosen server in the server picker. OnCreate binds the child objects of the
 * given GameObject and must run before Refresh. Refresh fills the name, colour and badges from a
 * ServerInfo, or shows a prompt in yellow when the info is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedServerItem
{
    public Transform transform
    {
        get
        {
            return gameObject.transform;
        }
    }

    public GameObject gameObject { get; set; }

    GameObject _imgNew, _imgPlane;
    Text _textServerName;

    public void OnCreate(GameObject go)
    {
        gameObject = go;
        _textServerName = transform.Find<Text>("TextServerName");
        _imgNew = transform.Find<GameObject>("Img_New");
        _imgPlane = transform.Find<GameObject>("Img_Plane");
    }

    public void Refresh(ServerInfo info)
    {
         if (info == null)
        {
            ShowDefault();
            return;
        }

        _textServerName.text = info.name;
        _textServerName.color = ServerListItem.GetServerNameTextColor(info.state);
        _imgNew.SetActive(ServerListItem.IsNewServer(info.state));
        // The plane badge shows only when uid is positive.
        _imgPlane.SetActive(info.uid > 0);
    }

    void ShowDefault()
    {
        _textServerName.text = Lang.Get("请选择服务器");
        _textServerName.color = new Color(1.0f, 1.0f, 0.4f);
        _imgNew.SetActive(false);
        _imgPlane.SetActive(false);
    }
}
