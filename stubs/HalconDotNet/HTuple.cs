// Stand-in for MVTec HALCON's .NET control tuple (HalconDotNet.HTuple), which can't be had here.
// Only the members the plug-in calls, with HALCON's element rules: elements are integers (long),
// reals (double) or strings; arithmetic works element by element, a one-element tuple pairs with
// every element of the other; integer division truncates; '+' on a string concatenates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace HalconDotNet
{
    public class HTuple
    {
        internal readonly List<object> V = new List<object>();

        public HTuple() { }
        public HTuple(int v) { V.Add((long)v); }
        public HTuple(long v) { V.Add(v); }
        public HTuple(double v) { V.Add(v); }
        public HTuple(string v) { V.Add(v); }
        public HTuple(bool v) { V.Add(v ? 1L : 0L); }
        public HTuple(IntPtr v) { V.Add(v.ToInt64()); }
        public HTuple(HTuple t) { if (t != null) V.AddRange(t.V); }
        public HTuple(params int[] v) { foreach (var x in v) V.Add((long)x); }
        public HTuple(params double[] v) { foreach (var x in v) V.Add(x); }
        public HTuple(params string[] v) { V.AddRange(v); }
        public HTuple(params HTuple[] t) { foreach (var x in t) V.AddRange(x.V); }
        internal HTuple(IEnumerable<object> v) { V.AddRange(v); }

        public int Length => V.Count;

        public HTuple this[int index]
        {
            get { Check(index); return new HTuple(new[] { V[index] }); }
            set
            {
                while (V.Count <= index) V.Add(0L);
                V[index] = value.V.Count == 1 ? value.V[0] : throw new HalconException(1402, "Wrong number of values in tuple element assignment");
            }
        }

        void Check(int index)
        {
            if (index < 0 || index >= V.Count)
                throw new HalconException(1402, "Wrong index value for control parameter: " + index);
        }

        object Single()
        {
            if (V.Count != 1) throw new HalconException(1401, "Tuple has " + V.Count + " values, one was expected");
            return V[0];
        }

        static bool IsNum(object o) => o is long || o is double;
        internal static double Num(object o)
        {
            if (o is long l) return l;
            if (o is double d) return d;
            throw new HalconException(1401, "Wrong type of control parameter: a number was expected, got \"" + o + "\"");
        }

        public int I => (int)L;
        public long L { get { var o = Single(); return o is long l ? l : o is double d ? (long)d : throw new HalconException(1401, "Wrong type of control parameter: " + o); } }
        public double D => Num(Single());
        public string S { get { var o = Single(); return o as string ?? throw new HalconException(1401, "Wrong type of control parameter: a string was expected"); } }
        public double[] DArr => V.Select(Num).ToArray();
        public int[] IArr => V.Select(x => (int)Num(x)).ToArray();
        public string[] SArr => V.Select(x => x as string ?? Str(x)).ToArray();

        public static implicit operator HTuple(int v) => new HTuple(v);
        public static implicit operator HTuple(long v) => new HTuple(v);
        public static implicit operator HTuple(double v) => new HTuple(v);
        public static implicit operator HTuple(string v) => new HTuple(v);
        public static implicit operator HTuple(bool v) => new HTuple(v);
        public static implicit operator HTuple(IntPtr v) => new HTuple(v);
        public static implicit operator int(HTuple t) => t.I;
        public static implicit operator double(HTuple t) => t.D;
        public static implicit operator string(HTuple t) => t.S;
        public static implicit operator nint(HTuple t) => (nint)t.L;

        public HTuple Clone() => new HTuple(this);

        static string Str(object o)
        {
            if (o is double d) return d.ToString("R", CultureInfo.InvariantCulture);
            if (o is long l) return l.ToString(CultureInfo.InvariantCulture);
            return (string)o;
        }

        public override string ToString()
        {
            if (V.Count == 1) return Str(V[0]);
            return "[" + string.Join(",", V.Select(o => o is string s ? "\"" + s + "\"" : Str(o))) + "]";
        }

        // ---- element-wise arithmetic --------------------------------------------------------

        static HTuple Elementwise(HTuple a, HTuple b, Func<object, object, object> op)
        {
            if (a.Length == 0 || b.Length == 0) return new HTuple();
            if (a.Length != 1 && b.Length != 1 && a.Length != b.Length)
                throw new HalconException(1402, "Tuples of different length (" + a.Length + ", " + b.Length + ")");
            int n = Math.Max(a.Length, b.Length);
            var r = new HTuple();
            for (int i = 0; i < n; i++)
                r.V.Add(op(a.V[a.Length == 1 ? 0 : i], b.V[b.Length == 1 ? 0 : i]));
            return r;
        }

        static object Arith(object x, object y, Func<long, long, long> li, Func<double, double, double> di)
        {
            if (x is long a && y is long b) return li(a, b);
            return di(Num(x), Num(y));
        }

        public HTuple TupleAdd(HTuple t) => Elementwise(this, t, (x, y) =>
            x is string || y is string ? Str(x) + Str(y) : Arith(x, y, (a, b) => a + b, (a, b) => a + b));
        public HTuple TupleSub(HTuple t) => Elementwise(this, t, (x, y) => Arith(x, y, (a, b) => a - b, (a, b) => a - b));
        public HTuple TupleMult(HTuple t) => Elementwise(this, t, (x, y) => Arith(x, y, (a, b) => a * b, (a, b) => a * b));
        public HTuple TupleDiv(HTuple t) => Elementwise(this, t, (x, y) =>
        {
            if (Num(y) == 0) throw new HalconException(2063, "Division by zero");
            return Arith(x, y, (a, b) => a / b, (a, b) => a / b);
        });
        public HTuple TupleMin2(HTuple t) => Elementwise(this, t, (x, y) => Num(x) <= Num(y) ? x : y);
        public HTuple TupleAnd(HTuple t) => Elementwise(this, t, (x, y) => (Num(x) != 0 && Num(y) != 0) ? 1L : 0L);
        public HTuple TupleGreaterEqualElem(HTuple t) => Elementwise(this, t, (x, y) => Compare(x, y) >= 0 ? 1L : 0L);
        public HTuple TupleGreaterElem(HTuple t) => Elementwise(this, t, (x, y) => Compare(x, y) > 0 ? 1L : 0L);

        HTuple Map(Func<object, object> f) => new HTuple(V.Select(f));
        public HTuple TupleAbs() => Map(x => x is long l ? (object)Math.Abs(l) : Math.Abs(Num(x)));
        public HTuple TupleRad() => Map(x => Num(x) * Math.PI / 180.0);
        public HTuple TupleDeg() => Map(x => Num(x) * 180.0 / Math.PI);
        public HTuple TupleInverse() { var r = new HTuple(this); r.V.Reverse(); return r; }
        public HTuple TupleLength() => new HTuple(V.Count);
        public HTuple TupleConcat(HTuple t) => new HTuple(this, t);

        /// <summary>The sum of the elements; 0 for an empty tuple.</summary>
        public HTuple TupleSum() => V.Aggregate(new HTuple(0), (acc, x) => acc.TupleAdd(new HTuple(new[] { x })));

        public HTuple TupleMin()
        {
            if (V.Count == 0) throw new HalconException(1401, "tuple_min: empty tuple");
            return new HTuple(new[] { V.Aggregate((a, b) => Compare(b, a) < 0 ? b : a) });
        }

        public HTuple TupleSelect(HTuple index)
        {
            var r = new HTuple();
            foreach (var o in index.V)
            {
                int i = (int)Num(o);
                Check(i);
                r.V.Add(V[i]);
            }
            return r;
        }

        public HTuple TupleSortIndex()
        {
            var idx = Enumerable.Range(0, V.Count).ToList();
            return new HTuple(idx.OrderBy(i => V[i], Comparer<object>.Create(Compare)).Select(i => (object)(long)i));
        }

        // ---- comparison ----------------------------------------------------------------------

        static int Compare(object x, object y)
        {
            if (IsNum(x) && IsNum(y)) return Num(x).CompareTo(Num(y));
            if (x is string a && y is string b) return string.CompareOrdinal(a, b);
            return IsNum(x) ? -1 : 1;   // numbers sort before strings
        }

        static int Compare(HTuple a, HTuple b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                int c = Compare(a.V[i], b.V[i]);
                if (c != 0) return c;
            }
            return a.Length.CompareTo(b.Length);
        }

        static bool Same(HTuple a, HTuple b) => a.Length == b.Length && Compare(a, b) == 0;

        public HTuple TupleEqual(HTuple t) => new HTuple(Same(this, t));
        public HTuple TupleNotEqual(HTuple t) => new HTuple(!Same(this, t));
        public HTuple TupleLess(HTuple t) => new HTuple(Compare(this, t) < 0);
        public HTuple TupleLessEqual(HTuple t) => new HTuple(Compare(this, t) <= 0);
        public HTuple TupleGreater(HTuple t) => new HTuple(Compare(this, t) > 0);
        public HTuple TupleGreaterEqual(HTuple t) => new HTuple(Compare(this, t) >= 0);

        /// <summary>Loop test of the exported for-loops: true while this value has not passed end.</summary>
        public bool Continue(HTuple end, HTuple step) => step.D >= 0 ? D <= end.D : D >= end.D;

        public static HTuple operator +(HTuple a, HTuple b) => a.TupleAdd(b);
        public static HTuple operator -(HTuple a, HTuple b) => a.TupleSub(b);
        public static HTuple operator *(HTuple a, HTuple b) => a.TupleMult(b);
        public static HTuple operator /(HTuple a, HTuple b) => a.TupleDiv(b);
        public static HTuple operator -(HTuple a) => new HTuple(0).TupleSub(a);
        public static bool operator <(HTuple a, HTuple b) => Compare(a, b) < 0;
        public static bool operator >(HTuple a, HTuple b) => Compare(a, b) > 0;
        public static bool operator <=(HTuple a, HTuple b) => Compare(a, b) <= 0;
        public static bool operator >=(HTuple a, HTuple b) => Compare(a, b) >= 0;
        public static bool operator ==(HTuple a, HTuple b) => a is null || b is null ? ReferenceEquals(a, b) : Same(a, b);
        public static bool operator !=(HTuple a, HTuple b) => !(a == b);
        public override bool Equals(object obj) => obj is HTuple t && Same(this, t);
        public override int GetHashCode() => ToString().GetHashCode();
    }
}
