/*
 * Draws a constellation from star and line images under the Star and Line children, and reuses
 * pooled images instead of destroying them. RefreshMap hides every pooled image, then walks each
 * point list from the stage data. It places a star at every point and a line between consecutive
 * points of the same list. AddStar and AddLine reactivate the first inactive pooled image and
 * create a prefab only when none is free. DoFade sets the alpha of the visible images, either at
 * once or through stored tweens that StopFade can finish.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

#pragma warning disable 0649
public class _ConstellationMap : JDBehaviour
{
    public float Alpha { get; private set; }

    /// <summary>
    /// Positions already given a star during the current RefreshMap, so a point shared by several
    /// lists gets only one star.
    /// </summary>
    private readonly List<Vector2> _stars = new List<Vector2>();
    private readonly List<Image> _poolStars = new List<Image>();
    private readonly List<Image> _poolLines = new List<Image>();
    private List<List<Vector2>> _listStarMap;
    private Transform _starRoot;
    private Transform _lineRoot;
    private List<Tween> _tweens = new List<Tween>();


    public override void Awake()
    {
        _starRoot = transform.Find("Star");
        _lineRoot = transform.Find("Line");
    }

    /// <summary>
    /// A cid of 0 leaves the map empty after hiding it.
    /// </summary>
    public void RefreshMap(int cid = 0)
    {
        Hide();
        _stars.Clear();
        if (cid == 0)
        {
            return;
        }
        _listStarMap = Uinfo.Instance.Stage.GetConstellationStarPos(cid);
        var last = Vector2.zero;

        foreach (var lineList in _listStarMap)
        {
            bool isFrist = true;
            foreach (var point in lineList)
            {
                // The first point of each list starts a new chain and draws no line, so separate
                // lists are not joined.
                if (isFrist)
                {
                    isFrist = false;
                    AddStar(point);
                    last = point;
                }
                else
                {
                    AddStar(point);
                    AddLine(last, point);
                    last = point;
                }
            }
        }
    }

    public void Hide()
    {
        foreach (var star in _poolStars)
        {
            star.gameObject.gameObject.SetActive(false);
        }
        foreach (var line in _poolLines)
        {
            line.gameObject.gameObject.SetActive(false);
        }
    }

    private void AddStar(Vector2 pos)
    {
        if (_stars.Contains(pos))
        {
            return;
        }
        foreach (var star in _poolStars)
        {
            if (!star.gameObject.activeSelf)
            {
                star.gameObject.SetActive(true);
                star.transform.localPosition = pos;
                _stars.Add(pos);
                return;
            }
        }
        {
            // Reached only when no inactive pooled star exists; the new star joins the pool for
            // later reuse.
            var obj = Object.Instantiate(AssetBundleLoader.Load<GameObject>("Constellation_star"), _starRoot);
            _poolStars.Add(obj.GetComponent<Image>());
            obj.transform.localPosition = pos;
            _stars.Add(pos);
        }
    }

    private void AddLine(Vector2 start, Vector2 end)
    {
        // The line sits at the midpoint, rotated to the segment angle in degrees. Its x scale
        // comes from the length: a 67-unit segment gives (67 - 19) / 24 = 2.
        var pos = (start + end) / 2;
        var width = ((end - start).magnitude - 19) / 24;
        var rotation = Mathf.Atan2(end.y - start.y, end.x - start.x) / Mathf.PI * 180;

        foreach (var line in _poolLines)
        {
            if (!line.gameObject.activeSelf)
            {
                line.gameObject.SetActive(true);
                line.transform.localPosition = pos;
                line.transform.localEulerAngles = new Vector3(0, 0, rotation);
                line.transform.localScale = new Vector3(width, 1, 1);
                return;
            }
        }
        {
            var obj = Object.Instantiate(AssetBundleLoader.Load<GameObject>("Constellation_line"), _lineRoot);
            _poolLines.Add(obj.GetComponent<Image>());
            obj.transform.localPosition = pos;
            obj.transform.localEulerAngles = new Vector3(0, 0, rotation);
            obj.transform.localScale = new Vector3(width, 1, 1);
        }
    }

    /// <summary>
    /// A nonzero delayTime becomes the DOTween fade duration in seconds, while 0 applies the alpha
    /// at once. Only active images change, and Alpha holds the target even while a tween runs.
    /// </summary>
    public void DoFade(float value, int delayTime = 0)
    {
        if (delayTime != 0)
        {
            DOfade(value, delayTime);
            return;
        }

        Alpha = value;
        Color color = new Color(1, 1, 1, Alpha);

        foreach (var star in _poolStars)
        {
            if (star.gameObject.activeSelf)
            {
                star.color = color;
            }
        }
        foreach (var line in _poolLines)
        {
            if (line.gameObject.activeSelf)
            {
                line.color = color;
            }
        }
    }

    public void StopFade()
    {
        if (_tweens.Count != 0)
        {
            foreach (var tween in _tweens)
            {
                // Kill(true) completes each running tween first, so its image ends at the target
                // alpha before the list is cleared.
                if (tween.IsPlaying())
                {
                    tween.Kill(true);
                }
            }
            _tweens.Clear();
        }
    }

    private void DOfade(float value, int delayTime)
    {
        Alpha = value;
        Color color = new Color(1, 1, 1, Alpha);

        // Running tweens are finished before new ones start, so an earlier fade does not keep
        // running beside the new one.
        StopFade();

        Tweener self;
        foreach (var star in _poolStars)
        {
            if (star.gameObject.activeSelf)
            {
                var star1 = star;
                var color1 = color;
                // On completion, the callback sets the whole color (white with the target alpha),
                // not only the alpha that the tween changed.
                self = star.DOFade(value, delayTime).OnComplete(() => { star1.color = color1; });
                _tweens.Add(self);
            }
        }
        Tweener self1;
        foreach (var line in _poolLines)
        {
            if (line.gameObject.activeSelf)
            {
                var line1 = line;
                var color1 = color;
                self1 = line.DOFade(value, delayTime).OnComplete(() => { line1.color = color1; });
                _tweens.Add(self1);
            }
        }
    }
}
