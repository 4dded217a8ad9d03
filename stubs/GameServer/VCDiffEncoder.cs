// Part of the game server stand-in: makes the VCDIFF deltas (RFC 3284) that model/content and model/lockit answer with.
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    /// <summary>
    /// Encodes target against source as one VCDIFF window over the whole source, default code table.
    /// A greedy matcher: at each target position the longest match of a 4-byte block found in the
    /// source or in the target so far becomes a COPY; bytes without a match gather into an ADD.
    /// </summary>
    public static class VCDiffEncoder
    {
        private const int MinMatch = 4;

        public static byte[] Encode(byte[] source, byte[] target)
        {
            var data = new MemoryStream();
            var inst = new MemoryStream();
            var addr = new MemoryStream();

            var sourceBlocks = new Dictionary<int, int>();
            for (int i = 0; i + MinMatch <= source.Length; i++)
            {
                sourceBlocks.TryAdd(Block(source, i), i);
            }
            var targetBlocks = new Dictionary<int, int>();

            int pendingAdd = 0;
            int pos = 0;
            while (pos < target.Length)
            {
                int bestLength = 0, bestAddress = 0;
                if (pos + MinMatch <= target.Length)
                {
                    int block = Block(target, pos);
                    if (sourceBlocks.TryGetValue(block, out int s))
                    {
                        int length = 0;
                        while (s + length < source.Length && pos + length < target.Length && source[s + length] == target[pos + length])
                        {
                            length++;
                        }
                        bestLength = length;
                        bestAddress = s;
                    }
                    if (targetBlocks.TryGetValue(block, out int t))
                    {
                        // May run over pos: the decoder copies byte by byte, so an overlapping copy repeats.
                        int length = 0;
                        while (pos + length < target.Length && target[t + length] == target[pos + length])
                        {
                            length++;
                        }
                        if (length > bestLength)
                        {
                            bestLength = length;
                            bestAddress = source.Length + t;
                        }
                    }
                }

                if (bestLength < MinMatch)
                {
                    bestLength = 1;
                    pendingAdd++;
                }
                else
                {
                    FlushAdd(target, pos, ref pendingAdd, data, inst);
                    // COPY in VCD_SELF mode: the address as it is.
                    if (bestLength <= 18)
                    {
                        inst.WriteByte((byte)(19 + bestLength - 3));
                    }
                    else
                    {
                        inst.WriteByte(19);
                        WriteInt(inst, bestLength);
                    }
                    WriteInt(addr, bestAddress);
                }
                for (int end = pos + bestLength; pos < end; pos++)
                {
                    if (pos + MinMatch <= target.Length)
                    {
                        targetBlocks[Block(target, pos)] = pos;
                    }
                }
            }
            FlushAdd(target, pos, ref pendingAdd, data, inst);

            var window = new MemoryStream();
            WriteInt(window, target.Length);
            window.WriteByte(0); // Delta_Indicator: no compressed sections
            WriteInt(window, (int)data.Length);
            WriteInt(window, (int)inst.Length);
            WriteInt(window, (int)addr.Length);
            data.WriteTo(window);
            inst.WriteTo(window);
            addr.WriteTo(window);

            var delta = new MemoryStream();
            delta.Write(new byte[] { 0xD6, 0xC3, 0xC4, 0x00, 0x00 }, 0, 5);
            if (source.Length > 0)
            {
                delta.WriteByte(0x01); // VCD_SOURCE: the whole source is the segment
                WriteInt(delta, source.Length);
                WriteInt(delta, 0);
            }
            else
            {
                delta.WriteByte(0x00);
            }
            WriteInt(delta, (int)window.Length);
            window.WriteTo(delta);
            return delta.ToArray();
        }

        private static int Block(byte[] bytes, int at)
        {
            return bytes[at] | bytes[at + 1] << 8 | bytes[at + 2] << 16 | bytes[at + 3] << 24;
        }

        /// <summary>Writes the ADD for the pendingAdd bytes that end before pos.</summary>
        private static void FlushAdd(byte[] target, int pos, ref int pendingAdd, MemoryStream data, MemoryStream inst)
        {
            if (pendingAdd == 0)
            {
                return;
            }
            if (pendingAdd <= 17)
            {
                inst.WriteByte((byte)(1 + pendingAdd));
            }
            else
            {
                inst.WriteByte(1);
                WriteInt(inst, pendingAdd);
            }
            data.Write(target, pos - pendingAdd, pendingAdd);
            pendingAdd = 0;
        }

        /// <summary>RFC 3284 integer: base-128, most significant digit first, high bit set on all but the last.</summary>
        private static void WriteInt(Stream stream, int value)
        {
            var digits = new Stack<byte>();
            digits.Push((byte)(value & 0x7F));
            while ((value >>= 7) != 0)
            {
                digits.Push((byte)(value & 0x7F | 0x80));
            }
            foreach (byte b in digits)
            {
                stream.WriteByte(b);
            }
        }
    }
}
