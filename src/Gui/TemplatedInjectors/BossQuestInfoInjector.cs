/*
 * Templated injector for BossQuestInfo that adds no members or setup logic.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BossQuestInfoInjector : TemplatedInjector<Assets.Code.View.Elements.BossQuestInfo> { }
}
