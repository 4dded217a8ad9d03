using System;
using System.IO;
using System.Text;
using Xunit;

namespace Tests.VCDiff
{
    public class VCDiffDecoderTests
    {
        // Deltas made by xdelta3 (-e -S none -A): with its Adler-32 window checksum; "text" uses the near
        // cache and an ADD+COPY code, "repeat" RUNs and overlapping copies from the target, "blocks" the same cache.
        [Theory]
        [InlineData("text")]
        [InlineData("repeat")]
        [InlineData("blocks")]
        public void XDelta3DeltasDecodeToTheirTargets(string name)
        {
            Assert.Equal(Fixture(name + ".target"), Decode(Fixture(name + ".source"), Fixture(name + ".delta")));
        }

        [Fact]
        public void VcdTargetWindowCopiesFromWhatEarlierWindowsDecoded()
        {
            byte[] delta =
            {
                0xD6, 0xC3, 0xC4, 0x00, 0x00,
                // Window 1, no segment: ADD "abcdef".
                0x00, 12, 6, 0x00, 6, 1, 0, (byte)'a', (byte)'b', (byte)'c', (byte)'d', (byte)'e', (byte)'f', 7,
                // Window 2, VCD_TARGET segment of 3 bytes at 2: COPY 3 from address 0.
                0x02, 3, 2, 8, 3, 0x00, 0, 2, 1, 19, 3, 0,
            };
            Assert.Equal("abcdefcde", Encoding.ASCII.GetString(Decode(new byte[0], delta)));
        }

        [Fact]
        public void CorruptDeltasThrow()
        {
            byte[] source = Fixture("text.source");
            byte[] delta = Fixture("text.delta");

            // A changed ADD byte decodes, but fails the window's Adler-32.
            byte[] altered = (byte[])delta.Clone();
            altered[Encoding.ASCII.GetString(delta).IndexOf("said", StringComparison.Ordinal) + 2] = (byte)'n';
            Assert.Throws<InvalidDataException>(() => Decode(source, altered));

            byte[] truncated = new byte[delta.Length - 1];
            Array.Copy(delta, truncated, truncated.Length);
            Assert.Throws<InvalidDataException>(() => Decode(source, truncated));
        }

        private static byte[] Decode(byte[] source, byte[] delta)
        {
            var output = new MemoryStream();
            VCDiffDecoder.Decode(source, delta, output);
            return output.ToArray();
        }

        private static byte[] Fixture(string name)
        {
            return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", "vcdiff", name));
        }
    }
}
