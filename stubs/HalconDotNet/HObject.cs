// Stand-in for MVTec HALCON's .NET iconic object (HalconDotNet.HObject), which can't be had here.
// An object is a tuple of iconic elements (images, regions, XLD contours), indexed from 1.
// As in HALCON, a copy shares the elements' data; Dispose leaves the object uninitialized, and an
// uninitialized (or null) object handed to an operator raises a HalconException.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HalconDotNet
{
    public class HObject : IDisposable
    {
        internal List<Iconic> Elems;

        public HObject() { }
        internal HObject(IEnumerable<Iconic> elems) { Elems = elems.ToList(); }
        internal static HObject Of(params Iconic[] elems) => new HObject(elems);

        internal List<Iconic> Items => Elems ?? throw new HalconException("uninitialized iconic object");
        internal static List<Iconic> ItemsOf(HObject o) => (o ?? throw new HalconException("uninitialized iconic object")).Items;

        public bool IsInitialized() => Elems != null;
        public int CountObj() => Elems?.Count ?? 0;

        public HObject CopyObj(int index, int numObj)
        {
            var items = Items;
            if (index < 1 || index > items.Count && !(items.Count == 0 && numObj == -1))
                throw new HalconException(4050, "copy_obj: index " + index + " out of range");
            int n = numObj == -1 ? items.Count - index + 1 : numObj;
            if (index - 1 + n > items.Count) throw new HalconException(4050, "copy_obj: too many objects requested");
            return new HObject(items.Skip(index - 1).Take(n));
        }

        public HObject SelectObj(HTuple index)
        {
            var items = Items;
            var r = new List<Iconic>();
            foreach (var i in index.IArr)
            {
                if (i < 1 || i > items.Count) throw new HalconException(4050, "select_obj: index " + i + " out of range");
                r.Add(items[i - 1]);
            }
            return new HObject(r);
        }

        public HObject ConcatObj(HObject other) => new HObject(Items.Concat(ItemsOf(other)));

        public void Dispose() { Elems = null; }
    }

    public class HalconException : Exception
    {
        public int ErrorCode { get; }
        public HalconException(string message) : this(9999, message) { }
        public HalconException(int code, string message) : base("HALCON error #" + code + ": " + message) { ErrorCode = code; }

        /// <summary>The error as HDevelop's exception tuple: code, then the message.</summary>
        public void ToHTuple(out HTuple exception)
        {
            exception = new HTuple(ErrorCode).TupleConcat(Message);
        }
    }

    public class HTupleVector
    {
        readonly List<HTupleVector> sub = new List<HTupleVector>();
        readonly HTuple tuple;
        public HTupleVector(int dimension) { }
        public HTupleVector(HTuple t) { tuple = t; }
        public int Length => sub.Count;

        public HTupleVector Insert(HTuple index, HTupleVector v)
        {
            sub.Insert(index.I, v);
            return this;
        }

        /// <summary>All leaf tuples concatenated in order.</summary>
        public HTuple ConvertVectorToTuple() =>
            tuple != null ? new HTuple(tuple) : sub.Aggregate(new HTuple(), (acc, v) => acc.TupleConcat(v.ConvertVectorToTuple()));
    }

    public class HObjectVector
    {
        public HObjectVector(int dimension) { }
    }
}
