/*
 * Creates popup alerts from prefabs loaded through AssetBundleLoader, fills in their text, and
 * parents each one under one shared root that survives scene loads. Each new alert gets a Canvas
 * sorting order one above the last child, so later alerts draw on top. Destroy removes the root
 * with all alerts, while DestroyAllAlerts clears the alerts but keeps the root.
 */
using UnityEngine;
public static class Alert
{
	/// <summary>
	/// Created lazily by SetRootForParent, and null until the first alert is shown or after
	/// Destroy.
	/// </summary>
	static Transform _root;

    public static void Destroy()
    {
        if (_root != null)
        {
            GameObject.Destroy(_root.gameObject);
            _root = null;
        }
    }

    public static void DestroyAllAlerts()
    {
        if (_root != null)
        {
            // GameObject.Destroy is deferred to the end of the frame, so childCount stays the same
            // while this loop runs.
            for (int i = 0; i < _root.childCount; i++)
            {
                GameObject.Destroy(_root.GetChild(i).gameObject);
            }
        }
    }

	static void SetRootForParent(Transform t)
	{
		if (_root == null) {
			var obj = new GameObject ("AlertRoot");
			_root = (obj).transform;
            GameObject.DontDestroyOnLoad(obj);
		}
		// The current last child must carry a Canvas. If its sortingOrder is 3, the new alert gets
		// 4. Parenting comes after this read so the new alert is not compared with itself.
		int cc = _root.childCount;
		if (cc > 0) {
			var c = _root.GetChild (cc - 1).GetComponent<Canvas> ();
			t.GetComponent<Canvas> ().sortingOrder = c.sortingOrder + 1;
		}
		t.SetParent (_root);
	}

	public static _AlertOk Ok(string msg)
	{
		var alert = GameObject.Instantiate (AssetBundleLoader.Load<GameObject> ("AlertOK")) as GameObject;
		_AlertOk ok = alert.GetComponent ("_AlertOk") as _AlertOk;
		if (ok != null) {
			// Messages over 1000 characters are cut to their first 1000.
			if (msg.Length > 1000) {
				msg = msg.Substring (0, 1000);
			}
			ok.SetText (msg);
		}
		SetRootForParent (alert.transform);
		return ok;
	}

	public static _AlertOk Ok(string msg, params object[] args)
	{
		return Ok (string.Format (msg, args));
	}

	public static _AlertError Error(string msg, string tip = null)
	{
		var errorObj = GameObject.Instantiate (AssetBundleLoader.Load<GameObject> ("AlertError"));
		_AlertError error = errorObj.GetComponent ("_AlertError") as _AlertError;
		if (error != null) {
			// Error alerts allow messages of up to 2000 characters.
			if (msg.Length > 2000) {
				msg = msg.Substring (0, 2000);
			}
			error.SetTip (tip);
			error.SetText (msg);
		}
		SetRootForParent (errorObj.transform);
		return error;
	}

	public static _AlertYesNo YesNo(string msg)
	{
		var yesno = GameObject.Instantiate (AssetBundleLoader.Load<GameObject> ("AlertYesNo")) as GameObject;
		_AlertYesNo yn = yesno.GetComponent ("_AlertYesNo") as _AlertYesNo;
		if (yn != null) {
			if (msg.Length > 1000) {
				msg = msg.Substring (0, 1000);
			}
			yn.SetText (msg);
		}
		SetRootForParent (yesno.transform);
		return yn;
	}

	public static _AlertYesNo YesNo(string msg, params object[] args)
	{
		return YesNo (string.Format (msg, args));
	}

	public static _AlertLoading Loading(string msg)
	{
		// The loading text is not truncated, and the component is looked up only after parenting.
		var loading = GameObject.Instantiate (AssetBundleLoader.Load<GameObject> ("AlertLoading")) as GameObject;
		SetRootForParent (loading.transform);
		var l = loading.GetComponent<_AlertLoading> ();
		l.SetText (msg);
		return l;
	}
}
