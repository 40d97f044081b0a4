/*
 * General helpers: UTF-8 text and byte conversion, JSON round trips through DataSynHelper (also
 * used to clone objects), DES encryption to and from Base64 text, a breadth-first search of a
 * Transform hierarchy by name, and GZip compression of UTF-8 strings. Encode and Decode must share
 * the KEY_64 and IV_64 fields, and Decompress reverses Compress.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.GZip;

public class Util {
    public Util() {
    }

    public static string bytesToString(byte[] bytes) {
        return Encoding.UTF8.GetString(bytes);
    }

    public static byte[] stringToBytes(string str) {
        return Encoding.UTF8.GetBytes(str);
    }

    public static T ToObject<T>(string jsStr) {
        return DataSynHelper.ToObject<T>(jsStr);
    }

    public static T ToObject<T>(byte[] bytes) {
        return DataSynHelper.ToObject<T>(bytesToString(bytes));
    }

    public static string ToJson(object o) {
        return DataSynHelper.ToJson(o);
    }

    public static byte[] ToBytes(object o) {
        return stringToBytes(DataSynHelper.ToJson(o));
    }

    /// <summary>
    /// 克隆的方法，
    /// </summary>
    public static T Clone<T>(string json) {
        return DataSynHelper.ToObject<T>(json);
    }

    /// <summary>
    /// 克隆的方法，通过JSON序列化实现
    /// </summary>
    public static T Clone<T>(object obj) {
        // The object is serialized and read back as a new T, so the copy holds only what the JSON
        // form carries.
        return Clone<T>(ToJson(obj));
    }

    #region 加密
    /// <summary>
    /// DES takes an 8-byte key and IV, so each string must encode to exactly 8 ASCII bytes.
    /// </summary>
    static string KEY_64 = "KEYPLHDR";
    static string IV_64 = "IVPLACEH";

    public static string Encode(string data) {
        byte[] key = Encoding.ASCII.GetBytes(KEY_64);
        byte[] iv = Encoding.ASCII.GetBytes(IV_64);
        var des = new DESCryptoServiceProvider();

        var stream = new MemoryStream();
        CryptoStream cstream = new CryptoStream(stream, des.CreateEncryptor(key, iv),CryptoStreamMode.Write);
        var writer = new StreamWriter(cstream);

        writer.Write(data);
        writer.Flush();
        // The first Flush moves the text from the writer's buffer into the crypto stream;
        // FlushFinalBlock then pads and writes the last block. Swapping them would leave the
        // buffered text out of the output.
        cstream.FlushFinalBlock();
        writer.Flush();

        // GetBuffer can be longer than the written data, so only Length bytes are encoded.
        return Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length); 
    }

    public static string Decode(string data) {
        byte[] key = Encoding.ASCII.GetBytes(KEY_64);
        byte[] iv = Encoding.ASCII.GetBytes(IV_64);

        byte[] byEnc;
        try {
            byEnc = Convert.FromBase64String(data);
        } catch {
            // Malformed Base64 yields null; decryption failures are not caught here and throw from
            // ReadToEnd.
            return null;
        }

        var des = new DESCryptoServiceProvider();
        var stream = new MemoryStream(byEnc);
        CryptoStream cstream = new CryptoStream(stream, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
        StreamReader reader = new StreamReader(cstream);

        return reader.ReadToEnd();
    }


    private static string intToX(int d) {
        return string.Format("{0:X2}", (byte)d);
    }

    #endregion

    #region 字符串工具

    /// <summary>
    /// int 类型带正负号的字符
    /// </summary>
    public static string toSignedString(int v) {
        if (v >= 0)
            return "+" + v.ToString();
        return v.ToString();
    }
    /// <summary>
    /// float 类型带正负号的字符
    /// </summary>
    public static string toSignedString(float v) {
        if (v >= 0)
            return "+" + v.ToString();
        return v.ToString();
    }

    /// <summary>
    /// string 类型带正负号的字符
    /// </summary>
    public static string toSignedString(string v) {
        if (int.Parse(v) >= 0)
            return "+" + v.ToString();
        return v.ToString();
    }

    #endregion

    #region 查找

    /// <summary>
    /// 查找指定名称的子节点，使用广度优先遍历
    /// </summary>
    public static Transform FindSkeletonInChildren(Transform ts, string name) {
        Queue<Transform> queue = new Queue<Transform>();
        // The root is checked first, then each depth level in child order, so the shallowest match
        // wins; null if nothing matches.
        queue.Enqueue(ts);

        while (queue.Count > 0) {
            Transform t = queue.Dequeue();
            if (t.name == name)
                return t;

            int childCount = t.childCount;
            for (int i = 0; i < childCount; i++) {
                queue.Enqueue(t.GetChild(i));
            }
        }

        return null;
    }

    #endregion

    #region GZip

    /// <summary>
    /// 压缩
    /// </summary>
    public static byte[] Compress(string strData) {
        MemoryStream ms = new MemoryStream();
        GZipOutputStream zout = new GZipOutputStream(ms);

        byte[] b = Util.stringToBytes(strData);
        int originLength = b.Length;

        zout.Write(b, 0, b.Length);
        // Finish writes the GZip trailer before the bytes are read; ToArray still works after
        // Close disposes the stream.
        zout.Finish();
        zout.Close();

        byte[] out_put = ms.ToArray();
        // The logged ratio is original over compressed size: 1000 bytes compressed to 250 logs 4.
        Debug.LogWarning("compress rate " + ((float)originLength) / ((float)out_put.Length));
        return out_put;
    }

    /// <summary>
    /// 解压缩
    /// </summary>
    public static string Decompress(byte[] data) {
        int length = data.Length;
        MemoryStream inStream = new MemoryStream(data);

        GZipInputStream inGzip = new GZipInputStream(inStream);
        
        MemoryStream ms = new MemoryStream();
        byte[] buffer = new byte[1024];
        while (true)
        {
            // Read returns 0 at the end of the decompressed data, ending the 1 KB copy loop.
            int i = inGzip.Read(buffer, 0, buffer.Length);
            if (i <= 0) break;
            ms.Write(buffer, 0, i);
        }

        inGzip.Close();

        byte[] out_ = ms.ToArray();
        // This ratio is compressed over decompressed size, the inverse of the one Compress logs.
        Debug.LogWarning("Decompress rate " + ((float)length) / ((float)out_.Length));

        return bytesToString(out_);
    }
    #endregion
}
