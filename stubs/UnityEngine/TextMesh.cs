// Stand-in for the Unity engine (TextMesh, Font, FontStyle, TextAnchor, TextAlignment): not the engine itself, only
// what the project calls. No glyphs are drawn; the text's box is measured with plain metrics: a line is
// characterSize * fontSize / 10 units high and every character is half as wide as a line is high. Color tags (rich
// text) are not drawn, so they take no room.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TextAlignment { Left, Center, Right }

    public class Font : Object
    {
        public Material material { get; } = new Material(Shader.Find("GUI/Text Shader"));
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        /// <summary>The size a font is drawn at when fontSize is 0.</summary>
        private const int FontOwnSize = 16;

        public string text { get; set; } = "";

        public Font font { get; set; }

        public int fontSize { get; set; }

        public float characterSize { get; set; } = 1f;

        public FontStyle fontStyle { get; set; }

        public TextAnchor anchor { get; set; }

        public TextAlignment alignment { get; set; }

        public Color color { get; set; } = Color.white;

        /// <summary>The text's box in the object's space, placed at the origin by the anchor.</summary>
        internal Bounds LocalBounds
        {
            get
            {
                if (string.IsNullOrEmpty(text)) return new Bounds(Vector3.zero, Vector3.zero);
                var lines = Regex.Replace(text, "</?color(=[^>]*)?>", "").Split('\n');
                int longest = 0;
                foreach (var line in lines) longest = Math.Max(longest, line.Length);
                float lineHeight = characterSize * (fontSize > 0 ? fontSize : FontOwnSize) / 10f;
                var size = new Vector3(longest * lineHeight * 0.5f, lines.Length * lineHeight, 0f);
                int column = (int)anchor % 3, row = (int)anchor / 3;
                var center = new Vector3(size.x * (0.5f - column * 0.5f), size.y * (row * 0.5f - 0.5f), 0f);
                return new Bounds(center, size);
            }
        }
    }
}
