/*
 * Swaps a renderable's shader between plain and masked variants when a mask announces itself. The
 * mask's shader name (Mask1 or Mask2) and the current shader name select a replacement from a
 * static two-level table. Every variant is found by name once and cached in a static field.
 * Subclasses expose their shader through CurrentShader, which is the only place the swap is
 * written. SuppressMask, or the serialized flag behind it, blocks later EnableMask and DisableMask
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Dallato.Interfaces;

namespace Dallato
{
	public abstract class MaskedContent : ColorableContent, Maskable
	{
		[SerializeField]
		private bool suppressMask = false;

		private static Shader opaqueShader = null;
		private static Shader transparentShader = null;
		private static Shader opaqueMasked1Shader = null;
		private static Shader opaqueMasked2Shader = null;
		private static Shader transparentMasked1Shader = null;
		private static Shader transparentMasked2Shader = null;
		private static Shader desaturateTransparentShader = null;
		private static Shader desaturateTransparentMaskedShader = null;
		private static Shader desaturateTransparentMasked2Shader = null;
		private static Shader fishLocked2 = null;
		
		private static Shader fishLocked2Mask1 = null;
		private static Shader textShader = null;
		private static Shader textShaderMask1 = null;
		private static Shader textShaderMask2 = null;
		private static Shader textShaderShadow = null;
		private static Shader textShaderShadowMask1 = null;
		private static Shader textShaderShadowMask2 = null;

		private static Shader transparentCircleShader = null;
		private static Shader transparentCircleMasked1Shader = null;
		private static Shader transparentCircleMasked2Shader = null;
		private static Shader mobileAdditive = null;
		private static Shader mobileAdditiveMask1 = null;
		private static Shader mobileAdditiveMask2 = null;
		private static Shader transparentRingShader = null;
		private static Shader transparentRingMasked1Shader = null;
		private static Shader transparentRingMasked2Shader = null;
		private static Shader ringShader = null;
		private static Shader ringMasked1Shader = null;
		private static Shader ringMasked2Shader = null;

		/// <summary>
		/// Outer key is the mask shader's name, inner key the current shader's name, and the value
		/// is the shader to switch to; it is built on first use.
		/// </summary>
		private static Dictionary<string, Dictionary<string, Shader>> complementingShaders = null;

		/// <summary>
		/// Flipped by each SwitchShader(Shader) call, so EnableMask and DisableMask only act when
		/// the state differs from the one requested.
		/// </summary>
		private bool maskEnabled = false;
		private Shader currentMaskShader = null;

		public static void SuppressMaskRecursive (GameObject root)
		{
			MaskedContent[] contents = root.GetComponentsInChildren<MaskedContent> (true);

			for (int i = 0; i < contents.Length; ++i)
			{
				contents[i].SuppressMask ();
			}
		}

		/// <summary>
		/// Sets the flag first, so any later EnableMask or DisableMask does nothing; if a mask is
		/// already on, the table lookup runs once more on the current shader, and for entries that
		/// map a masked shader back to a plain one this swaps it back.
		/// </summary>
		public void SuppressMask ()
		{
			suppressMask = true;

			if (maskEnabled)
			{
				SwitchShader ();
			}
		}

		/// <summary>
		/// Runs only when no mask is active and masking is not suppressed; a second call with
		/// another mask shader is ignored until DisableMask.
		/// </summary>
		public virtual void EnableMask (Shader maskShader)
		{
			if (!maskEnabled && !suppressMask)
			{
				SwitchShader (maskShader);
			}
		}

		/// <summary>
		/// Uses the same table as EnableMask, so unmasking depends on the table holding an entry
		/// that leads from the masked shader back to the plain one.
		/// </summary>
		public virtual void DisableMask (Shader maskShader)
		{
			if (maskEnabled && !suppressMask)
			{
				SwitchShader (maskShader);
			}
		}

		/// <summary>
		/// Records the mask shader before the lookup, since the parameterless SwitchShader and
		/// RefreshMask read currentMaskShader rather than taking it as an argument.
		/// </summary>
		private void SwitchShader (Shader maskShader)
		{
			maskEnabled = !maskEnabled;
			currentMaskShader = maskShader;
			SwitchShader ();
		}

		/// <summary>
		/// Repeats the lookup for the stored mask shader, for a CurrentShader that has been changed
		/// while the mask was on.
		/// </summary>
		public void RefreshMask ()
		{
			if (maskEnabled)
			{
				SwitchShader ();
			}
		}

		/// <summary>
		/// A null mask shader, a null current shader or a pair missing from the table leaves the
		/// shader unchanged. Example: mask "Dallato/Mask1" on "Dallato/Opaque" gives
		/// "Dallato/Opaque Mask1".
		/// </summary>
		private void SwitchShader ()
		{
			if (ContainsComplementingShader (currentMaskShader, this.CurrentShader))
			{
				CurrentShader = GetComplementingShader (currentMaskShader, this.CurrentShader);
			}
		}
	    
	    /// <summary>
	    /// Subclasses map this onto their own material or renderer; every swap in this class is
	    /// written through the setter.
	    /// </summary>
	    public abstract Shader CurrentShader { get; set; }

		private static Shader OpaqueShader
		{
			get
			{
				// Shader.Find returns null when no shader has that name, and the ?? then lets the
				// next access search again. The table below reads .name on each result, so every
				// one of these shaders must resolve.
				return opaqueShader ?? (opaqueShader = Shader.Find ("Dallato/Opaque"));
			}
		}

		private static Shader TransparentShader
		{
			get
			{
				return transparentShader ?? (transparentShader = Shader.Find ("Dallato/Transparent"));
			}
		}

		private static Shader OpaqueMasked1Shader
		{
			get
			{
				return opaqueMasked1Shader ?? (opaqueMasked1Shader = Shader.Find ("Dallato/Opaque Mask1"));
			}
		}

		private static Shader TransparentMasked1Shader
		{
			get
			{
				return transparentMasked1Shader ?? (transparentMasked1Shader = Shader.Find ("Dallato/Transparent Mask1"));
			}
		}

		private static Shader OpaqueMasked2Shader
		{
			get
			{
				return opaqueMasked2Shader ?? (opaqueMasked2Shader = Shader.Find ("Dallato/Opaque Mask2"));
			}
		}

		private static Shader TransparentMasked2Shader
		{
			get
			{
				return transparentMasked2Shader ?? (transparentMasked2Shader = Shader.Find ("Dallato/Transparent Mask2"));
			}
		}

		private static Shader DesaturateTransparent1Shader
		{
			get
			{
				return desaturateTransparentShader ?? (desaturateTransparentShader = Shader.Find ("Dallato/Desaturate Transparent"));
			}
		}

		private static Shader DesaturateTransparentMasked1Shader
		{
			get
			{
                return desaturateTransparentMaskedShader ?? 
					   (
							desaturateTransparentMaskedShader = Shader.Find ("Dallato/Desaturate TransparentMask1")
					   );
			}
		}

		private static Shader DesaturateTransparentMasked2Shader
		{
			get
			{                
				return desaturateTransparentMasked2Shader ?? (desaturateTransparentMasked2Shader = Shader.Find ("Dallato/Desaturate TransparentMask2"));
			}
		}

		private static Shader FishLocked2
		{
			get
			{
				return fishLocked2 ?? (fishLocked2 = Shader.Find ("Shader Forge/fishLocked2"));
			}
		}

		private static Shader TransparentRingShader
		{
			get
			{
				return transparentRingShader ?? (transparentRingShader = Shader.Find ("Dallato/Ring Transparent"));
			}
		}

		private static Shader TransparentRingMasked1Shader
		{
			get
			{
				return transparentRingMasked1Shader ?? (transparentRingMasked1Shader = Shader.Find ("Dallato/Ring TransparentMask1"));
			}
		}

		private static Shader TransparentRingMasked2Shader
		{
			get
			{
				return transparentRingMasked2Shader ?? (transparentRingMasked2Shader = Shader.Find ("Dallato/Ring TransparentMask2"));
			}
		}

		private static Shader RingShader
		{
			get
			{
				return ringShader ?? (ringShader = Shader.Find ("Dallato/Ring"));
			}
		}

		private static Shader RingMasked1Shader
		{
			get
			{
				return ringMasked1Shader ?? (ringMasked1Shader = Shader.Find ("Dallato/RingMask1"));
			}
		}

		private static Shader RingMasked2Shader
		{
			get
			{
				return ringMasked2Shader ?? (ringMasked2Shader = Shader.Find ("Dallato/RingMask2"));
			}
		}

		private static Shader TextShader
		{
			get
			{
				return textShader ?? (textShader = Shader.Find ("Dallato/TextShader"));
			}
		}

		private static Shader TextShaderMask1
		{
			get
			{
				return textShaderMask1 ?? (textShaderMask1 = Shader.Find ("Dallato/TextShaderMask1"));
			}
		}

		private static Shader TextShaderMask2
		{
			get
			{
				return textShaderMask2 ?? (textShaderMask2 = Shader.Find ("Dallato/TextShaderMask2"));
			}
		}

		private static Shader TextShaderShadow
		{
			get
			{
				return textShaderShadow ?? (textShaderShadow = Shader.Find ("Dallato/TextShaderShadow"));
			}
		}

		private static Shader TextShaderShadowMask1
		{
			get
			{
				return textShaderShadowMask1 ?? (textShaderShadowMask1 = Shader.Find ("Dallato/TextShaderShadowMask1"));
			}
		}

		private static Shader TextShaderShadowMask2
		{
			get
			{
				return textShaderShadowMask2 ?? (textShaderShadowMask2 = Shader.Find ("Dallato/TextShaderShadowMask2"));
			}
		}

		private static Shader MobileAdditive
		{
			get
			{
				return mobileAdditive ?? (mobileAdditive = Shader.Find ("Dallato/MobileAdditive"));
			}
		}

		private static Shader MobileAdditiveMask1
		{
			get
			{
				return mobileAdditiveMask1 ?? (mobileAdditiveMask1 = Shader.Find ("Dallato/MobileAdditiveMask1"));
			}
		}

		private static Shader MobileAdditiveMask2
		{
			get
			{
				return mobileAdditiveMask2 ?? (mobileAdditiveMask2 = Shader.Find ("Dallato/MobileAdditiveMask2"));
			}
		}

		/// <summary>
		/// Checks every level before indexing, because GetComplementingShader indexes directly and
		/// throws on a missing key.
		/// </summary>
		private static bool ContainsComplementingShader (Shader maskShader, Shader shader)
		{
			return (maskShader != null) && (shader != null)
		         && ComplementingShaders.ContainsKey (maskShader.name)
		         && ComplementingShaders[maskShader.name].ContainsKey (shader.name);
		}

		private static Shader GetComplementingShader (Shader maskShader, Shader shader)
		{
			return ComplementingShaders[maskShader.name][shader.name];
		}

		private static Dictionary<string, Dictionary<string, Shader>> ComplementingShaders
		{
			get
			{
				if (complementingShaders == null)
				{
					// The Mask2 table mirrors Mask1. Only Opaque and Transparent carry reverse
					// entries from their masked form back to plain; the other families map plain
					// to masked only. FishLocked2 maps to itself, so it matches the table but
					// keeps its shader.
					complementingShaders = new Dictionary<string, Dictionary<string, Shader>> ()
					{
						{
							"Dallato/Mask1", new Dictionary<string, Shader> ()
							{
								{ OpaqueShader.name, OpaqueMasked1Shader },
								{ TransparentShader.name, TransparentMasked1Shader },
								{ OpaqueMasked1Shader.name, OpaqueShader },
								{ TransparentMasked1Shader.name, TransparentShader },
								{ DesaturateTransparent1Shader.name, DesaturateTransparentMasked1Shader },
								{ FishLocked2.name, FishLocked2 },
								{ TextShader.name, TextShaderMask1 },
								{ TextShaderShadow.name, TextShaderShadowMask1 },
								{ MobileAdditive.name, MobileAdditiveMask1 },
								{ TransparentRingShader.name, TransparentRingMasked1Shader },
								{ RingShader.name, RingMasked1Shader }
							}
						},
						{
							"Dallato/Mask2", new Dictionary<string, Shader> () {
								{ OpaqueShader.name, OpaqueMasked2Shader },
								{ TransparentShader.name, TransparentMasked2Shader },
								{ OpaqueMasked2Shader.name, OpaqueShader },
								{ TransparentMasked2Shader.name, TransparentShader },
								{ DesaturateTransparent1Shader.name, DesaturateTransparentMasked2Shader },
								{ FishLocked2.name, FishLocked2 },
								{ TextShader.name, TextShaderMask2 },
								{ TextShaderShadow.name, TextShaderShadowMask2 },
								{ MobileAdditive.name, MobileAdditiveMask2 },
								{ TransparentRingShader.name, TransparentRingMasked2Shader },
								{ RingShader.name, RingMasked2Shader }
							}
						}
					};
				}

				return complementingShaders;
			}
		}
	}
}
