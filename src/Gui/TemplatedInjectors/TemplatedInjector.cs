using UnityEngine;
using Dallato;
using System;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Base class for all injectors which provides component of given type.
	/// </summary>
	public class TemplatedInjector<T> : Dallato.Injector where T : Component
	{
		[SerializeField]
		private bool suppressMask;
		
		private T component;

		/// <summary>
		/// Initialize the instance. This method will be called at least once before
		/// Instance. is accessed for the first time.
		/// </summary>
		protected override void InitInstance()
		{
			base.InitInstance();
			// The component is searched for on the spawned instance, not on this injector.
			component = Instance.GetComponent<T>();
			if (component == null)
			{
				// A template without the required component fails loudly, and the message includes
				// the injector's full scene path.
				throw new Exception
				(
					"Component of required type is not attached! "
					+ typeof(T).Name
					+ ": "
					+ Util.GetFullPath(gameObject)
				);
			}
			
			if (suppressMask)
				MaskedContent.SuppressMaskRecursive(Instance);
		}
		
		/// <summary>
		/// Instance's component.
		/// </summary>
		public T Component
		{
			get
			{
				// Lazy initialisation. The check "this != null" uses Unity's overloaded
				// comparison, so a destroyed injector returns null instead of initialising again.
				if (component == null && this != null)
					InitInstance();
				
				return component;
			}
		}

		/// <summary>
		/// Get error of correctness of this instance. If something is wrong
		/// with some fields or data, the method should return string containg
		/// reason. Otherwise, it should return null.
		/// </summary>
		/// <returns>
		/// Null if this instance is correct, string containing reason, if
		/// something is wrong.
		/// </returns>
		public override string GetCorrectnessError()
		{
			string s = base.GetCorrectnessError();
			if (s != null)
				return s;
				
			// Checks the prefab itself, so a binding error is reported before anything is
			// instantiated.
			T c = prefab.GetComponent<T>();
			if (c == null)
				return "prefab has no component " + typeof(T).FullName;
				
			return null;
		}
	}
}
