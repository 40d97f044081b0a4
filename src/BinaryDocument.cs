/*
 * Serializes a tree of keyed values into a byte array and reads values back from such an array. A
 * node built with only a key collects writes: each put records hash(key) → current offset in _data
 * and appends the value to a memory buffer, while putChild and putChildren register nested nodes.
 * toByte encodes the children recursively, then emits a header of (hash, offset) pairs followed by
 * the payload. A node built from bytes parses that header and answers each get by seeking its
 * payload stream to the recorded offset, or returns the caller's default when the hash is absent.
 * Writing and reading use separate node instances, and Test runs one full round trip.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using System.Text;


public class BinaryDocument : Document
{

    /// <summary>
    /// Round trip: fills a node with scalars, an int array, a string, one child and three children,
    /// serializes it with toByte, parses the bytes into node2 and logs each value. The float 5f
    /// goes through the double overloads on both sides, "ar" logs 7 from index 1, and "str2" was
    /// never put, so its get returns the default "str2".
    /// </summary>
    public static void Test()
    {
        BinaryDocument.BinaryNode node = new BinaryDocument.BinaryNode(string.Empty);

        node.put("xf", 1234);
        node.put("lash", (long)4);
        node.put("what", 5f);

        int[] arg03 = new int[3];
        arg03[1] = 7;
        node.put("ar", arg03);
        node.put("str", "hahaha");


        Document.SNode child = node.putChild("child");
        child.put("child_aaa", 1);

        Document.SNode[] children = node.putChildren("children", 3);
        children[0].put("children_aaa", 5);

        byte[] data = node.toByte();

        BinaryDocument.BinaryNode node2 = new BinaryDocument.BinaryNode(string.Empty, data);
        Debug.Log(node2.get("xf", 0));
        Debug.Log(node2.get("lash", (long)0));
        Debug.Log(node2.get("what", 0f));
        Debug.Log(node2.get("ar", new int[0])[1]);
        Debug.Log(node2.get("str", string.Empty));
        Debug.Log(node2.get("str2", "str2"));

        child = node2.getChild("child");
        Debug.Log(child.get("child_aaa", 0));

        children = node2.getChildren("children");
        Debug.Log(children[0].get("children_aaa", 0));
    }

    public class BinaryNode : Document.SNode
    {

        /// <summary>
        /// Writer-side buffer. Values are appended here in put order and child payloads are
        /// appended later by toByte, so every offset stored in _data is a position within this
        /// stream. Only the key-only constructor creates it.
        /// </summary>
        private MemoryStream _outputStream;
        private BinaryWriter _output;

        /// <summary>
        /// Reader-side view of the bytes after the header, so position 0 is the first payload byte
        /// and _data offsets can be used unchanged.
        /// </summary>
        private MemoryStream _inputStream;


        /// <summary>
        /// Added to every stored offset when seeking; both byte constructors set it to 0.
        /// </summary>
        private int _offset;
        /// <summary>
        /// Maps hash(key) to the byte offset of that key's value inside the payload. Because
        /// Dictionary.Add is used, putting two keys with equal hashes, including the same key
        /// twice, throws ArgumentException.
        /// </summary>
        private Dictionary<int, int> _data;//子节点key数据位置

        private string _key;
        /// <summary>
        /// Child nodes by key, each holding either a single BinaryNode (putChild) or a BinaryNode[]
        /// (putChildren). toByte uses the runtime type to pick the encoding. Only the key-only
        /// constructor creates this map.
        /// </summary>
        private Dictionary<string, object> children;

        /// <summary>
        /// 是否输出
        /// </summary>
        private bool isOutput;

        private BinaryReader _input;



        /**
        * 构造函数1
        * @param key
        */
        public BinaryNode(string key)
        {
            // Writing node: empty index, children map and output buffer. The reading fields are
            // left unset, so values are read back through a node built from the bytes toByte
            // returns.
            _key = key;
            _data = new Dictionary<int, int>();
            children = new Dictionary<string, object>();

            _outputStream = new MemoryStream();
            _output = new BinaryWriter(_outputStream);

            isOutput = true;
        }


        /**
* 构造函数3
* @param key
* @param data
*/
        public BinaryNode(string key, byte[] data)
        {
            // Parses a buffer produced by toByte: an int count, then count pairs of (hash, offset)
            // ints, then the payload. For a node with three values the header is 4 + 3×8 = 28
            // bytes, and the payload view starts at data[28].
            _key = key;

            _data = new Dictionary<int, int>();
            MemoryStream ms = new MemoryStream(data);
            BinaryReader input = new BinaryReader(ms);
            int sourceLength = data.Length;

            int len = input.ReadInt32();

            for (int i = 0; i < len; i++)
            {
                int k = input.ReadInt32();
                int v = input.ReadInt32();
                _data.Add(k, v);
            }
            // Exposes only the bytes after the header, so _data offsets index straight into
            // _inputStream.
            _inputStream = new MemoryStream(data, (int)ms.Position, sourceLength - (int)ms.Position);
            _input = new BinaryReader(_inputStream);
            _offset = 0;
        }

        /**
         * 构造函数4
         * @param key
         * @param data
         */



        public BinaryNode(string key, byte[] data, int offset, int length)
        {
            // Same parsing as the two-argument constructor, but confined to data[offset ..
            // offset+length). getChild and getChildren use it to open a child embedded in the
            // parent's payload.
            _key = key;

            _data = new Dictionary<int, int>();
            MemoryStream ms = new MemoryStream(data, offset, (int)length);
            BinaryReader input = new BinaryReader(ms);
            int sourceLength = length;

            int len = input.ReadInt32();

            for (int i = 0; i < len; i++)
            {
                int k = input.ReadInt32();
                int v = input.ReadInt32();
                _data.Add(k, v);
            }
            // ms.Position is relative to the slice, so offset is added to turn it into an index
            // into data; the remaining length excludes the header already consumed.
            _inputStream = new MemoryStream(data, (int)ms.Position + offset, sourceLength - (int)ms.Position);
            _input = new BinaryReader(_inputStream);
            _offset = 0;
        }





        /**
         * 取得节点名
         * @return 节点名
         */
        public override string key()
        {
            return _key;
        }



        /// <summary>
        /// Folds the key's characters into an int: each char times 31 is XORed with (len − i + 1),
        /// and the results are summed; * binds tighter than ^. For "ab" (len 2): 97×31 = 3007 ^ 3 =
        /// 3004, 98×31 = 3038 ^ 2 = 3036, total 6040. A null key hashes to 0. Only this number is
        /// stored, never the key text.
        /// </summary>
        private int hash(string key)
        {
            int h = 0;

            if (key == null)
            {
                return 0;
            }

            int len = key.Length;
            for (int i = 0; i < key.Length; i++)
            {
                h += (key[i]) * 31 ^ (len - i + 1);
            }
            return h;
        }

        /// <summary>
        /// Bounds a length prefix read from the stream. count must be non-negative and at most the
        /// remaining bytes divided by elementSize, otherwise EndOfStreamException is thrown. With
        /// 12 bytes left and elementSize 4, counts 0..3 pass and 4 throws. Getters call it before
        /// allocating an array.
        /// </summary>
        private int CheckCount(int count, int elementSize)
        {
            if (count < 0 || count > (_inputStream.Length - _inputStream.Position) / elementSize)
            {
                throw new EndOfStreamException();
            }
            return count;
        }

        public override void put(string key, int v)
        {
            // The offset is recorded before writing, so it points at this value's first byte.
            // Every scalar put follows this pattern, writing 4 bytes for int, 8 for long and
            // double, and 1 for bool.
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                _output.Write(v);
            }
            catch (System.IO.IOException e)
            {
            }
        }

        public override void put(string key, long v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                _output.Write(v);
            }
            catch (System.IO.IOException e)
            {
            }
        }

        public override void put(string key, double v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                _output.Write(v);
            }
            catch (System.IO.IOException e)
            {
            }
        }

        public override void put(string key, bool v)
        {
            // Stored as one byte, 1 or 0; the bool get treats exactly 1 as true.
            byte b = (byte)(v ? 1 : 0);
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                _output.Write(b);

            }
            catch (System.IO.IOException e)
            {
            }
        }

        public override void put(string key, string v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                // A null string is written as an empty one: a 4-byte byte length, then the UTF-8
                // bytes, so "hi" takes 6 bytes.
                byte[] b1 = Encoding.UTF8.GetBytes(v ?? string.Empty);
                _output.Write(b1.Length);
                _output.Write(b1);

            }
            catch (Exception e)
            {
            }
        }

        public override void put(string key, int[] v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                // The prefix is the byte length, not the element count: 3 ints write 12, and the
                // int[] get shifts right by 2 to recover 3.
                _output.Write(v.Length * 4);
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (System.IO.IOException e)
            {
            }
        }

        public override void put(string key, long[] v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                // Byte-length prefix at 8 per element, as for double[]; the long[] and double[]
                // getters shift right by 3 to recover the count.
                _output.Write(v.Length * 8);
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (IOException e)
            {
            }
        }

        public override void put(string key, double[] v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                _output.Write(v.Length * 8);
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (IOException e)
            {
            }
        }

        public override void put(string key, bool[] v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                // Unlike the numeric arrays, this prefix is the element count; each element is one
                // byte, so count and byte length coincide.
                _output.Write(v.Length);

                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i] ? (byte)1 : (byte)0);
                }
            }
            catch (IOException e)
            {
            }
        }

        public override void put(string key, string[] v)
        {
            _data.Add(hash(key), (int)_output.BaseStream.Position);
            try
            {
                // Element count first, then each string as its own length-prefixed UTF-8 block,
                // with nulls written as empty strings.
                _output.Write(v.Length);
                for (int i = 0; i < v.Length; i++)
                {
                    byte[] b = Encoding.UTF8.GetBytes(v[i] ?? string.Empty);
                    _output.Write(b.Length);
                    _output.Write(b);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// The child is only registered here. Its bytes are produced when this node's toByte runs,
        /// so values put into the returned node after this call still appear in the output. Reusing
        /// a key throws from Dictionary.Add.
        /// </summary>
        public override SNode putChild(string key)
        {
            BinaryDocument.BinaryNode node = new BinaryDocument.BinaryNode(key);

            children.Add(key, node);

            return node;
        }

        /// <summary>
        /// Creates count empty nodes sharing one key and stores them as one array under that key. A
        /// count of 0 gives an empty array, which toByte writes as a zero count.
        /// </summary>
        public override SNode[] putChildren(string key, int count)
        {
            BinaryDocument.BinaryNode[] nodes = new BinaryDocument.BinaryNode[count];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i] = new BinaryDocument.BinaryNode(key);
            }
            children.Add(key, nodes);
            return nodes;
        }
        /**
         * 导出节点为byte[]
         * @return byte数组
         * @throws IOException
         */
        public byte[] toByte()
        {
            try
            {
                // Children are appended after all earlier puts and get their _data entries here,
                // so this method changes the node. Calling toByte a second time re-adds the child
                // hashes, and Dictionary.Add throws. A child array is written as its count, then
                // each element's byte length and bytes; a single child is written as its length
                // and bytes. Each child's toByte runs recursively first.
                CollectionExtension.ForEach(children, v =>
                   {
                       if (v.Value is BinaryDocument.BinaryNode[])
                       {
                           _data.Add(hash(v.Key), (int)_output.BaseStream.Position);
                           BinaryDocument.BinaryNode[] ns = (BinaryDocument.BinaryNode[])v.Value;
                           _output.Write(ns.Length);
                           for (int i = 0; i < ns.Length; i++)
                           {
                               byte[] b = ns[i].toByte();
                               _output.Write(b.Length);
                               _output.Write(b);
                           }
                       }
                       else
                       {
                           _data.Add(hash(v.Key), (int)_output.BaseStream.Position);
                           BinaryDocument.BinaryNode n = (BinaryDocument.BinaryNode)v.Value;
                           byte[] b = n.toByte();
                           _output.Write(b.Length);
                           _output.Write(b);
                       }
                   });

                MemoryStream _bytes = new MemoryStream();
                BinaryWriter output = new BinaryWriter(_bytes);

                // Header: entry count, then each (hash, offset) pair, then the whole payload.
                // Offsets stay relative to the payload start, which is why readers skip the header
                // before seeking. Two ints give a 4 + 16 = 20 byte header and an 8-byte payload,
                // 28 in all.
                output.Write(_data.Count);
                CollectionExtension.ForEach(_data, v =>
                {
                    output.Write(v.Key);
                    output.Write(v.Value);

                });
                output.Write(_outputStream.ToArray());

                return _bytes.ToArray();
            }
            catch (System.IO.IOException e)
            {

            }
            // Reached only when an IOException was caught; callers then get null.
            return null;
        }

        /**
         * 从byte[]转化为节点
         * @param data
         * @throws IOException
         */
        public void fromByte(byte[] data)
        {
        }


        public override int get(string key, int dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                // Seek first: all getters share one stream, so each read depends on the position
                // set from the stored offset, not on where a previous get left it.
                _inputStream.Position = _offset + _data[hash(key)];
                return _input.ReadInt32();
            }
            return dfV;
        }

        public override long get(string key, long dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = (int)_offset + _data[hash(key)];
                return _input.ReadInt64();
            }
            return dfV;
        }

        public override double get(string key, double dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = (int)_offset + _data[hash(key)];
                return _input.ReadDouble();
            }
            return dfV;
        }

        public override bool get(string key, bool dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = (int)_offset + _data[hash(key)];
                return (_input.ReadByte() == 1);
            }
            return dfV;
        }

        public override string get(string key, string dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = (int)_offset + data;

                // The length prefix is checked against the remaining bytes before ReadBytes. The
                // element size is 1 because the prefix counts bytes.
                var len = CheckCount(_input.ReadInt32(), 1);

                byte[] b = _input.ReadBytes(len);
                try
                {
                    return Encoding.UTF8.GetString(b);
                }
                catch (Exception e)
                {
                }
            }
            return dfV;
        }

        public override int[] get(string key, int[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                // The prefix holds a byte count; >> 2 turns it into an int count before the bound
                // check (12 → 3).
                int length = CheckCount((_input.ReadInt32()) >> 2, 4);
                int[] iv = new int[length];
                for (int j = 0; j < iv.Length; j++)
                {
                    iv[j] = (_input.ReadInt32());
                }
                return iv;
            }
            return dfV;
        }

        public override long[] get(string key, long[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                int length = CheckCount((_input.ReadInt32()) >> 3, 8);
                long[] lv = new long[length];
                for (int j = 0; j < lv.Length; j++)
                {
                    lv[j] = _input.ReadInt64();

                }
                return lv;
            }
            return dfV;
        }

        public override double[] get(string key, double[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                int length = CheckCount((_input.ReadInt32()) >> 3, 8);
                double[] dv = new double[length];
                for (int j = 0; j < dv.Length; j++)
                {
                    dv[j] = _input.ReadDouble();
                }
                return dv;
            }
            return dfV;
        }

        public override bool[] get(string key, bool[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                int length = CheckCount(_input.ReadInt32(), 1);
                bool[] bv = new bool[length];
                for (int j = 0; j < bv.Length; j++)
                {
                    bv[j] = ((_input.ReadByte()) == 1);
                }
                return bv;
            }
            return dfV;
        }

        public override string[] get(string key, string[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                // Element size 4 because every string needs at least its own 4-byte length prefix,
                // so a count above remaining/4 cannot fit.
                int length = CheckCount(_input.ReadInt32(), 4);
                string[] sv = new string[length];
                for (int j = 0; j < sv.Length; j++)
                {
                    int l = CheckCount(_input.ReadInt32(), 1);
                    byte[] b = _input.ReadBytes(l);
                    try
                    {
                        sv[j] = Encoding.UTF8.GetString(b);
                    }
                    catch (Exception e)
                    {
                    }
                }
                return sv;
            }
            return dfV;
        }

        public override SNode getChild(string key)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];
                _inputStream.Position = _offset + data;
                // This is the length prefix written by toByte; the child node is built over
                // exactly that many bytes from the current position. ToArray returns this view's
                // contents, and Position is relative to the view, so the pair indexes correctly
                // into that array.
                int length = _input.ReadInt32();
                BinaryDocument.BinaryNode node = new BinaryDocument.BinaryNode(key, _inputStream.ToArray(), (int)_inputStream.Position, length);
                return node;
            }
            // An absent key gives null rather than an empty node, so callers must check before
            // using the result.
            return null;
        }

        public override SNode[] getChildren(string key)
        {
            if (_data.ContainsKey(hash(key)))
            {
                var data = (int)_data[hash(key)];

                _inputStream.Position = _offset + data;
                // The bound uses 4 because each element carries at least a 4-byte length. After
                // each child is built, the position is moved past its l bytes to the next length
                // prefix.
                int length = CheckCount(_input.ReadInt32(), 4);
                BinaryDocument.BinaryNode[] nodes = new BinaryDocument.BinaryNode[length];
                for (int j = 0; j < length; j++)
                {
                    int l = _input.ReadInt32();
                    nodes[j] = new BinaryDocument.BinaryNode(key, _inputStream.ToArray(), (int)_inputStream.Position, l);
                    // Needed because the child constructor reads through its own stream. Without
                    // this step the next ReadInt32 would read the child's header as a length.
                    _inputStream.Position = _inputStream.Position + l;
                }
                return nodes;
            }
            return null;
        }

    }
}
