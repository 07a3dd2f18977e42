/*
 * Filters an iconic object tuple through a parallel mask with HALCON operators, building the
 * result by repeated concatenation onto an initially empty object.
 */
using ClassBase;
using HalconDotNet;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// HDevelop's select_mask_obj: keeps the objects whose entry in hv_Mask is not 0, in order.
        /// The mask holds one entry per object.
        /// </summary>
        public void select_mask_obj(HObject ho_Objects, out HObject ho_SelectedObjects, HTuple hv_Mask)
        {
            HObject ho_ObjectSelected = null;
            HTuple hv_Number = new HTuple(), hv_Index = new HTuple();
            HOperatorSet.GenEmptyObj(out ho_SelectedObjects);
            HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
            HOperatorSet.CountObj(ho_Objects, out hv_Number);
            // HALCON object indices start at 1, so the loop runs from 1 to hv_Number and reads the
            // zero-based mask at hv_Index - 1. With no objects the body never runs, and the result
            // stays empty.
            for (hv_Index = 1; hv_Index.Continue(hv_Number, 1); hv_Index = hv_Index.TupleAdd(1))
            {
                if ((int)(new HTuple(hv_Mask.TupleSelect(hv_Index - 1).TupleNotEqual(0))) != 0)
                {
                    ho_ObjectSelected.Dispose();
                    HOperatorSet.SelectObj(ho_Objects, out ho_ObjectSelected, hv_Index);
                    // ConcatObj returns a new object, so the previous accumulator is disposed and
                    // then replaced by it.
                    HOperatorSet.ConcatObj(ho_SelectedObjects, ho_ObjectSelected, out HObject ExpTmpOutVar_0);
                    ho_SelectedObjects.Dispose();
                    ho_SelectedObjects = ExpTmpOutVar_0;
                }
            }
            ho_ObjectSelected.Dispose();
        }
    }
}
