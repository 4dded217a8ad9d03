/*
 * Snaps an AdvancedScroll to one precomputed position per accepted virtual element. Each position
 * is the offset from the anchor widget's pivot point to the element's pivot point, added to the
 * current scroll position. RecalculatePositions runs on Start and on every layout change. It fills
 * the position table, the bounds table and the min/max range. ConstraintPosition and
 * ConstraintBounds read these whenever anchoring is not allowed anywhere. Callers that need filled
 * tables, such as MoveToElement, go through AfterInitialize, which queues actions until the first
 * recalculation that finds a layout.
 */
using Dallato.Scrolls;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dallato.Input.Events;

namespace Dallato.Scrolls
{
	public class VirtualElementAnchorConstraint : AnchorConstraintAdapter
	{
		/// <summary>
		/// Elements whose CustomData contains this key get no position or bounds entry, so the
		/// scroll never snaps to them.
		/// </summary>
		public const string IGNORE_TAG = "dontAllowAnchor";

		[SerializeField]
		private VirtualElementGroup virtualGroup;

		[SerializeField]
		private Widget anchorWidget;

		[SerializeField]
		private bool allowAnchorAnywhere = false;

		[SerializeField]
		private Vector2 anchorPivot = new Vector2(0.5f, 0.5f);

		[SerializeField]
		private Vector2 elementPivot = new Vector2(0.5f, 0.5f);

		private AdvancedScroll scroll;

		private Vector2 minPosition;

		private Vector2 maxPosition;

		/// <summary>
		/// Maps each element to the scroll position that anchors it; cleared and rebuilt on every
		/// recalculation.
		/// </summary>
		private Dictionary<VirtualElement, Vector2> possiblePositions = new Dictionary<VirtualElement, Vector2>();

		private Dictionary<VirtualElement, Bounds> possibleBounds = new Dictionary<VirtualElement, Bounds>();

		private bool isInitialized = false;

		/// <summary>
		/// Actions queued before initialization; they run in order once, and afterwards only
		/// isInitialized keeps them from running again.
		/// </summary>
		private List<Action> toInvokeAfterInitialize = new List<Action>();

		protected virtual bool AcceptVirtualElementForAnchor(VirtualElement element)
		{
			return !element.CustomData.ContainsKey(IGNORE_TAG);
		}
		
		private void Start()
		{
			// scroll must be fetched before RecalculatePositions, since that method reads
			// scroll.Position.
			virtualGroup.OnLayoutChanged.Add(OnLayoutChanged);
			scroll = GetComponent<AdvancedScroll>();
			RecalculatePositions();
		}

		public override Vector2 ConstraintPosition(AdvancedScroll virtualElementGroup, UnityEngine.Vector2 position, UnityEngine.Vector2 minPosition, UnityEngine.Vector2 maxPosition)
		{
			// Snaps a free position to the closest candidate; with no candidates (no layout, or
			// every element rejected) the position passes through.
			if (allowAnchorAnywhere || possiblePositions.Count <= 0)
				return position;
			else
				return GetNearestPosition(position);
		}

		public override void ConstraintBounds(AdvancedScroll scroll, UnityEngine.Vector2 originalMinPosition, UnityEngine.Vector2 originalMaxPosition, out UnityEngine.Vector2 targetMinPosition, out UnityEngine.Vector2 targetMaxPosition)
		{
			// The min/max fields are refreshed only when at least one position exists, so this
			// guard keeps stale or default values from being returned.
			if (possiblePositions.Count > 0 && !allowAnchorAnywhere)
			{
				targetMinPosition = minPosition;
				targetMaxPosition = maxPosition;
			}
			else
			{
				targetMinPosition = originalMinPosition;
				targetMaxPosition = originalMaxPosition;
			}
		}

		private void OnLayoutChanged(VirtualElementGroup virtualGroup)
		{
			RecalculatePositions();
		}

