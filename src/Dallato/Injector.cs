using UnityEngine;

namespace Dallato
{
	/// <summary>
	/// A placeholder in a scene or prefab that puts a copy of its prefab in its place: the copy
	/// (the instance) is made when the injector wakes, or earlier when something asks for it, and
	/// becomes the injector's child.
	/// </summary>
	public class Injector : MonoBehaviour
	{
		[SerializeField]
		protected GameObject prefab;

		private GameObject instance;

		/// <summary>
		/// The copy of the prefab; null until InitInstance has run.
		/// </summary>
		public GameObject Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Makes the instance once; later calls keep it.
		/// </summary>
		protected virtual void InitInstance()
		{
			if (instance == null)
			{
				instance = Instantiate(prefab, transform);
				instance.name = prefab.name;
			}
		}

		protected virtual void Awake()
		{
			InitInstance();
		}

		protected virtual void OnDestroy()
		{
		}

		/// <summary>
		/// Null when the injector is bound correctly, otherwise the reason why not.
		/// </summary>
		public virtual string GetCorrectnessError()
		{
			if (prefab == null)
				return "prefab is not set";

			return null;
		}
	}
}
