// Stand-in for uGUI graphics (Graphic, Text, Image, RawImage, masks, mesh effects): values are kept, nothing is drawn.
using System;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ICanvasElement { }
    public interface IClippable { }
    public interface IClipper { }
    public interface IMaskable { }
    public interface IMaterialModifier { }
    public interface IMeshModifier { }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        protected Color m_Color = Color.white;
        bool m_RaycastTarget = true;

        /// <summary>
        /// The value is only stored, while in Unity setting color also marks the graphic's vertices
        /// for a redraw.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform ?? GetComponent<RectTransform>(); } }
        // Fades are applied at once (there is no renderer to animate).
    }

    public abstract class MaskableGraphic : Graphic, IClippable, IMaskable, IMaterialModifier { }

    public class Text : MaskableGraphic, ILayoutElement
    {
        protected string m_Text = String.Empty;
        static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? String.Empty; }
        }
        public int fontSize { get; set; } = 14;
        public float lineSpacing { get; set; } = 1f;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool supportRichText { get; set; } = true;

        // Estimated metrics: a CJK/full-width character is fontSize wide, any other half of it;
        // a line is 1.15 x fontSize x lineSpacing high; text wraps at the rect width when there is one.
        float CharWidth(char c) { return (c >= 0x2E80 ? 1f : 0.5f) * fontSize; }
        string Plain() { return supportRichText ? s_Tags.Replace(m_Text, "") : m_Text; }
        float LineHeight() { return fontSize * 1.15f * lineSpacing; }

        public virtual float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (var line in Plain().Split('\n'))
                {
                    float w = 0;
                    foreach (var c in line) w += CharWidth(c);
                    max = Mathf.Max(max, w);
                }
                return max;
            }
        }

        public virtual float preferredHeight
        {
            get
            {
                var rt = rectTransform;
                float width = rt != null ? rt.rect.width : 0f;
                int lines = 0;
                foreach (var line in Plain().Split('\n'))
                {
                    int n = 1;
                    if (width > 0)
                    {
                        float w = 0;
                        foreach (var c in line)
                        {
                            float cw = CharWidth(c);
                            if (w + cw > width && w > 0) { n++; w = 0; }
                            w += cw;
                        }
                    }
                    lines += n;
                }
                return lines * LineHeight();
            }
        }

        public override string ToString() { return name + " (Text: " + m_Text + ")"; }
    }

    public class Image : MaskableGraphic, ILayoutElement
    {

        Sprite m_Sprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    /// <summary>
    /// Clips nothing, while Unity's Mask and RectMask2D hide children outside their area; since
    /// nothing is drawn here, this has no effect.
    /// </summary>
    public class Mask : UIBehaviour, IMaterialModifier { }

    public class RectMask2D : UIBehaviour, IClipper { }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier { }

    public class Shadow : BaseMeshEffect { }

    public class Outline : Shadow { }
    public class PositionAsUV1 : BaseMeshEffect { }
}
