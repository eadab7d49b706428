/*
 * Sets its RectTransform height between m_MinHeight and m_MaxHeight using a factor worked out once
 * from ScreenAdapt, keeping the width. It reapplies on enable and on parent changes, in edit mode
 * too.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 垂直适配组件 用于背景需要垂直自适应
/// </summary>
[RequireComponent(typeof(RectTransform))]
[ExecuteInEditMode]
public class VerticalAdaptElement : MonoBehaviour {
	[SerializeField]
	float m_MinHeight;
	[SerializeField]
	float m_MaxHeight;

	/// <summary>
	/// Cached on first read and shared by every instance, with -1 meaning not yet computed. Width
	/// resolution fixes it at 0, which gives the minimum height.
	/// </summary>
	static float _ratio = -1;

	RectTransform m_Rect;

	float ratio {
		get
		{
			if(_ratio < 0)
			{
				if (ScreenAdapt.Resolution == ScreenAdapt.ResolutionOptions.Width) {
					_ratio = 0;
				} else {
					_ratio = (1f / ScreenAdapt.DesignAspect - 1.7786666f) / 0.22400007f;
				}
			}
			return _ratio;
		}
	}


	protected RectTransform rectTransform
	{
		get
		{
			if(m_Rect == null)
				m_Rect = GetComponent<RectTransform>();
			return m_Rect;
		}
	}
	
	protected void OnEnable()
	{
		SetDirty();
	}

	protected void OnTransformParentChanged()
	{
		SetDirty();
	}

	protected void OnBeforeTransformParentChanged()
	{
		SetDirty();
	}
	
	protected void SetDirty()
	{
		if (!isActiveAndEnabled)
			return;

		var width = rectTransform.sizeDelta.x;
		// Interpolates and truncates to int: min 100, max 200 and ratio 0.5 give 150.
		rectTransform.sizeDelta = new Vector2 (width, (int)(ratio * (m_MaxHeight - m_MinHeight) + m_MinHeight));
		LayoutRebuilder.MarkLayoutForRebuild (transform as RectTransform);
	}
}
