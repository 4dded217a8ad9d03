// Stand-in for the VCDIFF decoder library the game used: decodes RFC 3284 deltas with the default code table.
using System;
using System.IO;

/// <summary>
/// Applies a VCDIFF delta (RFC 3284) to the source bytes and writes the target. Supports windows
/// copying from the source (VCD_SOURCE) or from earlier target (VCD_TARGET), the Adler-32 window
/// checksum that xdelta3 and open-vcdiff add, and the application header xdelta3 may write.
/// Secondary compression, custom code tables and compressed sections are rejected. Invalid input throws.
/// </summary>
public static class VCDiffDecoder
{
    private const byte VCD_APPHEADER = 0x04;
    private const byte VCD_SOURCE = 0x01, VCD_TARGET = 0x02, VCD_ADLER32 = 0x04;
    private const int NOOP = 0, ADD = 1, RUN = 2, COPY = 3;
    private const int NearSize = 4, SameSize = 3;

    private static readonly Instruction[] CodeTable = BuildDefaultCodeTable();

    private struct Instruction
    {
        public int Type1, Size1, Mode1, Type2, Size2, Mode2;
    }

    public static void Decode(byte[] source, byte[] delta, Stream output)
    {
        var reader = new Reader(delta, 0, delta.Length);
        if (reader.Byte() != 0xD6 || reader.Byte() != 0xC3 || reader.Byte() != 0xC4 || reader.Byte() != 0x00)
        {
            throw new InvalidDataException("Not a VCDIFF delta");
        }
        int hdrIndicator = reader.Byte();
        if ((hdrIndicator & ~VCD_APPHEADER) != 0)
        {
            throw new NotSupportedException("VCDIFF secondary compression and custom code tables are not supported");
        }
        if ((hdrIndicator & VCD_APPHEADER) != 0)
        {
            reader.Skip(reader.Int());
        }

        var target = new MemoryStream();
        while (!reader.AtEnd)
        {
            DecodeWindow(reader, source, target);
        }
        target.Position = 0;
        target.CopyTo(output);
    }

    private static void DecodeWindow(Reader reader, byte[] source, MemoryStream target)
    {
        int winIndicator = reader.Byte();
        if ((winIndicator & ~0x07) != 0 || (winIndicator & (VCD_SOURCE | VCD_TARGET)) == (VCD_SOURCE | VCD_TARGET))
        {
            throw new InvalidDataException("Bad VCDIFF window indicator");
        }
        byte[] segmentFrom = null;
        int segmentLength = 0, segmentPosition = 0;
        if ((winIndicator & (VCD_SOURCE | VCD_TARGET)) != 0)
        {
            segmentLength = reader.Int();
            segmentPosition = reader.Int();
            // With VCD_TARGET the segment lies in the target decoded by the earlier windows.
            segmentFrom = (winIndicator & VCD_SOURCE) != 0 ? source : target.ToArray();
            if ((long)segmentPosition + segmentLength > segmentFrom.Length)
            {
                throw new InvalidDataException("VCDIFF source segment out of range");
            }
        }

        int encodingLength = reader.Int();
        var window = new Reader(reader.Data, reader.Position, encodingLength);
        reader.Skip(encodingLength);
        int targetLength = window.Int();
        if (window.Byte() != 0)
        {
            throw new NotSupportedException("Compressed VCDIFF sections are not supported");
        }
        int dataLength = window.Int();
        int instLength = window.Int();
        int addrLength = window.Int();
        uint checksum = 0;
        if ((winIndicator & VCD_ADLER32) != 0)
        {
            checksum = (uint)(window.Byte() << 24 | window.Byte() << 16 | window.Byte() << 8 | window.Byte());
        }
        if ((long)dataLength + instLength + addrLength != window.Remaining)
        {
            throw new InvalidDataException("VCDIFF section lengths do not match the window");
        }
        var data = new Reader(window.Data, window.Position, dataLength);
        var inst = new Reader(window.Data, window.Position + dataLength, instLength);
        var addr = new Reader(window.Data, window.Position + dataLength + instLength, addrLength);

        // The address space: the source segment, then the target window built so far.
        var output = new byte[targetLength];
        int outPos = 0;
        var near = new int[NearSize];
        int nextNear = 0;
        var same = new int[SameSize * 256];

        while (!inst.AtEnd)
        {
            Instruction code = CodeTable[inst.Byte()];
            for (int half = 0; half < 2; half++)
            {
                int type = half == 0 ? code.Type1 : code.Type2;
                if (type == NOOP)
                {
                    continue;
                }
                int size = half == 0 ? code.Size1 : code.Size2;
                int mode = half == 0 ? code.Mode1 : code.Mode2;
                if (size == 0)
                {
                    size = inst.Int();
                }
                if (size > targetLength - outPos)
                {
                    throw new InvalidDataException("VCDIFF instruction runs past the target window");
                }
                if (type == ADD)
                {
                    int at = data.Position;
                    data.Skip(size);
                    Array.Copy(data.Data, at, output, outPos, size);
                }
                else if (type == RUN)
                {
                    byte b = data.Byte();
                    for (int i = 0; i < size; i++)
                    {
                        output[outPos + i] = b;
                    }
                }
                else
                {
                    int here = segmentLength + outPos;
                    int address;
                    if (mode == 0)
                    {
                        address = addr.Int();
                    }
                    else if (mode == 1)
                    {
                        address = here - addr.Int();
                    }
                    else if (mode < 2 + NearSize)
                    {
                        address = near[mode - 2] + addr.Int();
                    }
                    else
                    {
                        address = same[(mode - 2 - NearSize) * 256 + addr.Byte()];
                    }
                    if (address < 0 || address >= here)
                    {
                        throw new InvalidDataException("VCDIFF copy address out of range");
                    }
                    near[nextNear] = address;
                    nextNear = (nextNear + 1) % NearSize;
                    same[address % (SameSize * 256)] = address;

                    // Byte by byte: a copy from the target may overlap the bytes it writes.
                    for (int i = 0; i < size; i++)
                    {
                        int from = address + i;
                        output[outPos + i] = from < segmentLength ? segmentFrom[segmentPosition + from] : output[from - segmentLength];
                    }
                }
                outPos += size;
            }
        }
        if (outPos != targetLength || !data.AtEnd || !addr.AtEnd)
        {
            throw new InvalidDataException("VCDIFF window does not decode to its target length");
        }
        if ((winIndicator & VCD_ADLER32) != 0 && Adler32(output) != checksum)
        {
            throw new InvalidDataException("VCDIFF window checksum mismatch");
        }
        target.Write(output, 0, output.Length);
    }

