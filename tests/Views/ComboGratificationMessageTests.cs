using System.Collections.Generic;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto.Content;
using Assets.Code.View.Elements.Minigame;
using Dallato;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class ComboGratificationMessageTests
    {
        [Fact]
        public void AComboReachingAPraisedStepShowsItsPraiseFromTheLeftAndAPraiseAskedForMeanwhileFollows()
        {
            var message = Prefab.Make<ComboGratificationMessage>();
            var text = Inspector.Get<LockitTextContent>(message, "textContent");
            Widget widget = text.widget;
            // The message moves in over 100 units, from -100 to 0.
            Inspector.Set(message, "moveDistance", 100f);
            message.gameObject.SetActive(true);
            message.Setup(new ComboGratificationMessagesContentModel(new List<ComboGratificationMessageMsg>
            {
                new ComboGratificationMessageMsg { multiplier = 2, translationId = "combo_good", color = "FF000080" },
                new ComboGratificationMessageMsg { multiplier = 4, translationId = "combo_great", color = "0000FFFF" }
            }));

            message.SetMultiplier(1);
            // Below the first praised step nothing is said.
            Assert.Empty(text.L);
            // From 1 to 3 the combo passes the praised step 2.
            message.SetMultiplier(3);
            Assert.Equal("combo_good", text.L);
            // A new praise starts out of place and fully transparent.
            Assert.Equal((-100f, 0f), (widget.GetLocalPosition().x, widget.Color.a));
            message.SetMultiplier(4);
            // Reaching step 4 while the first praise is shown does not replace it yet.
            Assert.Equal("combo_good", text.L);

            Engine.Frame(1f);
            // After one frame it sits at 0 with the alpha of its color, 128 of 255.
            Assert.Equal((0f, 128 / 255f), (widget.GetLocalPosition().x, widget.Color.a));
            Engine.Frame(1f);
            Engine.Frame(1f);
            // Two frames later the praise for step 4 takes its place, again from the left.
            Assert.Equal("combo_great", text.L);
            Assert.Equal((-100f, 0f), (widget.GetLocalPosition().x, widget.Color.a));
            Engine.Shutdown();
        }
    }
}
