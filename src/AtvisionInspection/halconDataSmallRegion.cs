/*
 * Collects rows of measurement values for one HALCON object and writes both to disk. The
 * constructor stores the object and an index, and AddData appends one row per call. saveData then
 * writes the object to a file named after the index with suffix _t, and all rows, flattened into
 * one tuple, to a file with suffix _d.
 */
namespace AtvisionInspection
{
    class halconDataSmallRegion
    {
        HalconDotNet.HObject _hObject;

        public HalconDotNet.HObject hObject
        {
            get { return _hObject; }
            set { _hObject = value; }
        }


        /// <summary>
        /// A one-dimensional vector in which each element is one row added by AddData.
        /// </summary>
        public HalconDotNet.HTupleVector DataValueList = new HalconDotNet.HTupleVector(1);

        int _index;

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        public void AddData(HalconDotNet.HTuple hv_name1st, HalconDotNet.HTuple hv_name2nd,
                HalconDotNet.HTuple hv_type1, HalconDotNet.HTuple hv_row,
                HalconDotNet.HTuple hv_column, HalconDotNet.HTuple hv_width, HalconDotNet.HTuple hv_height,
                HalconDotNet.HTuple hv_note)
        {
            // The row is inserted at the current length, so it is appended. The eight inputs are
            // joined in parameter order, so an input holding several values makes that row longer.
            DataValueList.Insert(new HalconDotNet.HTuple(DataValueList.Length), new HalconDotNet.HTupleVector(
    new HalconDotNet.HTuple(((hv_name1st.TupleConcat(
    hv_name2nd)).TupleConcat(hv_type1)).TupleConcat(
    hv_row)).TupleConcat(hv_column).TupleConcat(hv_width).TupleConcat(
    hv_height).TupleConcat(hv_note)));
        }

        public void saveData()
        {
            // The file names are relative, so they resolve against the working directory, and a
            // later save with the same index writes to the same names.
            HalconDotNet.HOperatorSet.WriteObject(hObject, index + "_t");
            HalconDotNet.HOperatorSet.WriteTuple(DataValueList.ConvertVectorToTuple(), index + "_d");
        }
        public halconDataSmallRegion(HalconDotNet.HObject hObject, int index)
        {
            this.hObject = hObject;
            this.index = index;
        }
    }
}
