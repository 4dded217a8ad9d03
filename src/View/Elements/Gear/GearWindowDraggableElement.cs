/*
 * Drag handle for a new perk. While a drag is active, Update highlights the nearest slot in
 * perkSlots if it lies within the tolerance box, switching the highlight as the nearest slot
 * changes. On release, an eligible highlighted slot is passed to onElementChosen; otherwise the
 * handle snaps back to initPosition. The highlight is cleared at the end of every drag.
 */
using System;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
	public class GearWindowDraggableElement : DragableElement
	{
		/// <summary>
		/// Fraction of the slot's world width and height; for a slot 100 wide, the horizontal
		/// offset must be under 80.
		/// </summary>
		private static readonly float DETECTION_TOLERANCE = .8f;

		/// <summary>
		/// Invoked without a null check, so a subscriber must be attached before an eligible drop.
		/// </summary>
		public Action<GearWindowPerkSlotElement> onElementChosen;

		[SerializeField] private Transform initPosition;
		[SerializeField] private VirtualElementGroup perkSlots;

		private bool highlightElements;
		private GearWindowPerkSlotElement highlightedElement;

		protected override void Awake()
		{
			base.Awake();
			onDragStart += OnDragStart;
			onDragEnd += OnDragEnd;
		}

		private void OnDragStart()
		{
			highlightElements = true;
		}

		private void OnDragEnd()
		{
			highlightElements = false;
			// Eligibility is checked only on release; dropping on a highlighted but ineligible
			// slot also sends the handle back.
			if (highlightedElement != null && highlightedElement.IsEligible())
				onElementChosen(highlightedElement);
			else
				ReturnToInitPosition();

			StopHighlightingElement();
		}

		void Update()
		{
			if (highlightElements)
			{
				GearWindowPerkSlotElement closestElement = ClosestValidElement();
				if (closestElement != null)
					HighlightElement(closestElement);
				else
					StopHighlightingElement();
			}
		}

		private void HighlightElement(GearWindowPerkSlotElement element)
		{
			// Highlights are toggled only when the target changes, not on every frame.
			if (element != highlightedElement)
			{
				if (highlightedElement != null)
					highlightedElement.SetHighlight(false);

				element.SetHighlight(true);
				highlightedElement = element;
			}
		}

		private void StopHighlightingElement()
		{
			if (highlightedElement != null)
			{
				highlightedElement.SetHighlight(false);
				highlightedElement = null;
			}
		}

		private GearWindowPerkSlotElement ClosestValidElement()
		{
			float minDist = float.MaxValue;
			VirtualElement closestElem = null;
			// Linear scan over the created slots using 2D distance, so the z depth is ignored.
			perkSlots.CreatedElements.ForEach(e =>
			{
				float newDist = Vector2.Distance(TweenValue.GetDallatoGlobalPosition(e.gameObject), TweenValue.GetDallatoGlobalPosition(this.gameObject));
				if (newDist < minDist)
				{
					minDist = newDist;
					closestElem = e;
				}
			});
			// Only the nearest slot is tested against the tolerance box; if it fails, nothing is
			// highlighted.
			if (closestElem != null && IsCloseEnough(closestElem))
			{
				return closestElem.gameObject.GetComponent<GearWindowPerkSlotElement>();
			}
			return null;
		}

		private bool IsCloseEnough(VirtualElement element)
		{
			var rect = element.widget.GetWorldRect();
			var vector3 = TweenValue.GetDallatoGlobalPosition(element.gameObject);
			var transform = TweenValue.GetDallatoGlobalPosition(gameObject);
			Vector3 delta = vector3 - transform;
			// Both axes must pass: the centre offset is compared with the full slot width or
			// height times 0.8.
			return CheckAxis(delta.x, rect.width * DETECTION_TOLERANCE) && CheckAxis(delta.y, rect.height * DETECTION_TOLERANCE);
		}

		private bool CheckAxis(float posDelta, float maxAllowedDist)
		{
			return Mathf.Abs(posDelta) < maxAllowedDist;
		}

		private void ReturnToInitPosition()
		{
			Vector3 newPos = initPosition.localPosition;
			// Restores x and y from initPosition but keeps the current depth.
			newPos.z = transform.localPosition.z;
			transform.localPosition = newPos;
		}
	}
}
