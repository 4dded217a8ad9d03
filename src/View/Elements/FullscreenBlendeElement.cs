/*
 * Full-screen overlay that turns gestures into clicked calls and lifts itself out of its layout
 * while shown. Show first hides every other active overlay. It then reparents this one under its
 * nearest Window with identity scale and rotation, remembering the previous parent, anchored
 * position and world z. Hide puts the overlay back. When persistGlobalZ is set, LateUpdate pins
 * the z every frame while the overlay is shown.
 */
using System;
using Assets.Code.Gui;
using Dallato;
using UnityEngine;
using Dallato.Input.Events;


namespace Assets.Code.View.Elements
{
    [RequireComponent(typeof(AnchoredWidget))]
    public class FullscreenBlendeElement : MonoBehaviour
    {
        private Transform initParent;
        private AnchoredWidget widget;
        private bool wasShown = false;
        private Vector3 initPosition;
        private Color initColor;
        /// <summary>
        /// World z captured in Show. It is null while hidden, which switches off the z pinning in
        /// LateUpdate.
        /// </summary>
        private float? forcedZ = null;

        public OrderedDelegate clicked = new OrderedDelegate();

        [SerializeField]
        private bool notifyClickOnTap = true;
        [SerializeField]
        private bool notifyClickOnTouchUp = true;
        [SerializeField]
        private bool persistGlobalZ = false;

        public bool PersistGlobalZ
        {
            set
            {
                persistGlobalZ = value;
            }
        }

        public float positionZ = 0f;

        private void Awake()
        {
            if (notifyClickOnTap)
            {
                Util.GetGestureHandlers(gameObject).tap.Add(delegate (TapInfo ti)
                {
                    clicked.Invoke(); return false;
                });
            }

            if (notifyClickOnTouchUp)
            {
                Util.GetGestureHandlers(gameObject).touchUp.Add(delegate (TouchUpInfo ti)
                {
                    clicked.Invoke(); return false;
                });
            }
            widget = GetComponent<AnchoredWidget>();
            // If Show already ran, this Awake is happening inside Show's SetActive(true) and must
            // not undo it. Otherwise the overlay starts out hidden.
            if (!wasShown)
            {
                gameObject.SetActive(false);
            }
        }

        public void Show()
        {
            foreach (var blend in Resources.FindObjectsOfTypeAll<FullscreenBlendeElement>())
            {
                if (blend.gameObject.activeInHierarchy && blend != this)
                {
                    blend.Hide();
                }
            }

            // This is set before activating, so the Awake triggered by SetActive(true) leaves the
            // object active. An overlay that is already active returns here and keeps its first
            // saved parent and position.
            wasShown = true;
            if (gameObject.activeSelf)
            {
                return;
            }
            forcedZ = transform.position.z;
            gameObject.SetActive(true);

            widget = GetComponent<AnchoredWidget>();
            initPosition = widget.GetLocalPosition();
            // The saved position has y forced to 0, and the local y is zeroed again after
            // reparenting. Hide therefore restores the overlay at y 0.
            initPosition = new Vector3(initPosition.x, 0, initPosition.z);
            initParent = transform.parent;
            transform.parent = gameObject.GetComponentInParent<Gui.Window>().transform;
            widget.ForceRevalidate();
            transform.localScale = Vector3.one;
            transform.localRotation = Quaternion.identity;
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }

        public void Hide()
        {
            // widget is only set in Awake or Show, so an overlay that has never woken or is
            // already hidden is left alone.
            if (!gameObject.activeSelf || widget == null)
            {
                return;
            }
            transform.parent = initParent;
            widget.Revalidate();
            widget.SetLocalPosition(initPosition);
            widget.Revalidate();
            widget.transform.localPosition = initPosition;
            gameObject.SetActive(false);
            forcedZ = null;
        }

        private void LateUpdate()
        {
            if (!persistGlobalZ)
            {
                return;
            }

            if (!forcedZ.HasValue)
            {
                return;
            }

            // Example: positionZ 0 restores the world z saved in Show, while positionZ 5 sets the
            // local z to 5.
            if (Math.Abs(positionZ) < 0.01f)
            {
                transform.position = new Vector3(
                    transform.position.x,
                    transform.position.y,
                    forcedZ.Value
                );
            }
            else
            {
                transform.localPosition = new Vector3(
                    transform.localPosition.x,
                    transform.localPosition.y,
                    positionZ
                );
            }
        }
    }
}
