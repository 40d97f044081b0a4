/// <summary>
/// 文档结构
/// </summary>
public abstract class Document
{
    /// <summary>
    /// Abstract tree node. Values are stored and read by key through overloads for int, long,
    /// double, bool and string, each as a scalar or an array, and a key can also hold child nodes.
    /// </summary>
    public abstract class SNode
    {
        public abstract string key();
        /// <summary>
        /// The static type of the value picks the overload: put(key, 1) takes the int form, 1L the
        /// long form and 1.0 the double form.
        /// </summary>
        public abstract void put(string key, int v);
        public abstract void put(string key, long v);
         public abstract void put(string key, double v);
        public abstract void put(string key, bool v);
        public abstract void put(string key, string v);
        public abstract void put(string key, int[] v);
        public abstract void put(string key, long[] v);
         public abstract void put(string key, double[] v);
        public abstract void put(string key, bool[] v);
        public abstract void put(string key, string[] v);
        public abstract SNode putChild(string key);
        public abstract SNode[] putChildren(string key, int count);

        /// <summary>
        /// The type of dfV selects the overload, so a bare null is ambiguous among the string and
        /// array forms and needs a cast such as (string[])null.
        /// </summary>
        public abstract int get(string key, int dfV);
        public abstract long get(string key, long dfV);
        public abstract double get(string key, double dfV  );
        public abstract bool get(string key, bool dfV );
        public abstract string get(string key, string dfV);
        public abstract int[] get(string key, int[] dfV);
        public abstract long[] get(string key, long[] dfV);
        public abstract double[] get(string key, double[] dfV);
        public abstract bool[] get(string key, bool[] dfV);
        public abstract string[] get(string key, string[] dfV);
        public abstract SNode getChild(string key);
        public abstract SNode[] getChildren(string key);
    }

}
