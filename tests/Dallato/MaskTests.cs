using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    public class MaskTests
    {
        private static T Content<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.AddComponent<Widget>();
            return go.AddComponent<T>();
        }

        [Fact]
        public void ContentBelowAMaskIsSwitchedToTheMaskedShaders()
        {
            var root = new GameObject("mask");
            try
            {
                var area = root.AddComponent<Widget>();
                area.volume.Width = 100;
                area.volume.Height = 60;
                var mask = root.AddComponent<Mask>();
                // The mask's shader name, Mask2, is appended to each content shader's name.
                mask.material = new Material(Shader.Find("Dallato/Mask2"));

                var quad = Content<QuadContent>(root, "quad");
                quad.material = new Material(Shader.Find("Dallato/Transparent"));
                var hidden = Content<QuadContent>(root, "hidden");
                hidden.material = new Material(Shader.Find("Dallato/Opaque"));
                // Inactive content is switched as well.
                hidden.gameObject.SetActive(false);
                var suppressed = Content<QuadContent>(root, "suppressed");
                suppressed.material = quad.material;
                // Excluded from masking, so it keeps Dallato/Transparent below although it starts
                // with quad's material.
                MaskedContent.SuppressMaskRecursive(suppressed.gameObject);
                var text = Content<TextContent>(root, "text");
                text.Text = "masked";

                // The shaders are switched on a frame, not when the mask is added.
                Engine.Frame(0.02f);

                Assert.Equal("Dallato/Transparent Mask2", quad.material.shader.name);
                Assert.Equal("Dallato/Opaque Mask2", hidden.material.shader.name);
                Assert.Equal("Dallato/Transparent", suppressed.material.shader.name);
                // Text gets its own masked text shader instead of the appended name.
                Assert.Equal("Dallato/TextShaderMask2", text.GetComponent<Renderer>().material.shader.name);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
