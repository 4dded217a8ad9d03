using Assets.Code.Gui;
using Assets.Code.Model.Duels;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The windows after a duel or a season: the season's counts, and the share of a duel with the clan.
    /// </summary>
    public class DuelEndWindowsTests
    {
        [Fact]
        public void TheSeasonsCountsRiseToTheirFinalValuesWhichTheyReachWithinTheFallbackTimeBeforeTheWindowCanClose()
        {
            var window = Prefab.Make<EndOfDuelSeasonWindow>();
            window.gameObject.SetActive(true);
            int closed = 0;
            window.closeWindowEvent += () => closed++;
            var trophies = Inspector.Get<PrecisionAnimTextContent>(window, "trophies");
            var legendary = Inspector.Get<PrecisionAnimTextContent>(window, "legendaryTrophies");

            // Place 3; trophies go from 2400 to 2000 and legendary ones from 10 to 35. The counts
            // start at their first values.
            window.Setup(new EndOfDuelSeasonModel(3, 2400, 2000, 10, 35));
            Engine.Frame(0.5f);
            Assert.Equal(("3", "2400", "10"), (Inspector.Get<TextContent>(window, "place").Text, trophies.Text, legendary.Text));
            // Closing while the counts still move does nothing.
            ButtonTests.Press(Inspector.Get<ButtonInjector>(window, "closeButton").Component);
            Assert.Equal(0, closed);

            // 0.5 + 0.5 + 0.6 + 0.02 = 1.62 seconds in all; by then the counts are at their final
            // values and the window may close.
            Engine.Frame(0.5f);
            Engine.Frame(0.6f);
            Engine.Frame(0.02f);
            Assert.Equal(("2000", "35"), (trophies.Text, legendary.Text));
            ButtonTests.Press(Inspector.Get<ButtonInjector>(window, "closeButton").Component);
            Assert.Equal(1, closed);
            Object.DestroyImmediate(window.gameObject);
        }

        [Fact]
        public void TheShareSendsNothingUntilThePlayerTypesAndKeepsOnlyTextConfirmedBeforeTheBoxWasLeft()
        {
            var window = Prefab.Make<ShareDuelWindow>();
            var box = Inspector.Get<KeyboardInput>(window, "editBox");
            box.Text = "Look at my duel";
            window.gameObject.SetActive(true);
            var sent = new System.Collections.Generic.List<string>();
            window.send += text => sent.Add(text);
            var share = Inspector.Get<ButtonInjector>(window, "buttonShareWithClan").Component;
            var blende = Inspector.Get<FullscreenBlendeElement>(window, "inputBlende");

            // Nothing typed yet: the share sends an empty text, not the text set before the window
            // was shown.
            ButtonTests.Press(share);
            // The box taken empties it, over a blende; text confirmed stays, the rest goes once the blende is tapped.
            ButtonTests.Press(box);
            Assert.Equal("", box.Text);
            Assert.True(blende.gameObject.activeSelf);
            box.Text = "Beat that";
            // The keyboard's confirm key, which closes it.
            Inspector.Get<System.Action<KeyboardInput>>(box, "onSubmit").Invoke(box);
            // Leaving the box after the confirm key hides the blende.
            box.Defocus();
            Assert.False(blende.gameObject.activeSelf);
            ButtonTests.Press(box);
            Assert.Equal("Beat that", box.Text);
            box.Text = "Beat that, slowpoke";
            // Leaving by the blende drops the unconfirmed ", slowpoke", back to the confirmed
            // "Beat that".
            ButtonTests.Press(blende);
            Assert.Equal("Beat that", box.Text);
            Assert.False(blende.gameObject.activeSelf);
            ButtonTests.Press(share);
            // One send per press of share; a later share carries the confirmed text.
            Assert.Equal(new[] { "", "Beat that" }, sent);
            Object.DestroyImmediate(window.gameObject);
        }
    }
}
