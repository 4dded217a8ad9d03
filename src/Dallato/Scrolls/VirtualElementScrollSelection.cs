/*
 * Keeps one selected element for a virtual scroll list and keeps it in step with taps, anchoring
 * and scroll position. Data items map to elements through dataToElement. Live GameObjects map back
 * through gameObjectToData, which is filled as the group sets each one up. A selection change
 * deselects the old element, records the new one and raises the change events. When the anchor
 * constraint is present, it also scrolls to the element's anchor position. Selection requests wait
 * for the constraint's first position calculation, because moving needs its tables.
 */
using Dallato.Input.Events;
using Dallato.Scrolls;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dallato.Scrolls
{
    public class VirtualElementScrollSelection : MonoBehaviour
    {
		public const string TAP_ALGORITHM = "tapAlgorithm";
		/// <summary>
		/// Elements carrying this CustomData key are left out of both lookups, so they can't be
		/// selected by data, by tap or by SelectFirst.
		/// </summary>
		public const string IGNORE_TAG = "selectionIgnore";

		[SerializeField]
		private VirtualElementGroup virtualGroup;

		[SerializeField]
		private bool setInitialSelection = true;

		public OrderedDelegate<VirtualElementScrollSelection, object> OnSelectionChanged = new OrderedDelegate<VirtualElementScrollSelection, object>();
		
		public OrderedDelegate<VirtualElementScrollSelection, object> OnNearestElementChanged = new OrderedDelegate<VirtualElementScrollSelection, object>();

		public OrderedDelegate<object> OnSelectionDataChanged = new OrderedDelegate<object>();

		public OrderedDelegate<VirtualElementScrollSelection, VirtualElement, GameObject> OnElementDeselected = new OrderedDelegate<VirtualElementScrollSelection, VirtualElement, GameObject>();
		public OrderedDelegate<VirtualElementScrollSelection, VirtualElement, GameObject> OnElementSelected = new OrderedDelegate<VirtualElementScrollSelection, VirtualElement, GameObject>();
        
		public VirtualElementGroup VirtualGroup { get { return virtualGroup; } }
		/// <summary>
		/// Exposes the data item rather than the element; null when nothing is selected.
		/// </summary>
		public object Selected { get { return selected == null ? null : selected.Data; } }
		
		public delegate void TapAlgorithmDelegate(GameObject gameObject);


		AdvancedScroll scroll;
		VirtualElementAnchorConstraint constraint;

		/// <summary>
		/// Filled only by OnElementSetup, for elements with data and without the ignore tag;
		/// tapping a GameObject missing from here does nothing.
		/// </summary>
		Dictionary<GameObject, VirtualElement> gameObjectToData = new Dictionary<GameObject, VirtualElement>();
		Dictionary<object, VirtualElement> dataToElement = new Dictionary<object, VirtualElement>();

		VirtualElement selected;
		VirtualElement nearestElement;
		
		private void Awake()
		{
			// Both components are looked up on this GameObject. constraint may be null, and each
			// step that depends on it is then skipped, so selection happens without scrolling.
			scroll = GetComponent<AdvancedScroll>();
			constraint = GetComponent<VirtualElementAnchorConstraint>();

			virtualGroup.OnElementCreated.Add(OnElementCreated);
			virtualGroup.OnElementSetup.Add(OnElementSetup);
			scroll.AnchorStarted.Add(OnAnchorStarted);
			scroll.OnPositionChanged.Add(OnPositionChanged);
		}
		
		public void Add<ElementType, DataType>(ElementType prefab, IEnumerable<DataType> data, Action<DataType, VirtualElement> initializeElement = null)
			where ElementType : Component, ISetupable<DataType>
		{
			virtualGroup.AddWithSetupable(prefab, data, initializeElement);
			UpdateDataToElement();
		}
		
		public void Setup<ElementType, DataType>(ElementType prefab, IEnumerable<DataType> data, Action<DataType, VirtualElement> initializeElement = null, Action beforeCommitChanges = null, bool goToInitialPosition = true)
			where ElementType : Component, ISetupable<DataType>
		{
			// Clears the element list directly, then rebuilds dataToElement from that empty list
			// before Add fills both again.
			virtualGroup.elements.Clear();
			gameObjectToData.Clear();
			UpdateDataToElement();

			Add(prefab, data, initializeElement);

			if (beforeCommitChanges != null)
			{
				beforeCommitChanges.Invoke();
			}

			// Listeners see the new list only after beforeCommitChanges has run.
			virtualGroup.NotifyElementListChanged(goToInitialPosition);

			if (setInitialSelection)
			{
				// Selects the first data item without animation; this only takes effect if that
				// item ended up in dataToElement.
				SetSelection(data.First(), false);
			}
		}

		public void Clear()
		{
			virtualGroup.Clear();
			dataToElement.Clear();
			gameObjectToData.Clear();
		}

		public ElementType GetCreatedElement<ElementType, DataType>(DataType data)
			where ElementType : Component, ISetupable<DataType>
			where DataType : class
		{
			var e = virtualGroup.CreatedElements.FirstOrDefault(ed => ed.Data == data);
			if (e == null)
				return null;

			var go = virtualGroup.GetGameObject(e);
			if (go == null)
				return null;

			return go.GetComponent<ElementType>();
		}

		public void SelectFirst(bool animate = false)
		{
			var first = virtualGroup.elements.FirstOrDefault(e => !e.CustomData.ContainsKey(IGNORE_TAG));

			if (first != null)
			{
				SetSelection(first.Data, animate);
			}
		}

		public void SetSelection(object data, bool animate = true)
		{
			// Unknown data, including data of ignored elements, is dropped without any event.
			if (!dataToElement.ContainsKey(data))
				return;

			if (constraint != null)
			{
				// The dictionary lookup happens when the deferred action runs, so it reads
				// dataToElement as it is at that time.
				constraint.AfterInitialize(() =>
				{
					DoChangeSelection(dataToElement[data], animate);
				});
			}
			else
			{
				DoChangeSelection(dataToElement[data], animate);
			}
		}

		public void SetSelection<T>(Predicate<T> predicate, bool animate = true)
		{
			SetSelection(dataToElement.Keys.First(d => predicate((T)d)));
		}

		public void NotifyClicked(GameObject gameObject)
		{
			OnTap(gameObject);
		}

		private void OnElementCreated(VirtualElementGroup group, VirtualElement element, GameObject gameObject)
		{
			Util.GetGestureHandlers(gameObject).tap.Add(OnTap);
		}

		private void OnElementSetup(VirtualElementGroup group, VirtualElement element, GameObject gameObject)
		{
			if (element.Data != null && !element.CustomData.ContainsKey(IGNORE_TAG))
			{
				// Indexing overwrites, so a GameObject set up again for another element points at
				// the latest one.
				gameObjectToData[gameObject] = element;

				// Re-announces the state on each setup so listeners can update whichever
				// GameObject now shows the element.
				if (element == selected)
				{
					OnElementSelected.Invoke(this, element, gameObject);
				}
				else
				{
					OnElementDeselected.Invoke(this, element, gameObject);
				}
			}
		}
		
		private bool OnTap(TapInfo ti)
		{
			OnTap(ti.Handler.gameObject);
			return true;
		}

		private void OnTap(GameObject gameObject)
		{
			VirtualElement data = null;
			gameObjectToData.TryGetValue(gameObject, out data);
			if (data != null)
			{
				SetSelection(data.Data);
			}
		}

		private void DoChangeSelection(VirtualElement element, bool animate, bool allowMove = true)
		{
			// Reselecting the current element or passing null changes nothing and raises no
			// events.
			if (element != selected && element != null)
			{
				var elementGO = virtualGroup.GetGameObject(element);

				ClearSelection();

				selected = element;
				
				// With no GameObject the element isn't instantiated, so the scroll jumps there at
				// once and the group is updated to create it before OnElementSelected; animate is
				// cleared so the later move is immediate too.
				if (elementGO == null && constraint != null && allowMove)
				{
					animate = false;
					scroll.MoveToPosition(constraint.GetPositionForElement(selected), true, true);
					virtualGroup.Update();
					elementGO = virtualGroup.GetGameObject(element);
				}
				
				CheckNearestElement();

				OnSelectionChanged.Invoke(this, selected.Data);
				OnSelectionDataChanged.Invoke(selected.Data);
				
				if (elementGO != null)
				{
					OnElementSelected.Invoke(this, selected, elementGO);
				}

				if (constraint != null && allowMove)
				{
					// Immediate when animate is false; after the jump above, this move targets the
					// same position again.
					scroll.MoveToPosition(constraint.GetPositionForElement(element), !animate, true);
				}
			}
		}

		private void ClearSelection()
		{
			if (selected != null)
			{
				var elementGO = virtualGroup.GetGameObject(selected);
				if (elementGO != null)
				{
					OnElementDeselected.Invoke(this, selected, elementGO);
				}
			}
		}

		private void OnAnchorStarted(AdvancedScroll scroll, Vector2 position)
		{
			if (constraint != null)
			{
				var newSelection = constraint.GetNearestElement(position);
				// allowMove is false, so picking the element nearest the anchor target changes the
				// selection without issuing a scroll move of its own.
				DoChangeSelection(newSelection, false, false);
			}
		}

		private void OnMouseScrollUsed(AdvancedScroll scroll)
		{
			CheckNearestElement();
			DoChangeSelection(nearestElement, false, false);
		}

		private void OnPositionChanged(AdvancedScroll scroll)
		{
			CheckNearestElement();
		}

		private void CheckNearestElement()
		{
			if (constraint != null)
			{
				var newNearest = constraint.GetNearestElement(scroll.Position);
				
				// Null results (no positions) are ignored, so nearestElement keeps its last value,
				// and the event fires only on an actual change.
				if (newNearest != null && newNearest != nearestElement)
				{
					nearestElement = newNearest;
					OnNearestElementChanged.Invoke(this, nearestElement.Data);
				}
			}
		}

		private void UpdateDataToElement()
		{
			// Replaced rather than updated; each Data value must be unique, since ToDictionary
			// throws ArgumentException on a duplicate key.
			dataToElement = virtualGroup.elements
				.Where(e => e.Data != null)
				.Where(e => !e.CustomData.ContainsKey(IGNORE_TAG))
				.ToDictionary(e => e.Data, e => e);
		}
	}
}
