using System;
using Assets.Code.Model;
using Dallato;

namespace Assets.Code.View.Elements {
    /// <summary>
    /// A shop slot whose item can be shown enlarged: the widgets the preview moves and fades, and the steps it tells
    /// the slot of. The slot raises hidePreview to have the preview closed.
    /// </summary>
    public interface IShopItemSlot {
        event Action hidePreview;

        IShopItem Model { get; }

        Widget PreviewRoot { get; }

        Widget PriceRoot { get; }

        Widget PaymentRoot { get; }

        void BeforePreviewShown();

        void AfterPreviewShown();

        void BeforePreviewHide();

        void AfterPreviewHide();
    }
}
