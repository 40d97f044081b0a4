using System;
using System.Collections.Generic;

/// <summary>
/// 文档
/// </summary>
public abstract class Document
{
    /// <summary>
    /// Node of a keyed tree holding scalars, arrays and child nodes. There are no float overloads,
    /// so a float argument binds to the double put and get.
    /// </summary>
    public abstract class SNode
    {

        /**
         * @return 节点名
         */
        public abstract string key();

        /**
        * 放入整数值
        * @param key 键
        * @param v 值
        */

        public abstract void put(string key, int v);

        /**
         * 放入长整数值
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, long v);

        /**
         * 放入双精度浮点数值
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, double v);

        /**
         * 放入布尔值
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, bool v);

        /**
         * 放入字符串
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, string v);

        /**
         * 放入整数数组
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, int[] v);

        /**
         * 放入长整数数组
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, long[] v);

        /**
         * 放入双精度浮点数值数组
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, double[] v);

        /**
         * 放入布尔值数组
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, bool[] v);

        /**
         * 放入字符串数组
         * @param key 键
         * @param v 值
         */

        public abstract void put(string key, string[] v);

        /**
         * 放入子节点
         * @param key 键
         * @return 新增的子节点
         */

        public abstract Document.SNode putChild(string key);

        /**
         * 放入同键的多个子节点
         * @param key 键
         * @param count 创建的子节点数量
         * @return 新增的子节点
         */

        public abstract Document.SNode[] putChildren(string key, int count);

        /**
         * 取得整数值
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract int get(string key, int dfV);

        /**
         * 取得长整数值
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract long get(string key, long dfV);

        /**
         * 取得双精度浮点数值
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract double get(string key, double dfV);

        /**
         * 取得布尔值
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract bool get(string key, bool dfV);

        /**
         * 取得字符串
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract string get(string key, string dfV);

        /**
         * 取得整数数组
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract int[] get(string key, int[] dfV);

        /**
         * 取得长整数数组
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract long[] get(string key, long[] dfV);

        /**
         * 取得双精度浮点数值数组
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract double[] get(string key, double[] dfV);

        /**
         * 取得布尔值数组
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract bool[] get(string key, bool[] dfV);

        /**
         * 取得字符串数组
         * @param key 键
         * @param dfV 默认返回值
         * @return 性质
         */

        public abstract string[] get(string key, string[] dfV);

        /**
         * 取得唯一子节点
         * @param key 键
         * @return 子节点
         */

        public abstract Document.SNode getChild(string key);

        /**
         * 取得同键的所有子节点
         * @param key 键
         * @return 子节点数组
         */

        public abstract Document.SNode[] getChildren(string key);




        /// <summary>
        /// Stores each entry as a child named key.ToString() that holds the value as an int under
        /// "v". {3: 7} becomes child "3" with v = 7. Keys with the same ToString text produce the
        /// same child name.
        /// </summary>
        public void putAll<T, P>(Dictionary<T, P> v)
        {
            CollectionExtension.ForEach(v, p =>
           {
               var children = putChild(p.Key.ToString());
               // Convert.ToInt32 throws on values that cannot convert or that overflow int, and
               // turns null into 0. Doubles round to the nearest even number, so 2.5 gives 2.
               children.put("v", Convert.ToInt32(p.Value));
           });

        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="v"></param>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="P"></typeparam>
        public Dictionary<T, P> getMap<T, P>(Type v)
        {
            return null;
        }

    }
}
