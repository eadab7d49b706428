/*
 * Lets one button flip the active state of a set of scene objects and relabel itself to show the
 * new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeatureSwitch : MonoBehaviour {

	public GameObject[] Objs;
	public Button _btn;
	// Use this for initialization
	void Start () {
		_btn.onClick.AddListener(delegate {
			for (int i = 0; i < Objs.Length;i++ )
			{
                Objs[i].SetActive(!Objs[i].activeSelf);
			}
			if (Objs.Length>0)
			{
                Text txt = _btn.GetComponentInChildren<Text>();
				// The label follows only the first object's new state; objects that started out of
				// step with it stay out of step.
				if (Objs[0].activeSelf)
				{
                    txt.text = "当前开启";
				}
				else
				{
                    txt.text = "当前关闭";
				}
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
