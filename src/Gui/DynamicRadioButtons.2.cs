using System.Collections.Generic;
using System.Linq;
using Assets.Code.View.Injectors;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Radio buttons made from definitions: one button per definition, made from the button
	/// prefab under the buttons' parent. Exactly one data is selected at a time; the object of
	/// the selected definition is shown and the others hidden.
	/// </summary>
	public class DynamicRadioButtons<TButton, TButtonInjector> : MonoBehaviour
		where TButton : Button
		where TButtonInjector : TemplatedButtonInjector<TButton>
	{
		[SerializeField]
		private GameObject buttonPrefab;

		[SerializeField]
		private Transform buttonsParent;

		/// <summary>
		/// Raised after the buttons were made anew, before anything is selected.
		/// </summary>
		public OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>> OnSetup = new OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>>();

		/// <summary>
		/// Raised for each button made, with its button and data, after the definition's onSetup.
		/// </summary>
		public OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, TButton, object> OnButtonSetup = new OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, TButton, object>();

		/// <summary>
		/// Raised with the data when the button of an external link definition is clicked; the
		/// selection stays as it was.
		/// </summary>
		public OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object> OnExternalLinkClicked = new OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object>();

		/// <summary>
		/// Raised when the selection is set by code (Select), before OnSelectionChanged.
		/// </summary>
		public OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object> OnImmediateSelection = new OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object>();

		/// <summary>
		/// Raised whenever another data is selected, by a click or by code.
		/// </summary>
		public OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object> OnSelectionChanged = new OrderedDelegate<DynamicRadioButtons<TButton, TButtonInjector>, object>();

		private readonly List<TButtonInjector> buttons = new List<TButtonInjector>();
		private readonly List<object> datas = new List<object>();
		private readonly List<GameObject> prefabs = new List<GameObject>();
		private object selected;

		/// <summary>
		/// The buttons made, in the order of their definitions.
		/// </summary>
		protected IList<TButtonInjector> Buttons
		{
			get { return buttons; }
		}

		/// <summary>
		/// The data of each button, at the button's index.
		/// </summary>
		protected IList<object> Datas
		{
			get { return datas; }
		}

		/// <summary>
		/// Makes the buttons anew from the definitions. With select set, the data selected before
		/// stays selected when it is still there, else the first is selected.
		/// </summary>
		public void SetupAutomatic<T>(IEnumerable<DynamicRadioButtonDefinition<T>> definitions, bool select = true)
		{
			foreach (TButtonInjector button in buttons)
			{
				Destroy(button.gameObject);
			}
			buttons.Clear();
			datas.Clear();
			prefabs.Clear();

			Transform parent = buttonsParent != null ? buttonsParent : transform;
			foreach (DynamicRadioButtonDefinition<T> definition in definitions.ToList())
			{
				T data = definition.data;
				bool externalLink = definition.externalLink;
				TButtonInjector injector = Instantiate(buttonPrefab, parent).GetComponent<TButtonInjector>();
				injector.Component.clicked += b =>
				{
					if (externalLink)
						OnExternalLinkClicked.Invoke(this, data);
					else
						OnButtonClicked(data);
				};
				if (definition.text != null)
				{
					TextContent label = injector.Component.GetComponentInChildren<TextContent>(true);
					if (label != null)
						label.Text = definition.text;
				}
				if (definition.onSetup != null)
					definition.onSetup(injector.Component.gameObject, data);
				OnButtonSetup.Invoke(this, injector.Component, data);

				buttons.Add(injector);
				datas.Add(data);
				prefabs.Add(definition.gameObject);
			}

			object previous = selected;
			selected = null;
			OnSetup.Invoke(this);

			if (select && datas.Count > 0)
				Select(datas.Contains(previous) ? previous : datas[0]);
		}

		/// <summary>
		/// Selects the data at once. Data that has no button is selected all the same.
		/// </summary>
		public void Select(object data)
		{
			ChangeSelection(data);
			OnImmediateSelection.Invoke(this, data);
			OnSelectionChanged.Invoke(this, data);
		}

		public T GetSelected<T>()
		{
			return selected is T ? (T)selected : default(T);
		}

		/// <summary>
		/// A click on the selected button changes nothing.
		/// </summary>
		private void OnButtonClicked(object data)
		{
			if (Equals(selected, data))
				return;

			ChangeSelection(data);
			OnSelectionChanged.Invoke(this, data);
		}

		private void ChangeSelection(object data)
		{
			selected = data;
			for (int i = 0; i < datas.Count; i++)
			{
				SetPrefabVisible(datas[i], Equals(datas[i], data));
			}
		}

		/// <summary>
		/// Shows or hides the object of the definition with this data.
		/// </summary>
		protected virtual void SetPrefabVisible(object data, bool visible)
		{
			int index = datas.IndexOf(data);
			if (index >= 0 && prefabs[index] != null)
				prefabs[index].SetActive(visible);
		}
	}
}
