using Dallato;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// Reads and writes the values tweens animate. Dallato positions go through the object's widget
    /// when it has one, so the widget lays itself out at the new place.
    /// </summary>
    public static class TweenValue
    {
        public static Vector3 GetPosition(TweenPositionMode mode, GameObject target)
        {
            switch (mode)
            {
                case TweenPositionMode.DallatoLocal:
                    Widget widget = target.GetComponent<Widget>();
                    // Without a widget, the transform's local position is used instead.
                    return widget != null ? widget.GetLocalPosition() : target.transform.localPosition;
                case TweenPositionMode.DallatoGlobal:
                    return GetDallatoGlobalPosition(target);
                default:
                    return target.transform.position;
            }
        }

        public static void SetPosition(TweenPositionMode mode, GameObject target, Vector3 position)
        {
            // Looked up once for all modes, though only the Dallato modes use it.
            Widget widget = target.GetComponent<Widget>();
            switch (mode)
            {
                case TweenPositionMode.DallatoLocal:
                    if (widget != null)
                        widget.SetLocalPosition(position);
                    else
                        target.transform.localPosition = position;
                    break;
                case TweenPositionMode.DallatoGlobal:
                    if (widget != null)
                        widget.SetWorldPosition(position);
                    else
                        target.transform.position = position;
                    break;
                default:
                    // Other modes write the world position, as GetPosition reads it.
                    target.transform.position = position;
                    break;
            }
        }

        /// <summary>
        /// The world position of the widget's pivot, which is where its transform stands.
        /// </summary>
        public static Vector3 GetDallatoGlobalPosition(GameObject target)
        {
            // Read from the transform even when a widget exists, while SetPosition writes through
            // the widget.
            return target.transform.position;
        }

        public static Color GetDallatoWidgetColor(GameObject target)
        {
            // Needs a Widget on the object; there is no fallback to the transform here.
            return target.GetComponent<Widget>().Color;
        }

        public static Color GetDallatoWidgetColor(Component target)
        {
            return GetDallatoWidgetColor(target.gameObject);
        }

        public static void SetDallatoWidgetAlpha(GameObject target, float alpha)
        {
            Widget widget = target.GetComponent<Widget>();
            Color color = widget.Color;
            // Only alpha changes; the color struct is read, changed and written back.
            color.a = alpha;
            widget.Color = color;
        }

        public static void SetDallatoWidgetAlpha(Component target, float alpha)
        {
            SetDallatoWidgetAlpha(target.gameObject, alpha);
        }

        public static Vector3 GetLocalScale(GameObject target)
        {
            return target.transform.localScale;
        }

        public static void SetLocalScale(GameObject target, Vector3 scale)
        {
            target.transform.localScale = scale;
        }
    }
}
