using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// A quad filling the widget, drawn with a material.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Quad Content")]
    public class QuadContent : MaskedContent
    {
        public Material material;

        /// <summary>
        /// Setting the shader gives the quad its own copy of the material, so other quads that
        /// share the material keep their shader.
        /// </summary>
        public override Shader CurrentShader
        {
            get { return material != null ? material.shader : null; }
            set
            {
                material = new Material(material);
                material.shader = value;
            }
        }

        public override void ReloadContent()
        {
        }
    }
}
