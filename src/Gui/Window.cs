using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Gui
{
    public class Window : MonoBehaviour
    {
        [SerializeField] private List<WindowTag> tags = new List<WindowTag>();

        public bool HasTag(WindowTag tag)
        {
            return tags.Contains(tag);
        }
    }
}
