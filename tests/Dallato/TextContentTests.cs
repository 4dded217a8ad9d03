using System.Collections.Generic;
using System.Globalization;
using Assets.Code.Utils;
using Dallato;
using Dallato.Options;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    /// <summary>
    /// The text mesh stand-in measures a line as high as the content's font size and each
    /// character half as wide.
    /// </summary>
    public class TextContentTests
    {
        /// <summary>
        /// Builds a text under root with a widget of the given size; the settings go through
        /// Inspector before any text is assigned.
        /// </summary>
        private static T Text<T>(GameObject root, float width, float height, float fontSize, bool wordWrap, TextContent.ScaleMode scaleMode) where T : TextContent
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent(root.transform, false);
            var widget = go.AddComponent<Widget>();
            widget.volume.Width = width;
            widget.volume.Height = height;
            var text = go.AddComponent<T>();
            Inspector.Set(text, "fontSize", fontSize);
            Inspector.Set(text, "isWordWrapEnabled", wordWrap);
            Inspector.Set(text, "scaleMode", scaleMode);
            return text;
        }

        [Fact]
        public void TextGetsItsColourTagsWrapsAtWordsAndIsPlacedByItsAlignment()
        {
            var root = new GameObject("root");
            try
            {
                var text = Text<TextContent>(root, 100, 40, 20, true, TextContent.ScaleMode.None);
                // The shown colour takes the widget's alpha: (0, 1, 0, 1) with alpha 0.5 gives (0,
                // 1, 0, 0.5).
                text.widget.Color = new Color(1, 1, 1, 0.5f);
                text.color = new Color(0, 1, 0, 1);
                text.AlignHorizontal = TextContent.HorizontalAlign.Right;
                text.AlignVertical = TextContent.VerticalAlign.Top;

                // Colour tags are matched in any case and become rich-text tags; at 10 per
                // character "hello world" needs 110 of the 100, so it wraps after hello.
                text.Text = "[color:FF0000]hello[/COLOR] world foo";

                Assert.Equal("<color=#FF0000>hello</color>\nworld foo", text.textMesh.text);
                Assert.Equal(new Color(0, 1, 0, 0.5f), text.textMesh.color);
                // Right and top alignment move the pivot to (1, 1).
                Assert.Equal(new Vector3(1, 1, 0), text.widget.Pivot);
                Assert.Equal(TextAnchor.UpperRight, text.textMesh.anchor);
                Assert.Equal(TextAlignment.Right, text.textMesh.alignment);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void TooLongTextIsScaledDownOrShowsItsEndingOrResizesTheWidget()
        {
            var root = new GameObject("root");
            try
            {
                // 20 characters at 10 each need 200, so the text is scaled by 0.5 to fit 100 and
                // the 20-high line becomes 10.
                var scaled = Text<TextContent>(root, 100, 40, 20, false, TextContent.ScaleMode.ScaleContent);
                scaled.Text = "abcdefghijklmnopqrst";
                Assert.Equal(100f, scaled.GetComponent<Renderer>().bounds.size.x, 3);
                Assert.Equal(10f, scaled.GetComponent<Renderer>().bounds.size.y, 3);

                var ending = Text<TextContent>(root, 100, 40, 20, false, TextContent.ScaleMode.ShowEnding);
                // Only the last 10 characters fit in 100.
                ending.Text = "abcdefghijklmnopqrst";
                Assert.Equal("klmnopqrst", ending.textMesh.text);

                var resizing = Text<TextContent>(root, 100, 40, 20, false, TextContent.ScaleMode.ResizeWidget);
                // The widget becomes 4 * 10 = 40 wide and one line, 20, high.
                resizing.Text = "abcd";
                Assert.Equal(40f, resizing.widget.Width, 3);
                Assert.Equal(20f, resizing.widget.Height, 3);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void PersianTextIsJoinedAndLaidOutRightToLeftOnlyInPersian()
        {
            var root = new GameObject("root");
            try
            {
                var text = Text<TextContent>(root, 50, 40, 20, true, TextContent.ScaleMode.None);
                // The mode follows the localization language, so the text is reshaped only once
                // the language is fa.
                Inspector.Set(text, "persianMode", new BoolOption { source = BoolOption.DataSource.Localization });

                text.Text = "سلام دنیا";
                // Before the switch the text is kept as given; wrapping may split it, so line
                // breaks are compared as spaces.
                Assert.Equal("سلام دنیا", text.textMesh.text.Replace("\n", " "));

                Lockit.Setup("fa", new Dictionary<string, string>());
                // The language change reaches this text only when it is revalidated.
                text.Revalidate();
                // Each word in joined letter forms and in visual order, the first word on the first line.
                Assert.Equal("\uFEE1\uFE8E\uFEE0\uFEB3\n\uFE8E\uFBFF\uFEE7\uFEA9", text.textMesh.text);
            }
            finally
            {
                // Lockit is shared, so its setup is reset so fa does not carry into other tests.
                Lockit.Setup("", new Dictionary<string, string>());
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void LockitTextShowsTheSentenceOfItsIdWithTheExtraText()
        {
            var root = new GameObject("root");
            try
            {
                Lockit.Setup("en", new Dictionary<string, string> { { "greeting", "Hello" } });
                var text = Text<LockitTextContent>(root, 400, 40, 20, false, TextContent.ScaleMode.None);
                // Uppercase applies to both the sentence and the extra text.
                text.uppercase = true;

                text.Text = "greeting";
                text.ExtraText = ", Ann";

                // L keeps the id while Text returns the shown sentence.
                Assert.Equal("greeting", text.L);
                Assert.Equal("HELLO, ANN", text.Text);
                Assert.Equal("HELLO, ANN", text.textMesh.text);

                // An unknown id shows the id itself, still with the extra text.
                text.Text = "missing_id";
                Assert.Equal("MISSING_ID, ANN", text.textMesh.text);
            }
            finally
            {
                Lockit.Setup("", new Dictionary<string, string>());
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void PrecisionTextFormatsNumbersAndLeavesOtherTextAsItIs()
        {
            var culture = CultureInfo.CurrentCulture;
            var root = new GameObject("root");
            try
            {
                // The invariant culture fixes the decimal point the expected strings use.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                var text = Text<PrecisionTextContent>(root, 400, 40, 20, false, TextContent.ScaleMode.None);
                text.precision = 2;

                text.Text = "3.14159";
                Assert.Equal("3.14", text.textMesh.text);

                Inspector.Set(text, "hasAdditionalText", true);
                Inspector.Set(text, "prefix", "x");
                Inspector.Set(text, "suffix", "%");
                text.precision = 0;
                // 12.6 at precision 0 rounds to 13, then prefix and suffix are added.
                text.Text = "12.6";
                Assert.Equal("x13%", text.textMesh.text);

                // Text that is not a number is shown unchanged, without prefix or suffix.
                text.Text = "n/a";
                Assert.Equal("n/a", text.textMesh.text);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void PrecisionAnimTextShowsTheValueAtTheCurrentFractionAndAWholeFinalValueWithoutDecimals()
        {
            var culture = CultureInfo.CurrentCulture;
            var root = new GameObject("root");
            try
            {
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                var text = Text<PrecisionAnimTextContent>(root, 400, 40, 20, false, TextContent.ScaleMode.None);
                text.precision = 2;
                text.isFinalValueInt = true;

                // Shows the start value, 2, at fraction 0.
                text.Setup(10, 2);
                Assert.Equal("2.00", text.textMesh.text);

                // 2 + 0.25 * (10 - 2) = 4, shown after a frame.
                text.currentFraction = 0.25f;
                Engine.Frame(0.02f);
                Assert.Equal("4.00", text.textMesh.text);

                // A fraction beyond 1 shows the final value, and as a whole number with
                // isFinalValueInt set it has no decimals.
                text.currentFraction = 1.5f;
                Engine.Frame(0.02f);
                Assert.Equal("10", text.textMesh.text);

                // Equal start and final values set the fraction to 1 straight away; the text then
                // shows 7.00.
                text.Setup(7, 7);
                Assert.Equal(1f, text.currentFraction);
                Assert.Equal("7.00", text.textMesh.text);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                Object.DestroyImmediate(root);
            }
        }
    }
}
