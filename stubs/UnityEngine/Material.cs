// Stand-in for the Unity engine (Shader, Material): not the engine itself, only what the project calls. Nothing is
// drawn; a shader is its name and a material keeps the shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of this name; every name is found, the same object each time.</summary>
        public static Shader Find(string name)
        {
            lock (shaders)
            {
                if (!shaders.TryGetValue(name, out var shader))
                    shaders[name] = shader = new Shader { name = name };
                return shader;
            }
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader?.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
        }

        public Shader shader { get; set; }

        public void SetColor(string propertyName, Color value) { }

        public void SetVector(string propertyName, Vector4 value) { }
    }
}
