/*
 * When play starts, pushes this quad's material shader to every Maskable under its object,
 * inactive ones included, and may also build a gesture mask; EnableThisMask repeats the push on
 * demand.
 */
using UnityEngine;
using Dallato.Interfaces;

namespace Dallato
{
	public class Mask : QuadContent
	{
		[SerializeField]
		private bool genereateGestureMask = true;

		void Start ()
		{
            if (Application.isPlaying)
            {
				EnableMask (gameObject, material.shader);

				if (genereateGestureMask)
				{
					Util.GetGestureMask (gameObject);
				}
			}
		}

		public void EnableThisMask ()
		{
			EnableMask (gameObject, material.shader);
		}

		public static void EnableMask (GameObject nodeObject, Shader maskShader)
		{
			Maskable[] maskableComponents = nodeObject.GetComponentsInChildren<Maskable> (true);

			foreach (Maskable maskable in maskableComponents)
			{
				maskable.EnableMask (maskShader);
			}
		}
	}
}
