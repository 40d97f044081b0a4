/*
 * Byte buffer with independent read and write cursors over one MemoryStream, used first-in
 * first-out. Write methods append at mWritePos, Read methods consume from mReadPos, and Length is
 * the unread span between them. Primitives are encoded with BitConverter in the machine's byte
 * order, and strings as an int length plus UTF-8 bytes. Shrink drops consumed bytes by copying the
 * unread tail into a fresh stream.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class BinaryStream
{
	private int mReadPos;
	private int mWritePos;
	private MemoryStream mStream;

	public BinaryStream()
	{
		mStream = new MemoryStream();
		mReadPos = 0;
		mWritePos = 0;
	}

	private byte[] GetBuffer()
	{
		return mStream.GetBuffer();
	}

	public void Write(byte[] buf, int offset, int count)
	{
		if (count == 0)
		{
			return;
		}

		mStream.Position = mWritePos;
		mStream.Write(buf, offset, count);
		mWritePos += count;
	}

	public void Write(BinaryStream other, int count)
	{
		if (count == 0)
		{
			return;
		}

		mStream.Position = mWritePos;
		// Copies count bytes starting at the other stream's read cursor without advancing that
		// cursor; GetBuffer exposes the backing array directly.
		mStream.Write(other.mStream.GetBuffer(), other.mReadPos, count);
		mWritePos += count;
	}

	public void Read(byte[] buf, int offset, int count)
	{
		if (count == 0)
		{
			return;
		}

		mStream.Position = mReadPos;
		mStream.Read(buf, offset, count);
		mReadPos += count;
	}

	public int Length
	{
		// Bytes written but not yet read: after writing 10 and reading 4 it is 6.
		get { return mWritePos - mReadPos; }
	}

    public char ReadChar()
    {
        // Typed reads decode straight from the backing array at mReadPos, so the MemoryStream's
        // Position is not used. Each read advances the cursor by the size it decoded: 2 for char,
        // 4 for int.
        char val = System.BitConverter.ToChar(mStream.GetBuffer(), mReadPos);
        mReadPos += 2;
        return val;
    }

	public short ReadInt16()
	{
		short val = System.BitConverter.ToInt16(mStream.GetBuffer(), mReadPos);
		mReadPos += 2;
        return val;
    }
	public ushort ReadUInt16()
	{
		ushort val = System.BitConverter.ToUInt16(mStream.GetBuffer(), mReadPos);
		mReadPos += 2;
		return val;
	}

	public int ReadInt32()
	{
		int val = System.BitConverter.ToInt32(mStream.GetBuffer(), mReadPos);
		mReadPos += 4;
		return val;
	}

	public long ReadInt64()
	{
		long val = System.BitConverter.ToInt64(mStream.GetBuffer(), mReadPos);
		mReadPos += 8;
		return val;
	}

	public uint ReadUInt32()
	{
		uint val = System.BitConverter.ToUInt32(mStream.GetBuffer(), mReadPos);
		mReadPos += 4;
		return val;
	}

	public float ReadSingle()
	{
		float val = System.BitConverter.ToSingle(mStream.GetBuffer(), mReadPos);
		mReadPos += 4;
		return val;
	}

	public string ReadString()
	{
		int len = ReadInt32();
		// The 4-byte prefix has already been consumed, so Length counts only the bytes after it.
		// Writing "hi" stores 2 and then two bytes, and here len 2 ≤ Length 2 passes.
		if (len < 0 || len > Length)
		{
			throw new EndOfStreamException();
		}
		string str = System.Text.Encoding.UTF8.GetString(mStream.GetBuffer(), mReadPos, len);
		mReadPos += len;
		return str;
	}

	public Vector3 ReadVector3()
	{
		Vector3 val;
		val.x = ReadSingle();
		val.y = ReadSingle();
		val.z = ReadSingle();
		return val;
	}

	/// <summary>
	/// The out-parameter overloads return this so reads can be chained, e.g. s.Read(out a).Read(out
	/// b).
	/// </summary>
	public BinaryStream Read(out int d)
	{
		d = ReadInt32();
		return this;
	}

	public BinaryStream Read(out float d)
	{
		d = ReadSingle();
		return this;
	}

	public BinaryStream Read(out uint d)
	{
		d = ReadUInt32();
		return this;
	}

    public BinaryStream Read(out char d)
    {
        d = ReadChar();
        return this;
    }

	public BinaryStream Read(out short d)
	{
		d = ReadInt16();
		return this;
	}

	public BinaryStream Read(out ushort d)
	{
		d = ReadUInt16();
		return this;
	}

	public BinaryStream Read(out string d)
	{
		d = ReadString();
		return this;
	}

	public void ReadSkip(int sizeInByte)
	{
		mReadPos += sizeInByte;
	}

	public BinaryStream Write(Vector3 d)
	{
		// Three 4-byte floats in x, y, z order, matching ReadVector3.
		Write(d.x).Write(d.y).Write(d.z);
		return this;
	}

	public BinaryStream Write(char d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 2);
		return this;
	}
    public BinaryStream Write(short d)
	{
		Write(System.BitConverter.GetBytes(d), 0 ,2);
		return this;
	}
	public BinaryStream Write(int d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 4);
		return this;
	}

	public BinaryStream Write(long d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 8);
		return this;
	}

	public BinaryStream Write(uint d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 4);
		return this;
	}

	public BinaryStream Write(float d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 4);
		return this;
	}

	public BinaryStream Write(double d)
	{
		Write(System.BitConverter.GetBytes(d), 0, 8);
		return this;
	}

	public BinaryStream Write(string d)
	{
		byte[] buffer = System.Text.Encoding.UTF8.GetBytes(d);
		Write(buffer.Length);
		Write(buffer, 0, buffer.Length);
		return this;
	}

	public void AddReadPos(int offset)
	{
		mReadPos += offset;
	}

	public void Shrink()
	{
		if (Length > 0)
		{
			BinaryStream tempStream = new BinaryStream();
			tempStream.Write(this, Length);
			mStream = tempStream.mStream;
			// With mWritePos 10 and mReadPos 4, the new stream holds 6 bytes, the write cursor
			// becomes 6 and the read cursor 0. When nothing is unread, the old stream is kept and
			// both cursors are reset so it is overwritten.
			mWritePos = mWritePos - mReadPos;
			mReadPos = 0;
		}
		else
		{
			mWritePos = 0;
			mReadPos = 0;
		}
	}

	public void DebugMsg()
	{
		string log = "data:";
		for (int i = 0; i < Length; i++)
		{
			if ((i % 9) == 8)
			{
				log = "data:";
			}
			else
			{
				var stream = mStream.ToArray();
				log += (stream[mReadPos + i]) + " ";
            }
		}
	}
}
