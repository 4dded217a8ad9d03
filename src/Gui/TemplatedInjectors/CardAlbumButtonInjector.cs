/*
 * Internal templated injector for CardAlbumButton with an empty body and no setup entry point.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Controllers;
using Assets.Code.Enums;
using Assets.Code.Utils;

namespace Assets.Code.Gui.TemplatedInjectors
{
    internal class CardAlbumButtonInjector : TemplatedInjector<View.Elements.CardAlbumButton>
    {
    }
}