    private static uint Adler32(byte[] bytes)
    {
        uint a = 1, b = 0;
        foreach (byte x in bytes)
        {
            a = (a + x) % 65521;
            b = (b + a) % 65521;
        }
        return b << 16 | a;
    }

    // RFC 3284 section 5.6.
    private static Instruction[] BuildDefaultCodeTable()
    {
        var table = new Instruction[256];
        int i = 0;
        table[i++] = new Instruction { Type1 = RUN };
        for (int size = 0; size <= 17; size++)
        {
            table[i++] = new Instruction { Type1 = ADD, Size1 = size };
        }
        for (int mode = 0; mode < 9; mode++)
        {
            table[i++] = new Instruction { Type1 = COPY, Mode1 = mode };
            for (int size = 4; size <= 18; size++)
            {
                table[i++] = new Instruction { Type1 = COPY, Size1 = size, Mode1 = mode };
            }
        }
        for (int mode = 0; mode < 6; mode++)
        {
            for (int addSize = 1; addSize <= 4; addSize++)
            {
                for (int copySize = 4; copySize <= 6; copySize++)
                {
                    table[i++] = new Instruction { Type1 = ADD, Size1 = addSize, Type2 = COPY, Size2 = copySize, Mode2 = mode };
                }
            }
        }
        for (int mode = 6; mode < 9; mode++)
        {
            for (int addSize = 1; addSize <= 4; addSize++)
            {
                table[i++] = new Instruction { Type1 = ADD, Size1 = addSize, Type2 = COPY, Size2 = 4, Mode2 = mode };
            }
        }
        for (int mode = 0; mode < 9; mode++)
        {
            table[i++] = new Instruction { Type1 = COPY, Size1 = 4, Mode1 = mode, Type2 = ADD, Size2 = 1 };
        }
        return table;
    }

    /// <summary>Reads bytes and RFC 3284 integers from a slice of the delta; reading past the slice throws.</summary>
    private class Reader
    {
        public readonly byte[] Data;
        public int Position;
        private readonly int end;

        public Reader(byte[] data, int start, int length)
        {
            if (length < 0 || (long)start + length > data.Length)
            {
                throw new InvalidDataException("VCDIFF delta is truncated");
            }
            Data = data;
            Position = start;
            end = start + length;
        }

        public bool AtEnd => Position >= end;
        public int Remaining => end - Position;

        public byte Byte()
        {
            if (Position >= end)
            {
                throw new InvalidDataException("VCDIFF delta is truncated");
            }
            return Data[Position++];
        }

        public void Skip(int count)
        {
            if (count < 0 || count > end - Position)
            {
                throw new InvalidDataException("VCDIFF delta is truncated");
            }
            Position += count;
        }

        /// <summary>Base-128, most significant digit first, the high bit marking that more digits follow.</summary>
        public int Int()
        {
            long value = 0;
            byte b;
            do
            {
                b = Byte();
                value = value << 7 | (uint)(b & 0x7F);
                if (value > int.MaxValue)
                {
                    throw new InvalidDataException("VCDIFF integer overflows");
                }
            }
            while ((b & 0x80) != 0);
            return (int)value;
        }
    }
}
