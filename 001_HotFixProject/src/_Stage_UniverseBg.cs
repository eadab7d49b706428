/*
 * Scrolls a two-layer universe background at a fifth of the list speed. When the root nears either
 * limit, the purple and blue layers swap so the background repeats. Init sets the limit to the
 * dialog height and places the root for a row. The earth is shown only on the first page, where
 * the top is clamped instead of wrapped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class _Stage_UniverseBg
{
	[Tooltip("背景列表")]
	[SerializeField]
	private List<RectTransform> _bgList;

	[Tooltip("背景根节点")]
	[SerializeField]
	private RectTransform _bgRoot;
	
	[Tooltip("对应实体")]
	[SerializeField]
	public Transform transform;
	
	[Tooltip("背景地球")]
	[SerializeField]
	private GameObject _earth;

	private int MinDistance = 800;
	private float _y;
	private int _singleRebelHeight = 184;
	private int _constellationTitleHeight = 246;
	private int _page;
	private RectTransform _universePurple;
	private RectTransform _universeBlue;

	public void OnCreate(Transform trans)
	{
		transform = trans;
		_bgRoot = transform.GetComponent<RectTransform>();
		_earth = transform.Find("Universe_blue/Start").gameObject;
		_universePurple = transform.Find<RectTransform>("Universe_purple", true);
		_universeBlue = transform.Find<RectTransform>("Universe_blue", true);
		_bgList = new List<RectTransform>()
		{
			_universePurple,
			_universeBlue
		};

		SetSibling();
	}

	public void Move(float delta)
	{
		// Upward moves stop at the top limit, while downward moves always apply.
		if (transform.localPosition.y < _bgRoot.rect.height - MinDistance ||
		    delta < 0)
		{
			transform.Translate(0f, delta * 0.2f, 0f);
		}
		SetPosition();
	}

	public void Init(int row, float pos, int dialogHeight)
	{
		MinDistance = dialogHeight;
		// Each page spans 300 rows, so rows 0 to 299 give page 1.
		_page = row / 300 + 1;
		// The order is reset to purple then blue before the root is placed.
		_bgList[0] = _universePurple;
		_bgList[1] = _universeBlue;

		SetSibling();
//		|背景根节点Height| - |对话框Height| - |偏移值Offset| (Offset = [实际位置] - [中心位置])
		transform.localPosition = Vector3.up * 
		                          (_bgRoot.rect.height - dialogHeight - ((0.5f - pos) * dialogHeight + (row - 1) * _singleRebelHeight +
		                                                 (Cfg.Rebel.GetConstellationLineCount(row) - 1) *
		                                                 _constellationTitleHeight) * 0.2f);
		SetPosition();
		if (_page == 1)
		{
			ShowEarth(true);
			return;
		}
		ShowEarth(false);
	}

	private void SetPosition()
	{
		_y = transform.localPosition.y; 
		// Below the limit the layers swap and the root moves up by the height of the new front
		// layer.
		if (_y <= MinDistance)
		{
			var bg = _bgList[1];
			_bgList[1] = _bgList[0];
			_bgList[0] = bg;
			SetSibling();
			transform.localPosition += Vector3.up * _bgList[0].rect.height;
			return;
		}
		if (_y >= _bgRoot.rect.height - MinDistance)
		{
			// On page 1 with blue behind, the root is clamped to the top limit instead of
			// swapping.
			if (_page == 1 && _bgList[1] == _universeBlue)
			{
				if (_y >= _bgRoot.rect.height - MinDistance)
				{
					transform.localPosition = Vector3.up * (_bgRoot.rect.height - MinDistance);
				}
				return;
			}

			// Otherwise the layers swap and the root moves down by the height of the new back
			// layer.
			var bg = _bgList[0];
			_bgList[0] = _bgList[1];
			_bgList[1] = bg;
			SetSibling();
			transform.localPosition -= Vector3.up * _bgList[1].rect.height;
		}
	}
	
	private void ShowEarth(bool show = true)
	{
		_earth.SetActive(show);
	}

	private void SetSibling()
	{
		_bgList[0].SetSiblingIndex(0);
		_bgList[1].SetSiblingIndex(1);
	}
}
