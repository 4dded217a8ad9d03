/*
 * Renders a widget's text through a Unity TextMesh and keeps it fitted to the widget's area. Each
 * UpdateContent call runs UpdateChanges. It compares text, color, size, alignment, style and font
 * options against cached last_ values and rebuilds only when something differs, the widget
 * changed, or Revalidate was called. A rebuild rewrites color tags, passes the text through
 * modifier components and may apply Persian fixing. The text is then wrapped, shrunk, trimmed to
 * its ending or the widget is resized, all by measuring renderer bounds against the widget's world
 * bounds while ancestor rotations are temporarily zeroed. Materials live in static per-font caches
 * split by mask level and shadow use, so instances sharing a font share a material.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Assets.Code.Utils;
using Dallato.Options;
using UnityEngine;
using UnityEngine.Serialization;

namespace Dallato
{
    /// <summary>
    /// Handles text content
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Text Content")]
    public class TextContent : MaskedContent
    {
        #region Enums

        /// <summary>
        /// Horizontal alignment of text
        /// </summary>
        public enum HorizontalAlign
        {
            Left,
            Center,
            Right
        }
        
        /// <summary>
        /// Vertical alignment of text
        /// </summary>
        public enum VerticalAlign
        {
            Top,
            Center,
            Bottom
        }
        
        /// <summary>
        /// Inside widget area text behavior if it is too long
        /// </summary>
        public enum ScaleMode
        {
            /// <summary>
            /// Text will be scaled on x and y to fit widget area. 
            /// If wordwrap is enabled, will scale by x and y until one of measures fits to widget area.
            /// If word wrap disabled, will scale only by y (as it can't make more lines, only scale)
            /// </summary>
            ScaleContent, 

            /// <summary>
            /// Resizes widget to fit the text
            /// </summary>
            ResizeWidget,
        
            /// <summary>
            /// Doesn't fits text to widget's size at all
            /// </summary>
            None,

            /// <summary>
            /// Drops leading characters until the ending of text fits widget's width
            /// </summary>
            ShowEnding,
        }
        
        /// <summary>
        /// Text style
        /// </summary>
        public enum FontStyle
        {
            Normal, Bold, Italic, BoldAndItalic
        }
        
        #endregion


        #region Fields

        /// <summary>
        /// Raw text for setup
        /// </summary>
        [FormerlySerializedAs("rawText"), TextArea(3, 10)]  
        public string text;
        
        /// <summary>
        /// Text options
        /// </summary>
        [SerializeField]
        private TextContentOptions options;
        
        /// <summary>
        /// Is wordwrap is enabled
        /// </summary>
        [SerializeField]
        private bool isWordWrapEnabled = false;

        /// <summary>
        /// Does content splits long words
        /// </summary>
        [SerializeField]
        private bool splitLongWords;
        
        /// <summary>
        /// Font size of text
        /// </summary>
        [SerializeField]
        private float fontSize;

        /// <summary>
        /// Horizontal aligmnet
        /// </summary>
        [SerializeField]
        private HorizontalAlign hAlign;
        
        /// <summary>
        /// Vertical alignment
        /// </summary>
        [SerializeField]
        private VerticalAlign vAlign;
        
        /// <summary>
        /// Scale mode of text if it's too long
        /// </summary>
        [SerializeField]
        private ScaleMode scaleMode;
        
        /// <summary>
        /// Style of text (normal, bold...)
        /// </summary>
        [SerializeField]
        private FontStyle style;
	    
        /// <summary>
        /// Modifiers list
        /// </summary>
        private TextContentModifier[] _modifiers;
        
        /// <summary>
        /// Snapshots from the previous update; UpdateChanges compares each against its live
        /// counterpart to decide whether the TextMesh must be rebuilt.
        /// </summary>
        private string last_text;
        private bool last_isWordWrapEnabled;
        private float last_fontSize;

        /// <summary>
        /// Holds this content's color multiplied by the widget's derived color as of the last
        /// update, so a change in either one triggers a rebuild.
        /// </summary>
        private Color last_derivedColor;
        private HorizontalAlign last_hAlign;
        private VerticalAlign last_vAlign;
        private ScaleMode last_scaleMode;
        
        /// <summary>
        /// Color with widget color derivation
        /// </summary>
        private Color derivedColor;
        
        //На случай если меняется размер виджета, обновляем текст еще раз:
        //Костыль, но позволяет переносить слова, несмотря на изменение скейла (для этого эффекта LifeCircle например)
        private bool shouldUpdateAfterResize;

        /// <summary>
        /// Change-tracking snapshots for the style and for the font type, font and shadow flag read
        /// from options.
        /// </summary>
        private FontStyle last_style;
        private FontType last_fontType;
        private Font last_Font;
        private bool last_useShadow;
        /// <summary>
        /// Selects the material cache and shader variant: 0 for unmasked, 1 or 2 for the Mask1 and
        /// Mask2 shaders. It is set only by the CurrentShader setter, from the assigned shader's
        /// name.
        /// </summary>
        private int maskLevel;

        /// <summary>
        /// When its source is localization, ProcessText lets PersianHelper detect Persian in the
        /// text; otherwise the option's value alone decides whether Persian fixing is applied.
        /// </summary>
        [SerializeField]
        private BoolOption persianMode = new BoolOption();
        
        /// <summary>
        /// Overrides used in place of fontSize, hAlign and vAlign while Lockit reports a Persian
        /// language; GetValue receives the non-Persian value as its argument.
        /// </summary>
        [Header("Persian")]
        [SerializeField]
        private Dallato.Options.FloatOption persianFontSize = new Dallato.Options.FloatOption();
        [SerializeField]
        private HorizontalAlignOption persianHAlign = new HorizontalAlignOption();
        [SerializeField]
        private VerticalAlignOption persianVAlign = new VerticalAlignOption();

        /// <summary>
        /// Text after tag replacement, modifiers and Persian fixing. Wrapping and ShowEnding
        /// trimming start from it, while textMesh.text may hold a wrapped or trimmed variant.
        /// </summary>
        private string processedText = "";
        /// <summary>
        /// Set by ProcessText. When true, wrapping builds lines by prepending words instead of
        /// appending, and the word enumerator is created with this flag.
        /// </summary>
        private bool isPersian;
        /// <summary>
        /// Lazily built message passed to options.Init; after the first call the same string is
        /// reused.
        /// </summary>
        private string initialError = "";

        /// <summary>
        /// Cached components. The textMesh getter creates the TextMesh on demand.
        /// </summary>
        private TextMesh _textMesh;
        private Renderer _renderer;

        /// <summary>
        /// Массив всех модификаторов для данного контента
        /// </summary>
        private TextContentModifier[] modifiers {
            get {
                if (_modifiers == null)
                {
                    // Fetched once and then cached, so modifier components added after the first
                    // access are not seen.
                    _modifiers = gameObject.GetComponents<TextContentModifier>();
                }
                return _modifiers;
            }
        }
        #endregion

        /// <summary>
        /// Effective font size: the Persian override under a Persian language, else fontSize.
        /// Change detection in UpdateChanges still compares the raw fontSize field.
        /// </summary>
        private float FontSize {
            get { return Lockit.IsPersianLanguage ?
                    persianFontSize.GetValue(fontSize) : fontSize; }
        }

        /// <summary>
        /// Set by Revalidate; UpdateChanges reads it to force a rebuild even when no tracked value
        /// differs.
        /// </summary>
        private bool invalidatedFromOutside = false;
        /// <summary>
        /// Assigning a different string calls Revalidate, which flags the content for a rebuild;
        /// assigning an equal string does nothing.
        /// </summary>
        public virtual string Text {
            get { return text; }
            set {
                if (text != value) {
                    text = value;
                    Revalidate();
                }
            }
        }

        public bool SplitLongWords {
            get { return splitLongWords; }
            set { splitLongWords = value; }
        }

        /// <summary>
        /// The getter returns the Persian override under a Persian language. The setter stores the
        /// new base alignment, hands it to the Persian option's Setup together with the option's
        /// existing source, and revalidates the widget.
        /// </summary>
        public TextContent.HorizontalAlign AlignHorizontal {
            get {
                return Lockit.IsPersianLanguage ?
                    persianHAlign.GetValue(hAlign) : hAlign;
            }
            set {
                hAlign = value;
                persianHAlign.Setup(persianHAlign.Source, hAlign);
                widget.Revalidate();
            }
        }

        /// <summary>
        /// Same behaviour as AlignHorizontal, for the vertical axis.
        /// </summary>
        public TextContent.VerticalAlign AlignVertical {
            get {
                return Lockit.IsPersianLanguage ? 
                    persianVAlign.GetValue(vAlign) : vAlign;
            }
            set {
                vAlign = value;
                persianVAlign.Setup(persianVAlign.Source, value);
                widget.Revalidate();
            }
        }
        
        #region Measured size

        /// <summary>
        /// Measures size of text without scale
        /// </summary>
        [StubEditorProperty(null, true)]
        public Vector2 CurrentSize
        {
            // Each read runs a full MeasureSize, which temporarily swaps the text and ancestor
            // rotations.
            get {
                Vector3 current, target;
                MeasureSize(out current, out target);
                return new Vector2(current.x, current.y);
            }
        }
        
        /// <summary>
        /// Measures target size of text (if it isn't exceed widget size - will be equal to CurrentSize)
        /// </summary>
        [StubEditorProperty(null, true)]
        public Vector2 TargetSize 
        {
            get {
                Vector3 current, target;
                MeasureSize(out current, out target);
                return new Vector2(target.x, target.y);
            }
        }
        
        /// <summary>
        /// Relation of target size to current size (if it needs scaling)
        /// </summary>
        [StubEditorProperty(null, true)]
        public Vector2 TargetSizeToCurrentSize
        {
            // Divides target by current per axis; for example, a 200-wide area and 400-wide text
            // give 0.5 on x. Empty text is measured as "_", so the divisor comes from a visible
            // glyph rather than an empty mesh.
            get {
                Vector3 current, target;
                MeasureSize(out current, out target);
                return new Vector2(target.x / current.x, target.y / current.y);
            }
        }
        #endregion

        /// <summary>
        /// Removes this object's MeshFilter if there is one, and swallows any exception raised
        /// while destroying it.
        /// </summary>
        public void removeMeshFilter()
        {
            MeshFilter filter = this.GetComponent<MeshFilter>();
            if (filter != null)
            {
                try
                {
                    if (Application.isPlaying)
                    {
                        DestroyImmediate(filter);
                        Destroy(filter);
                    }
                    else
                    {
                        DestroyImmediate(filter);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        
        #region Controls getters
        /// <summary>
        /// TextMesh component ptr
        /// </summary>
        public TextMesh textMesh {
            // Returns the cached TextMesh. If none is cached it looks one up on the object, and
            // adds one if that also fails, so the first access may add a component.
            get {
                if (_textMesh == null)
                {
                    _textMesh = gameObject.GetComponent<TextMesh>();
                    if (_textMesh == null)
                    {
                        _textMesh = gameObject.AddComponent<TextMesh>();
                    }
                }
                return _textMesh;
            }
        }

        protected Renderer renderer
        {
            get
            {

                // Cached lazily. Unlike textMesh, no Renderer is added when one is missing.
                if (_renderer == null)
                {
                    _renderer = GetComponent<Renderer>();
                }
                return _renderer;
            }
        }
        
        #endregion

        #region Shaders

        private static Shader _textShader = null;
        /// <summary>
        /// Looked up by name on first use and cached in a static field shared by every instance.
        /// Shader.Find returns null on failure, so a failed lookup is retried on the next access.
        /// </summary>
        private static Shader textShader
        {
            get
            {
                if (_textShader == null)
                {
                    _textShader = Shader.Find("Dallato/TextShader");
                }
                return _textShader;
            }   
        }
        
        private static Shader _textShaderShadow = null;
        /// <summary>
        /// Shadow variant, cached the same way as textShader.
        /// </summary>
        private static Shader textShaderShadow
        {
            get
            {
                if (_textShaderShadow == null)
                {
                    _textShaderShadow = Shader.Find("Dallato/TextShaderShadow");
                }
                return _textShaderShadow;
            }
        }
        
        #endregion

        #region Private fields
        
        /// <summary>
        /// Last temporary rotations of all transforms before measure
        /// </summary>
        private Dictionary<Transform, Quaternion> tmpRotations = new Dictionary<Transform, Quaternion>(); 
        

        /// <summary>
        /// Six static material caches keyed by font, covering three mask levels each with and
        /// without shadow. GetAllMaterials chooses which one an instance uses.
        /// </summary>
        private static Dictionary<Font, Material> fontMaterials = new Dictionary<Font, Material>();
        private static Dictionary<Font, Material> fontMaterialsMask1 = new Dictionary<Font, Material>();
        private static Dictionary<Font, Material> fontMaterialsMask2 = new Dictionary<Font, Material>();
        
        private static Dictionary<Font, Material> fontaMaterialsShadow = new Dictionary<Font, Material>();
        private static Dictionary<Font, Material> fontaMaterialsShadowMask1 = new Dictionary<Font, Material>();
        private static Dictionary<Font, Material> fontaMaterialsShadowMask2 = new Dictionary<Font, Material>();

        /// <summary>
        /// One-entry memo for ProcessToMeasure: the last input and its stripped result, so repeated
        /// measurements of the same string skip the tag scan.
        /// </summary>
        private string recentMeasuredText = "";
        private string recentMeasuredResult = "";


        #endregion

        /// <summary>
        /// Обновляет графический контент, с привзяками к шрифтам и тд
        /// </summary>
        /// <param name="widget">Нужен, чтобы вычесить позицию</param>
        public override void UpdateContent(Widget widget)
        {
            // The base update runs first. Passing false then lets UpdateChanges decide from its
            // snapshots whether a rebuild is needed.
            base.UpdateContent(widget);
            this.UpdateChanges(false);
        }

        public void Convert()
        {
            // Forces a full rebuild regardless of tracked changes.
            this.UpdateChanges(true);
        }

        private string getInitialError()
        {
            if (string.IsNullOrEmpty(initialError))
            {
                // Includes the object's full hierarchy path so the message identifies which object
                // lacks a font.
                initialError = "No font found " + Util.GetFullPath(this.gameObject);
            }
            return initialError;
        }
        /// <summary>
        /// Updates native properties of text with changes checking. 
        /// Called forcently from editor and everyframe from code
        /// </summary>
        protected virtual void UpdateChanges(bool hasChanged)
        {
            // Recomputed on every call so the color comparison below also detects changes in the
            // widget's color.
            derivedColor = color * widget.derivedColor;
            this.options.Init(this.getInitialError());

            #region Info about different properties

            // Once hasChanged is true, each later block runs as well and refreshes its snapshot,
            // so a forced update leaves every last_ value current.
            if (text != last_text)
            {
                hasChanged = true;
                last_text = text;
            }
            
            if (derivedColor != last_derivedColor || hasChanged)
            {
                hasChanged = true;
                last_derivedColor = derivedColor;
            }
            
            if (fontSize != last_fontSize || hasChanged)
            {
                hasChanged = true;
                last_fontSize = fontSize;
            }
            
            // Compares the effective, possibly Persian, alignments, so a language switch that
            // changes alignment is detected here.
            if ((this.AlignHorizontal != last_hAlign || this.AlignVertical != last_vAlign || scaleMode != last_scaleMode) || hasChanged)
            {
                hasChanged = true;
                last_hAlign = this.AlignHorizontal;
                last_vAlign = this.AlignVertical;
                last_scaleMode = scaleMode;
            }

            if (style != last_style || hasChanged)
            {
                hasChanged = true;
                last_style = style;
            }

            if (options.FontType != last_fontType
                || options.Font != last_Font
                || options.UseShadow != last_useShadow
                || hasChanged)
            {
                hasChanged = true;
                last_fontType = options.FontType;
                last_Font = options.Font;
                last_useShadow = options.UseShadow;
            }
            #endregion

            // A rebuild happens if a tracked value changed, the widget changed, an earlier call
            // was deferred, or Revalidate was called.
            bool backup = hasChanged || widget.hasChanged || shouldUpdateAfterResize || invalidatedFromOutside;

            // Near-zero scale or an inactive object defers the work. The snapshots above are
            // already updated, so shouldUpdateAfterResize is what carries the pending change and
            // makes NeedUpdate return true. For example, a lossyScale of (0.00005, 1) gives
            // minScale 0.00005 and defers.
            float minScale = Mathf.Min(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));

            if (minScale < 0.0001f || !gameObject.activeInHierarchy)
            {
                shouldUpdateAfterResize = true;
                return;
            }

            // Set only when the widget is resized below, so the hierarchy is revalidated once at
            // the end.
            bool shouldForceRevalidateHierarchy = false;
            shouldUpdateAfterResize = false;
            if (backup)
            {   
                
                //Process text and set to textMesh
                processedText = ProcessText(text);
                // Text, color, size, style and font are all applied before wrapping or scaling,
                // because those steps measure the rendered bounds.
                this.textMesh.text = processedText;
                
                //Set  all fields to textMesh

                this.textMesh.color = derivedColor;
                // fontSize comes from options, while characterSize comes from the effective
                // FontSize times the options factor, with NaN replaced by 1.
                this.textMesh.fontSize = options.FontSize;
                this.textMesh.characterSize = ProcessCharacterSize(GetBaseCharacterSize());
                this.textMesh.fontStyle = this.GetUnityFontStyle();
                SetupFont(options.Font);
                
                //And set additional
                if (isWordWrapEnabled)
                {

                    //Wordwrap processing, resizing text during the way
                    WrapText();



                    // With wrapping, a smaller size lets more words share a line. The fit is
                    // therefore searched step by step, re-wrapping each time, instead of applying
                    // one scale as in the unwrapped case.
                    if (this.scaleMode == ScaleMode.ScaleContent)
                    {
                        // If text isn't fited for widget, decreasing its size

                        if (!IsFitted())
                        {
                            // The search shrinks in WrapIterations equal steps from full size down
                            // to the fit factor and stops at the first size that fits. For
                            // example, a factor of 0.6 with 4 iterations gives a step of 0.1 and
                            // tries 0.9, 0.8, 0.7 and 0.6 of the base size. With zero iterations
                            // the loop never runs.
                            float baseFactor = GetFitFactor();
                            float step = (1 - baseFactor) / options.WrapIterations;
                            for (int i = 1; i <= options.WrapIterations; i++)
                            {
                                textMesh.characterSize = ProcessCharacterSize(GetBaseCharacterSize() * (1 - i * step));

                                WrapText();

                                if (IsFitted())
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (this.scaleMode == ScaleMode.ResizeWidget)
                    {
                        // With wrapping, only the widget height is scaled, by current over target.
                        // For example, text 30 high in a 60-high area gives 0.5 and halves the
                        // height.
                        Vector3 currentSize, targetSize;
                        MeasureSize(out currentSize, out targetSize);
                        
                        float relV = currentSize.y / targetSize.y;
                        widget.Height *= relV;
                        
                        shouldForceRevalidateHierarchy = true;
                    } 
                }
                else if (this.scaleMode == ScaleMode.ScaleContent)
                {
                    // Without wrapping, a fit factor below 1 means some axis overflows, and a
                    // single uniform multiply shrinks the text.
                    if (GetFitFactor() < 1)
                    {
                        ScaleContent();
                    }
                }
                else if (this.scaleMode == ScaleMode.ResizeWidget)
                {
                    // Both axes are scaled by current over target. For example, text 300x40 in a
                    // 200x50 area multiplies the width by 1.5 and the height by 0.8.
                    Vector3 currentSize, targetSize;
                    MeasureSize(out currentSize, out targetSize);

                    float relX = currentSize.x / targetSize.x;
                    widget.Width *= relX;

                    float relV = currentSize.y / targetSize.y;
                    widget.Height *= relV;
                    
                    shouldForceRevalidateHierarchy = true;
                }


                /////Process droping last char
                if (this.scaleMode == ScaleMode.ShowEnding)
                {
                    // Starts from processedText, so any wrapping done above is replaced. Suffixes
                    // are tried from the whole text down, one character shorter each time, and the
                    // first one whose width fits is kept. If none fits, the final character alone
                    // remains; an empty text leaves textMesh unchanged.
                    for (int i = processedText.Length; i >= 1; i--)
                    {
                        textMesh.text = processedText.Substring(processedText.Length - i, i);

                        if (IsWidthFitted())
                        {
                            break;
                        }
                    }
                }
                
                //И только здесь мы хватаемся за ее выравнивание
                UpdateEmplace();
                
                //Если изменился размер контентной части (потому что нас это устраивает),
                //повторям пересчет для всех его родителей, не принуждая нетронутых детей к перемалыванию
                if (shouldForceRevalidateHierarchy)
                {
                    widget.ForceRevalidateHierarchy();
                }
            }
        }

        /// <summary>
        /// Replaces a NaN character size with 1 so the TextMesh never receives NaN.
        /// </summary>
        private float ProcessCharacterSize(float v)
        {
            return float.IsNaN(v) ? 1f : v;
        }

        /// <summary>
        /// A font's material is created once per cache. It copies the font's own material, takes
        /// the shader for this mask level and shadow setting, and with shadow also gets the shadow
        /// color and shift. Later instances reuse that material, so shadow settings changed after
        /// creation do not reach it.
        /// </summary>
        private void SetupFont(Font font)
        {
            this._textMesh.font = this.options.Font;
            var fonts = GetAllMaterials();
            Material material;
            if (!fonts.TryGetValue(font, out material))
            {
                material = new Material(font.material);
                fonts.Add(font, material);
                
                material.shader = GetShader();
                
                
                //Setting up shadow things
                if (options.UseShadow)
                {
                    material.SetColor("_ShadowColor", options.ShadowColor);
                    material.SetVector("_Shift", new Vector4(options.ShadowShift.x, options.ShadowShift.y));
                }
            }
            renderer.material = material;
        }

        /// <summary>
        /// Marks the content so the next UpdateChanges rebuilds it even if no tracked value
        /// changed.
        /// </summary>
        public override void Revalidate()
        {
            invalidatedFromOutside = true;
            base.Revalidate();
        }

        /// <summary>
        /// Maps maskLevel and the shadow flag to one of the six static caches; any level outside 0
        /// to 2 yields null.
        /// </summary>
        private Dictionary<Font, Material> GetAllMaterials()
        {
            switch (this.maskLevel)
            {
                case 0:
                    if(!options.UseShadow)
                        return fontaMaterialsShadow;
                    else
                        return fontMaterials;
                case 1:
                    if (!options.UseShadow)
                        return fontaMaterialsShadowMask1;
                    else
                        return fontMaterialsMask1;
                case 2:
                    if (!options.UseShadow)
                        return fontaMaterialsShadowMask2;
                    else
                        return fontMaterialsMask2;
            }
            return null;
        }

        /// <summary>
        /// Level 0 uses the cached shader properties, while levels 1 and 2 look their shader up by
        /// name on every call.
        /// </summary>
        private Shader GetShader()
        {
            switch (this.maskLevel)
            {
                case 0:
                    if(!options.UseShadow)
                        return textShader;
                    else
                        return textShaderShadow;
                case 1:
                    return Shader.Find(!options.UseShadow ? "Dallato/TextShaderMask1" : "Dallato/TextShaderShadowMask1");
                case 2:
                    return Shader.Find(!options.UseShadow ? "Dallato/TextShaderMask2" : "Dallato/TextShaderShadowMask2");
            }
            return null;
        }

        /// <summary>
        /// Writes the alignment to both the widget pivot, in normalized 0 to 1 coordinates, and the
        /// TextMesh anchor and line alignment, so the text and the widget are pinned at the same
        /// point.
        /// </summary>
        private void UpdateEmplace()
        {
            Vector3 pivot;
            TextAnchor anchor;
            TextAlignment aligment;
            
            GetEmplaceParameters(out pivot, out anchor, out aligment);

            widget.Pivot = pivot;

            textMesh.anchor = anchor;
            textMesh.alignment = aligment;
        }

        /// <summary>
        /// For example, Right with Top gives anchor UpperRight, alignment Right and pivot (1, 1).
        /// The defaults are MiddleCenter, Center and a zero pivot.
        /// </summary>
        private void GetEmplaceParameters(out Vector3 pivot, out TextAnchor anchor, out TextAlignment aligment)
        {
            pivot = new Vector3();
            anchor = TextAnchor.MiddleCenter;
            aligment = TextAlignment.Center;
            
            var ha = AlignHorizontal;
            switch (ha)
            {
                    case HorizontalAlign.Left:
                        aligment = TextAlignment.Left;
                        switch (AlignVertical)
                        {
                            case VerticalAlign.Bottom:
                                anchor = TextAnchor.LowerLeft;
                                pivot = new Vector3(0, 0);
                                    break;
                            case VerticalAlign.Center:
                                anchor = TextAnchor.MiddleLeft;
                                pivot = new Vector3(0, 0.5f);
                                break;
                            case VerticalAlign.Top:
                                anchor = TextAnchor.UpperLeft;
                                pivot = new Vector3(0, 1);
                                break;
                        }
                        break;
                    
                    case HorizontalAlign.Center:
                        aligment = TextAlignment.Center;
                        switch (AlignVertical)
                        {
                            case VerticalAlign.Bottom:
                                anchor = TextAnchor.LowerCenter;
                                pivot = new Vector3(0.5f, 0);
                                break;
                            case VerticalAlign.Center:
                                anchor = TextAnchor.MiddleCenter;
                                pivot = new Vector3(0.5f, 0.5f);
                                break;
                            case VerticalAlign.Top:
                                anchor = TextAnchor.UpperCenter;
                                pivot = new Vector3(0.5f, 1);
                                break;
                        }
                        break;
                    

                    case HorizontalAlign.Right:
                        aligment = TextAlignment.Right;
                        switch (AlignVertical)
                        {
                            case VerticalAlign.Bottom:
                                anchor = TextAnchor.LowerRight;
                                pivot = new Vector3(1, 0);
                                break;
                            case VerticalAlign.Center:
                                anchor = TextAnchor.MiddleRight;
                                pivot = new Vector3(1, 0.5f);
                                break;
                            case VerticalAlign.Top:
                                anchor = TextAnchor.UpperRight;
                                pivot = new Vector3(1, 1);
                                break;
                        }
                        break;
            }
        }

        /// <summary>
        /// Maps this component's style enum onto Unity's; an undefined numeric value throws
        /// ArgumentException.
        /// </summary>
        private UnityEngine.FontStyle GetUnityFontStyle()
        {
            switch (this.style)
            {
                case FontStyle.Normal:
                    return UnityEngine.FontStyle.Normal;
                case FontStyle.Bold:
                    return UnityEngine.FontStyle.Bold;
                case FontStyle.Italic:
                    return UnityEngine.FontStyle.Italic;
                case FontStyle.BoldAndItalic:
                    return UnityEngine.FontStyle.BoldAndItalic;
                default:
                    throw new ArgumentException("Wrong style " + style);
            }
        }
        
        /// <summary>
        /// Full-size character size that the wrapping shrink loop scales down from.
        /// </summary>
        private float GetBaseCharacterSize()
        {

            //In pixel: textMesh.characterSize 

            //  TextMesh's characterSize property will be corrected for the
            //  font's size, so if for example you want it to be 0.3 units for
            //  a 128 point font, you need to set it to 2.6f
            return FontSize * options.CharacterSizeFactor;
        }

        /// <summary>
        /// Color tags are rewritten first, then each modifier runs in component order, then Persian
        /// handling. As a side effect it sets isPersian, which later steers wrapping.
        /// </summary>
        private string ProcessText(string text)
        {
            //Checking is text contains escaped colors and replacing
            text = ReplaceColorTags(text);

            //Processing modifiers list
            text = ProcessTextWithModifiers(text);
 
            // With localization as the source, PersianHelper both fixes the text and reports
            // whether it is Persian; otherwise the option's value, with false as its argument,
            // decides.
            if (persianMode.Source == BoolOption.DataSource.Localization)
            {
                PersianHelper.FixTextAndRecognisePersian(text, Lockit.IsPersianLanguage, out text, out isPersian);
            }
            else
            {
                isPersian = persianMode.GetValue(false);
                if (isPersian)
                    text = PersianHelper.FixText(text, true);
            }
            return text;
        }

        /// <summary>
        /// If color replacing with escapes for native color managing 
        /// (like [color:FF0000]text[/color] -> <color=#FF0000>text</color>) 
        /// </summary>
        private string ReplaceColorTags(string text)
        {
            // Both calls search case-insensitively. Closing tags are replaced only in the two
            // exact spellings below.
            text = ReplaceStartingColorTags(text, true);
            text = ReplaceStartingColorTags(text, false);
            
            text = text.Replace("[/color]", "</color>");
            text = text.Replace("[/COLOR]", "</color>");
            return text;
        }

        /// <summary>
        /// Расслылывает изначальный текст по цепочке модификаторов
        /// </summary>
        private string ProcessTextWithModifiers(string text)
        {
            // Each modifier receives the previous modifier's output.
            for (int i = 0; i < modifiers.Length; i++)
            {
                text = modifiers[i].ModifyText(text);
            }
            return text;
        }
        
        /// <summary>
        /// Replaces starting tags with unity-readable with ignoring case
        /// </summary>
        /// <param name="text">Text content</param>
        /// <param name="capital">Search with all cap color tags</param>
        /// <returns>Text with replaced start tags</returns>
        private string ReplaceStartingColorTags(string text, bool capital)
        {
            // Expects exactly six hex digits followed by one closing bracket: the 7-character tag
            // is followed by the color at offset 7, and the text resumes at offset 14. For
            // example, "[color:FF0000]hi" becomes "<color=#FF0000>hi". A tag whose remainder is
            // shorter makes Substring throw ArgumentOutOfRangeException.
            var colorTag = capital ? "[COLOR:" : "[color:";
            while (true)
            {
                // Each pass replaces the first remaining match, so the loop ends once no tag is
                // left.
                var index = text.IndexOf(colorTag, StringComparison.CurrentCultureIgnoreCase);
                if (index == -1) break;
                text = text.Substring(0, index) + "<color=#" + text.Substring(index + 7, 6) + ">" + text.Substring(index + 14);
            }
            return text;
        }
        
        /// <summary>
        /// Wraps words if they don't match widget's width
        /// </summary>
        private void WrapText()
        {
            // Nothing is wrapped when the whole text already fits. Otherwise each
            // newline-separated line of processedText is wrapped on its own into the builder, and
            // the last character the builder appended is then removed.
            if (IsFitted()) return;

            StringBuilder builder = new StringBuilder();
            
            var lines = processedText.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                SplitLineIntoBuilder(lines[i], builder);
            }

            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1); //Remove last \n
            }
            
            textMesh.text = builder.ToString();
        }

        /// <summary>
        /// Greedy wrap: words are added to currentLine while the measured width fits; on overflow
        /// currentLine is emitted and the word starts a new line. For Persian text each word is
        /// prepended, so the line builds right to left.
        /// </summary>
        private void SplitLineIntoBuilder(string line, StringBuilder builder)
        {
            textMesh.text = line;

            if (IsWidthFitted())
            {
                builder.AppendLine(line);
                return;
            }
            else
            {
                bool isLastElement = false;
                string currentLine = "";

                // Splitting on single spaces means consecutive spaces produce empty words.
                var enumerator = new ArrayEnumerator<String>(line.Split(' '), isPersian);
                if (!enumerator.MoveNext())
                {
                    return;
                }

                currentLine = enumerator.Current;
                // lastFitted stays false while currentLine is still one word. An overflow in that
                // state is when splitLongWords breaks the word into character slices.
                bool lastFitted = false;
                
                //Moving to first word. If line's length is '1' - exit
                if(!enumerator.MoveNext())
                    isLastElement = true;

                while (!isLastElement)
                {
                    textMesh.text = isPersian ? enumerator.Current + " " + currentLine : currentLine + " " + enumerator.Current;
                    if (!IsWidthFitted())
                    {
                        if (!lastFitted && splitLongWords)
                        {
                            SplitWordIntoLines(currentLine, builder);
                        }
                        else
                        {
                            builder.AppendLine(currentLine);
                        }

                        currentLine = enumerator.Current;
                        lastFitted = false;
                    }
                    else
                    {
                        currentLine = isPersian ? enumerator.Current + " " + currentLine : currentLine + " " + enumerator.Current;
                        lastFitted = true;
                    }
                    
                    if (!enumerator.MoveNext()) isLastElement = true;
                }

                // The width check here measures whatever textMesh last held: the final combined
                // candidate from the loop, or the whole line if it had one word.
                if (!lastFitted && splitLongWords && !IsWidthFitted())
                {
                    SplitWordIntoLines(currentLine, builder);
                }
                else
                {
                    builder.AppendLine(currentLine);
                }
            }
        }

        /// <summary>
        /// For example, "abcdef" with room for three characters: "a", "ab" and "abc" fit but "abcd"
        /// does not, so "abc" is emitted and scanning restarts at "d"; then "def" fits at the word
        /// end and is emitted. If a single character overflows, the rest of the word goes on one
        /// line. An empty word emits nothing.
        /// </summary>
        private void SplitWordIntoLines(string word, StringBuilder builder)
        {
            int scanBeginning = 0;
            
            int scanLength = 1;
            while (scanBeginning + scanLength <= word.Length)
            {
                // Grows the slice one character at a time. When it overflows, the slice minus its
                // last character is emitted and scanning restarts there. At the end of the word
                // a slice that fits is emitted whole.
                bool isLastScanStep = scanBeginning + scanLength == word.Length;
                textMesh.text = word.Substring(scanBeginning, scanLength);
                bool isSliceFitted = IsWidthFitted();
                if (isSliceFitted && isLastScanStep)
                {
                    builder.AppendLine(word.Substring(scanBeginning, scanLength));
                    break;
                }
                if (!isSliceFitted)
                {
                    if (scanLength < 2)
                    {   
                        builder.AppendLine(word.Substring(scanBeginning)); //Nevermind (
                        break;
                    }
                    else
                    {
                        builder.AppendLine(word.Substring(scanBeginning, scanLength - 1));
                        scanBeginning += scanLength - 1;
                        scanLength = 1;
                    }
                }
                else
                {
                    scanLength++;
                }
            }
        }

        /// <summary>
        /// Decreasing size of text to satisfy widget area
        /// </summary>
        private void ScaleContent()
        {
            // Multiplies the current character size, so repeated calls compound the shrink.
            textMesh.characterSize *= GetFitFactor();
        }

        /// <summary>
        /// Calculates x and y scale factor to fit widget area
        /// </summary>
        private float GetFitFactor()
        {
            // Smallest target-to-current ratio over x and y, capped at 1. For example, text 400x50
            // in a 200x100 area gives min(0.5, 2, 1) = 0.5.
            Vector3 current, target;
            MeasureSize(out current, out target);
            var f = Mathf.Min(target.x / current.x, target.y / current.y, 1);
            return Mathf.Min(1, f);
        }

        /// <summary>
        /// Check if current text size fits target widget size
        /// </summary>
        private bool IsFitted()
        {
            Vector3 current, target;
            MeasureSize(out current, out target);
            // Counts as fitted when both ratios are at least 0.999, which allows a 0.1% overflow.
            return Mathf.Min(target.x / current.x, target.y / current.y, 1) >= 0.999f;
        }

        /// <summary>
        /// Check if text's current width fits width of widget's area
        /// </summary>
        private bool IsWidthFitted()
        {
            Vector3 current, target;
            MeasureSize(out current, out target);
            // Checks width only and ignores height, which is what lets wrapping add lines.
            return current.x <= target.x;
        }

        /// <summary>
        /// Measures current and target size of text (before scaling)
        /// </summary>
        private void MeasureSize(out Vector3 currentSize, out Vector3 targetSize)
        {
            // Renderer bounds are axis-aligned in world space, so ancestors are unrotated during
            // the measurement and restored afterwards. The text is also swapped for a tag-free
            // copy and then put back, leaving the visible state as it was.
            GetAndZeroAncestorsRotations();

            var backText = textMesh.text;
            textMesh.text = ProcessToMeasure(backText);

            currentSize = renderer.bounds.size;
            currentSize = new Vector3(Mathf.Abs(currentSize.x), Mathf.Abs(currentSize.y), Mathf.Abs(currentSize.z));

            // Target is the widget volume's world bounds for this transform; absolute values cover
            // negative scales.
            targetSize = widget.volume.GetWorldBounds(transform).size;
            targetSize = new Vector3(Mathf.Abs(targetSize.x), Mathf.Abs(targetSize.y), Mathf.Abs(targetSize.z));

            textMesh.text = backText;

            ResetAncesorRotations();
        }

        /// <summary>
        /// Remove color tags cause they doesn't work with measure fitting
        /// </summary>
        private string ProcessToMeasure(string text)
        {
            if (text == "") text = "_"; //To avoid NaNs with empty string

            // The memo compares the input after the empty-to-"_" substitution.
            if (recentMeasuredText == text) return recentMeasuredResult;
            recentMeasuredText = text;

            while (true)
            {
                // Strips each "<color=#" opening tag up to its next '>' and then every closing
                // tag, so only visible characters are measured. An opening tag with no '>' stops
                // the scan and stays in the text.
                var start = text.IndexOf("<color=#", StringComparison.CurrentCultureIgnoreCase);
                if (start == -1) break;
                var end = text.IndexOf(">", start, StringComparison.CurrentCultureIgnoreCase);
                if (end != -1) text = text.Substring(0, start) + text.Substring(end + 1);
                else break;
            }

            recentMeasuredResult = text.Replace("</color>", "");
            return recentMeasuredResult;
        }

        /// <summary>
        /// For correct measure size, rotations of all widgets in hierarchy should be zero
        /// </summary>
        private void GetAndZeroAncestorsRotations()
        {
            // Walks from this object up to the root. tmpRotations must be empty on entry, because
            // Dictionary.Add throws on a duplicate key; ResetAncesorRotations clears it.
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                tmpRotations.Add(t, t.localRotation);
                t.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// Reset values of rotations
        /// </summary>
        private void ResetAncesorRotations()
        {
            // Restores every saved rotation, then empties the dictionary for the next measurement.
            foreach (KeyValuePair<Transform, Quaternion> pair in tmpRotations)
            {
                pair.Key.localRotation = pair.Value;
            }
            tmpRotations.Clear();
        }

        public override void ReloadContent()
        {
        }
        /// <summary>
        /// The getter returns only the unmasked shader for the current shadow setting. The setter
        /// reads mask level 1 or 2 from the assigned shader's name, otherwise 0, and forces a
        /// rebuild so the matching material is applied.
        /// </summary>
        public override Shader CurrentShader {
            get
            {
                if (options.UseShadow)
                {
                    return textShaderShadow;
                }
                else
                {
                    return textShader;
                }
            }
            set
            {
                maskLevel = value.name.Contains("Mask1") ? 1 : (value.name.Contains("Mask2") ? 2 : 0);
                UpdateChanges(true);
            }
        }

        /// <summary>
        /// True while an update is deferred because of near-zero scale or an inactive object.
        /// </summary>
        public override bool NeedUpdate()
        {
            return shouldUpdateAfterResize;
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// GetComponent returns null when the object has no Widget, so this requires one on the
        /// same object.
        /// </summary>
        protected virtual void Awake()
        {
            GetComponent<Widget>().enabled = true;
        }
        
        /// <summary>
        /// Goes through the Text property, so an unchanged string causes no revalidation.
        /// </summary>
        public void Setup(string text)
        {
            this.Text = text;
        }
    }
}
