/*
 * Scrolls a three-layer star background behind the stage list at a third of the list speed. Init
 * places it for a row and Move shifts it. When the root nears either edge, SetPosition rotates the
 * layers and steps the constellation id; otherwise it sets each layer's alpha from its height on
 * screen. RefreshConstellationImage maps the next, current and previous ids to the three layers,
 * and Update fades them to StopAlpha shortly after scrolling ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class _Stage_ConstellationBg : JDBehaviour , IUpdate
{
	private int MinDistance = 200;
	private readonly float StopAlpha = 0.4f;

	private List<_ConstellationMap> _bgList;
	private RectTransform _bgRoot;
	private Sprite[] _imgConstellation;
	private int _stageHeight;
	private float _y;
	private int _currentConstellationId;
	private Camera _dialogCamera;
	
	public override void Awake()
	{
		_bgRoot = transform.GetComponent<RectTransform>();
		_bgList = new List<_ConstellationMap>()
		{
			transform.Find<RectTransform>("Stars1", true).gameObject.AddBehaviour<_ConstellationMap>(),
			transform.Find<RectTransform>("Stars2", true).gameObject.AddBehaviour<_ConstellationMap>(),
			transform.Find<RectTransform>("Stars3", true).gameObject.AddBehaviour<_ConstellationMap>(),
		};

		_imgConstellation = new Sprite[12];

		SetSibling();
	}

	/// <summary>
	/// Pads to two digits, so 7 gives "07" and 12 stays "12".
	/// </summary>
	private string NumToStr(int i)
	{
		return (i <= 9 ? "0" : "") + i;
	}

	public void Init(int row, float pos, int stageHeight = 1506)
	{
		// Only the first call sets the stage height.
		if (_stageHeight == 0)
		{
			_stageHeight = stageHeight;
		}
		// Each constellation spans 18 rows, so row 20 gives id 2 with an offset of 2/18 within it.
		_currentConstellationId = row / 18 + 1;
		RefreshConstellationImage();
		// The row's share of its constellation moves the root by part of a third of its height,
		// plus the pos offset scaled by the stage height. Row 0 at pos 0.5 gives height / 6.
		transform.localPosition = Vector3.up * (_bgRoot.rect.height * (0.5f - row % 18f / 18f) / 3f + (pos - 0.5f) * _stageHeight);
		SetPosition();
	}

	/// <summary>
	/// 如果一次滑动距离Delta过大可能会导致相关联的背景穿帮
	/// </summary>
	public void Move(float delta)
	{
		transform.Translate(0f, delta / 3, 0);
		SetPosition();
	}

	private void SetPosition()
	{
		_y = transform.localPosition.y;
		// Any move restarts the idle timer that Update uses.
		interval = 0f;
		foreach (var bg in _bgList)
		{
			bg.StopFade();
		}
		// Near the lower limit the bottom layer moves to the top, the root snaps to +MinDistance
		// and the id steps up; the upper limit mirrors this. Both cases return before the alpha
		// pass.
		if (_y <= MinDistance - _bgRoot.rect.height / 3)
		{
			var bg = _bgList[2];
			_bgList[2] = _bgList[1];
			_bgList[1] = _bgList[0];
			_bgList[0] = bg;
			SetSibling();
			transform.localPosition = Vector3.up * MinDistance;
			_currentConstellationId++;
			RefreshConstellationImage();
			return;
		}
		if (_y >= _bgRoot.rect.height / 3 - MinDistance)
		{
			var bg = _bgList[0];
			_bgList[0] = _bgList[1];
			_bgList[1] = _bgList[2];
			_bgList[2] = bg;
			SetSibling();
			transform.localPosition = Vector3.down * MinDistance;
			_currentConstellationId--;
			RefreshConstellationImage();
			return;
		}
		
		
		// 设置透明度
		if (_dialogCamera == null)
		{
			_dialogCamera = DialogManager.GetDialogCamera();
		}

		if (_dialogCamera == null) return;
		
		for (var i = 0; i < _bgList.Count; i++)
		{
			var v = _dialogCamera.WorldToViewportPoint(_bgList[i].transform.position).y;
			// Alpha is 0.6 at the middle of the viewport and 0.2 at its edges. v is not clamped
			// here, unlike in RefreshConstellationImage.
			_bgList[i].DoFade(1f * (0.6f - 0.8f * Mathf.Abs(v - 0.5f)), 0);
		}
	}

	private void SetSibling()
	{
		_bgList[0].transform.SetSiblingIndex(0);
		_bgList[1].transform.SetSiblingIndex(1);
		_bgList[2].transform.SetSiblingIndex(2);
	}

	private void SetConstellationImage(int index, int num)
	{
		var bg = _bgList[index];
		// Ids 1 to 12 map directly and larger ones wrap, so 13 gives 1 and 14 gives 2. Ids below 1
		// hide the layer.
		if (num >= 1 && num <= 12)
		{
			bg.RefreshMap(num);
		}
		else if (num >= 1)
		{
			bg.RefreshMap(num % 13 + num / 13);
		}
		else
		{
			bg.Hide();
		}
	}

	private void RefreshConstellationImage()
	{
		// Layer 0, the lowest sibling, shows the next id and layer 2 shows the previous one.
		SetConstellationImage(0, _currentConstellationId + 1);
		SetConstellationImage(1, _currentConstellationId);
		SetConstellationImage(2, _currentConstellationId - 1);

		// 设置透明度
		if (_dialogCamera == null)
		{
			_dialogCamera = DialogManager.GetDialogCamera();
		}

		if (_dialogCamera == null) return;
		
		for (int i = 0, count = _bgList.Count; i < count; i++)
		{
			var v = _dialogCamera.WorldToViewportPoint(_bgList[i].transform.position).y;
			v = Math.Min(Math.Max(v, 0), 1);
			_bgList[i].DoFade(1f * (0.6f - 0.8f * Mathf.Abs(v - 0.5f)), 0);
		}
	}

	public void SetAlphaWhenStopScroll()
	{
		for (int i = 0, count = _bgList.Count; i < count; i++)
		{
			var bg = _bgList[i];
			bg.DoFade(StopAlpha, 1);
		}
	}
	
	private float interval;

	public void Update()
	{
		// Runs only while _D_Stages is open.
		if (DialogManager.IsDialogShown("_D_Stages") == false) return;
		// 存在点击事件时不更新
		if (Input.GetMouseButton(0) || Input.touchCount > 0)
		{
			// A press over UI restarts the timer, while a press elsewhere neither restarts nor
			// advances it.
			if (EventSystem.current.IsPointerOverGameObject())
			{
				interval = 0;
				return;
			}
		}
		else
		{
			interval += Time.deltaTime;
			// After every 0.25 s without input, all layers fade to StopAlpha if the middle one
			// differs from it by more than 0.02.
			if (interval >= 0.25f)
			{
				interval = 0f;
				if (Math.Abs(_bgList[1].Alpha - StopAlpha) > 0.02f)
				{
					SetAlphaWhenStopScroll();
				}
			}
		}
	}
}
