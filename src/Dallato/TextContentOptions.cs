using System;
using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// The font settings of a text content: the font type, the size the font is drawn at, and an
    /// optional shadow.
    /// </summary>
    [Serializable]
    public class TextContentOptions
    {
        [SerializeField]
        private FontType fontType;

        [SerializeField]
        private int fontSize = 32;

        [SerializeField]
        private bool useShadow;

        [SerializeField]
        private Color shadowColor = Color.black;

        [SerializeField]
        private Vector2 shadowShift = new Vector2(1f, -1f);

        /// <summary>
        /// How many smaller sizes a wrapped text tries when it does not fit.
        /// </summary>
        [SerializeField]
        private int wrapIterations = 4;

        private Font font;
        private FontType fontFoundFor;

        public FontType FontType
        {
            get { return fontType; }
        }

        public Font Font
        {
            get { return font; }
        }

        public int FontSize
        {
            get { return fontSize; }
        }

        /// <summary>
        /// The text mesh character size that makes one line one unit high: a text mesh line is
        /// characterSize * fontSize / 10 units high.
        /// </summary>
        public float CharacterSizeFactor
        {
            get { return 10f / fontSize; }
        }

        public bool UseShadow
        {
            get { return useShadow; }
        }

        public Color ShadowColor
        {
            get { return shadowColor; }
        }

        public Vector2 ShadowShift
        {
            get { return shadowShift; }
        }

        public int WrapIterations
        {
            get { return wrapIterations; }
        }

        /// <summary>
        /// Finds the font of the font type, once for each type; logs the error when there is none.
        /// </summary>
        public void Init(string error)
        {
            if (font != null && fontFoundFor == fontType)
            {
                return;
            }
            font = Resources.Load<Font>("Fonts/" + fontType);
            fontFoundFor = fontType;
            if (font == null)
            {
                Debug.LogError(error);
            }
        }
    }
}
