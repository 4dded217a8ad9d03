using UnityEngine;

namespace Dallato.Interfaces
{
    /// <summary>
    /// Something drawn that a mask above it can clip, by switching it to the shader that
    /// complements the mask's shader.
    /// </summary>
    public interface Maskable
    {
        void EnableMask(Shader maskShader);
    }
}
