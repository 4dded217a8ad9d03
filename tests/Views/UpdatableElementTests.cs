using Assets.Code.Model.Item;
using Assets.Code.View.Elements;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class UpdatableElementTests
    {
        private class CountElement : LockableElement<GameObjectModel>
        {
            /// <summary>
            /// -1 means the element has never been told of its model.
            /// </summary>
            public int Shown = -1;

            protected override void OnModelUpdated()
            {
                Shown = model.Amount;
            }
        }

        [Fact]
        public void AnElementShowsItsModelsUpdatesButHoldsThemBackWhileLockedAndNoLongerAfterAnotherSetup()
        {
            var element = new GameObject("count").AddComponent<CountElement>();
            Engine.Frame(0f);
            var first = new GameObjectModel("first");
            first.SetAmount(2);

            element.Setup(first);
            Assert.Equal(2, element.Shown);
            first.SetAmount(3);
            Assert.Equal(3, element.Shown);

            // While locked, updates are held back, and Unlock shows the latest amount, here 4
            // rather than 3.
            element.SetLocked(true);
            first.SetAmount(4);
            Assert.Equal(3, element.Shown);
            element.Unlock();
            Assert.Equal(4, element.Shown);

            var second = new GameObjectModel("second");
            second.SetAmount(7);
            // After a new Setup, the first model's changes no longer reach the element.
            element.Setup(second);
            first.SetAmount(5);
            Assert.Equal(7, element.Shown);

            // A change made while inactive shows on reactivation: 8.
            element.gameObject.SetActive(false);
            second.SetAmount(8);
            element.gameObject.SetActive(true);
            Assert.Equal(8, element.Shown);

            Object.DestroyImmediate(element.gameObject);
        }
    }
}