		private void RecalculatePositions()
		{
			possiblePositions.Clear();
			possibleBounds.Clear();

			// Returning here leaves both tables empty and skips initialization, so queued
			// AfterInitialize actions keep waiting for a layout.
			if (virtualGroup.Layout == null)
				return;

			var anchorBounds = anchorWidget.volume.GetWorldBounds(anchorWidget.transform);
			var anchorPosition = Util.GetPosition(anchorBounds, anchorPivot);

			foreach (var keyValue in virtualGroup.Layout.elements)
			{
				var element = keyValue.Key;
				var elementData = keyValue.Value;

				if (!AcceptVirtualElementForAnchor(element))
					continue;

				var elementBounds = elementData.localVolume.GetWorldBounds(virtualGroup.transform);
				var elementPosition = Util.GetPosition(elementBounds, elementPivot);

				// x uses element minus anchor while y uses anchor minus element, so y is flipped:
				// with the anchor point at (0,0), an element point at (3,-5) and scroll at (0,0),
				// the stored position is (3,5).
				var position = new Vector2(
					elementPosition.x - anchorPosition.x,
					anchorPosition.y - elementPosition.y) + scroll.Position;

				possiblePositions.Add(element, position);

				// The bounds keep their world size but their center moves into the same flipped
				// space as the positions; the center's z becomes 0.
				elementBounds.center = new Vector3(
					elementBounds.center.x - anchorPosition.x + scroll.Position.x,
					anchorPosition.y + scroll.Position.y - elementBounds.center.y);

				possibleBounds.Add(element, elementBounds);
			}

			if (possiblePositions.Count > 0)
			{
				// Extremes are taken per axis, so min and max can mix coordinates from different
				// elements: positions (0,4) and (2,1) give min (0,1) and max (2,4).
				minPosition = new Vector2(
					possiblePositions.Values.Min(p => p.x),
					possiblePositions.Values.Min(p => p.y));

				maxPosition = new Vector2(
					possiblePositions.Values.Max(p => p.x),
					possiblePositions.Values.Max(p => p.y));
			}

			NotifyChanged();

			if (!isInitialized)
			{
				isInitialized = true;
				toInvokeAfterInitialize.ForEach(a => a());
			}
		}

		public VirtualElement GetNearestElement(Vector2 position)
		{
			VirtualElement nearestElement = null;
			float nearestDistance = float.MaxValue;

			// Linear scan; strict less-than keeps the first of equally distant elements, and an
			// empty table returns null.
			foreach (var element in possiblePositions)
			{
				var distance = Vector2.Distance(position, element.Value);

				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestElement = element.Key;
				}
			}

			return nearestElement;
		}
		
		public VirtualElement GetNearestCenterElement(Vector2 center)
		{
			VirtualElement nearestElement = null;
			float nearestDistance = float.MaxValue;

			foreach (var element in possibleBounds)
			{
				var distance = Vector2.Distance(center, element.Value.center - new Vector3(0.10f, 0.0f, 0.0f));

				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestElement = element.Key;
				}
			}

			return nearestElement;
		}

		public bool HasElement(VirtualElement element)
		{
			return possiblePositions.ContainsKey(element);
		}

		public Vector2 GetPositionForElement(VirtualElement element)
		{
			// Throws KeyNotFoundException for an element without a position; HasElement checks
			// first.
			return possiblePositions[element];
		}

		public Bounds GetBoundsForElement(VirtualElement element)
		{
			return possibleBounds[element];
		}
		
		private Vector2 GetNearestPosition(Vector2 position)
		{
			var nearest = GetNearestElement(position);

			if (nearest == null)
				return position;

			return possiblePositions[nearest];
		}

		public void AfterInitialize(Action action)
		{
			if (action == null)
				return;

			if (isInitialized)
				action();
			else
				toInvokeAfterInitialize.Add(action);
		}

		public void MoveToElement(VirtualElement element, bool immediate)
		{
			// Deferred so a call made before Start still moves once positions exist; the element
			// is checked again when the action runs, since the group may have changed meanwhile.
			AfterInitialize(() =>
			{
				if (element == null || !virtualGroup.elements.Contains(element) || !possiblePositions.ContainsKey(element))
					return;

				scroll.MoveToPosition(GetPositionForElement(element), immediate, true);
			});
		}
	}
}
