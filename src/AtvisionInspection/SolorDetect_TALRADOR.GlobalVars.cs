/*
 * Holds the class's algorithm tuning values as HTuple fields, each reached through a private
 * getter and setter pair, and resets the shared image and geometry slots to empty HALCON objects.
 * Every setter overwrites its field with the tuple it receives, with no range check, conversion or
 * notification, and every getter hands back the field as it stands. The pairs are grouped by
 * inspection stage: edge chip, hidden crack, edge, inner hide, chamfer, line invert and the two
 * ROI corner points. GloVar is separate from the pairs: it creates one empty object per glo_ slot
 * and passes each to its glo_ setter, so image, region, line, corner and search ROI data begin
 * from an empty object.
 */
using ClassBase;
using HalconDotNet;
using System.Reflection;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        #region 变量重新赋值   
        #region 算法参数

        // Local shortcut functions (Get/Set global variables)
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_EdgeChip_Width(HTuple val) { alg_EdgeChip_Width = val; }
        /// <summary>
        /// Edge chip height pair; the setter replaces the whole tuple, so a multi-valued HTuple is
        /// stored as given and any later reader sees all of its elements, not only the first.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_EdgeChip_Height() { return alg_EdgeChip_Height; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_EdgeChip_Height(HTuple val) { alg_EdgeChip_Height = val; }

        /// <summary>
        /// Hidden crack enable flag; the getter returns whatever tuple was last set, so whether the
        /// stage runs depends only on how reading code interprets this value, not on any check
        /// here.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Enable() { return alg_HideCrack_Enable; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Enable(HTuple val) { alg_HideCrack_Enable = val; }
        /// <summary>
        /// Hidden crack erosion amount; stored unchanged, so zero or negative values reach any code
        /// that reads it without being clamped.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Ero() { return alg_HideCrack_Ero; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Ero(HTuple val) { alg_HideCrack_Ero = val; }
        /// <summary>
        /// Hidden crack threshold pair; no bounds are enforced, so keeping the value in the range
        /// the reading code expects is the caller's job.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Thr() { return alg_HideCrack_Thr; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Thr(HTuple val) { alg_HideCrack_Thr = val; }

        /// <summary>
        /// Hidden crack area limit; like the other setters it accepts an empty HTuple, which then
        /// replaces the previous limit.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Area() { return alg_HideCrack_Area; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Area(HTuple val) { alg_HideCrack_Area = val; }
        /// <summary>
        /// Hidden crack length limit pair, kept independent of the area limit above; setting one
        /// never touches the other.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Length() { return alg_HideCrack_Length; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Length(HTuple val) { alg_HideCrack_Length = val; }
        /// <summary>
        /// Hidden crack direction pair; the value is stored as an opaque tuple, and no mapping of
        /// its meaning happens in these accessors.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_HideCrack_Direction() { return alg_HideCrack_Direction; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_HideCrack_Direction(HTuple val) { alg_HideCrack_Direction = val; }

        /// <summary>
        /// Edge stage enable flag; this accessor pair only holds the value and performs no check of
        /// its own.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_Enable() { return alg_Edge_Enable; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_Enable(HTuple val) { alg_Edge_Enable = val; }
        /// <summary>
        /// Edge erosion amount; returned and stored as is, with no copy or validation step in
        /// between.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_Ero() { return alg_Edge_Ero; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_Ero(HTuple val) { alg_Edge_Ero = val; }
        /// <summary>
        /// Edge BD dilation pair, a separate field from the LR dilation below, so the two
        /// directions can be tuned independently.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_BDDil() { return alg_Edge_BDDil; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_BDDil(HTuple val) { alg_Edge_BDDil = val; }

        /// <summary>
        /// Edge LR dilation pair, mirroring the BD pair above with its own field.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_LRDil() { return alg_Edge_LRDil; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_LRDil(HTuple val) { alg_Edge_LRDil = val; }
        /// <summary>
        /// Edge BD crack size pair; the name keeps its original spelling, and any caller looking it
        /// up must use that exact spelling.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_BDCarckSize() { return alg_Edge_BDCarckSize; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_BDCarckSize(HTuple val) { alg_Edge_BDCarckSize = val; }
        /// <summary>
        /// Edge LR crack size pair, the LR counterpart of the BD crack size with the same spelling.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_LRCarckSize() { return alg_Edge_LRCarckSize; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_LRCarckSize(HTuple val) { alg_Edge_LRCarckSize = val; }
        /// <summary>
        /// Edge UpDown threshold pair; its name is matched exactly by these accessors, so renaming
        /// the field means renaming both methods.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Edge_UpDownThthreshold() { return alg_Edge_UpDownThthreshold; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Edge_UpDownThthreshold(HTuple val) { alg_Edge_UpDownThthreshold = val; }


        /// <summary>
        /// Inner hide enable flag; stored without interpretation, like every other enable value in
        /// this region.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_Enable() { return alg_InnerHide_Enable; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_Enable(HTuple val) { alg_InnerHide_Enable = val; }
        /// <summary>
        /// Inner hide dilation amount; independent of the erosion value that follows, with no
        /// ordering between them enforced here.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_Dil() { return alg_InnerHide_Dil; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_Dil(HTuple val) { alg_InnerHide_Dil = val; }
        /// <summary>
        /// Inner hide erosion amount; setting it does not adjust the dilation value.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_Ero() { return alg_InnerHide_Ero; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_Ero(HTuple val) { alg_InnerHide_Ero = val; }

        /// <summary>
        /// Inner hide minimum size pair; no relation to the threshold pair below is checked.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_SizeMin() { return alg_InnerHide_SizeMin; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_SizeMin(HTuple val) { alg_InnerHide_SizeMin = val; }
        /// <summary>
        /// Inner hide lower threshold; nothing here keeps it below ThrMax, so a minimum above the
        /// maximum is stored as given.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_ThrMin() { return alg_InnerHide_ThrMin; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_ThrMin(HTuple val) { alg_InnerHide_ThrMin = val; }
        /// <summary>
        /// Inner hide upper threshold, the counterpart of ThrMin with the same lack of
        /// cross-checking.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_InnerHide_ThrMax() { return alg_InnerHide_ThrMax; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_InnerHide_ThrMax(HTuple val) { alg_InnerHide_ThrMax = val; }

        /// <summary>
        /// Chamfer enable flag for the chamfer parameter group that follows.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_Enable() { return alg_Chamfer_Enable; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_Enable(HTuple val) { alg_Chamfer_Enable = val; }
        /// <summary>
        /// Chamfer threshold pair; the field keeps the same spelling as the edge threshold field.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_Ththreshold() { return alg_Chamfer_Ththreshold; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_Ththreshold(HTuple val) { alg_Chamfer_Ththreshold = val; }
        /// <summary>
        /// Chamfer Old threshold, a separate field from the plain chamfer threshold above; each is
        /// set and read on its own.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_OldThr() { return alg_Chamfer_OldThr; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_OldThr(HTuple val) { alg_Chamfer_OldThr = val; }
        /// <summary>
        /// Chamfer Old size pair, paired by name with the Old threshold and Old erosion values.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_OldSize() { return alg_Chamfer_OldSize; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_OldSize(HTuple val) { alg_Chamfer_OldSize = val; }
        /// <summary>
        /// Chamfer Old erosion amount, distinct from the plain chamfer erosion value further down.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_OldEro() { return alg_Chamfer_OldEro; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_OldEro(HTuple val) { alg_Chamfer_OldEro = val; }
        /// <summary>
        /// Chamfer size pair; this is the non-Old counterpart of the Old size value.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_Size() { return alg_Chamfer_Size; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_Size(HTuple val) { alg_Chamfer_Size = val; }
        /// <summary>
        /// Chamfer erosion amount, the non-Old counterpart of the Old erosion value.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_Chamfer_Ero() { return alg_Chamfer_Ero; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_Chamfer_Ero(HTuple val) { alg_Chamfer_Ero = val; }

        /// <summary>
        /// Line invert enable flag for the line invert group.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_LineIvert_Enable() { return alg_LineIvert_Enable; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_LineIvert_Enable(HTuple val) { alg_LineIvert_Enable = val; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_LIneIvert_Count() { return alg_LIneIvert_Count; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_LIneIvert_Count(HTuple val) { alg_LIneIvert_Count = val; }
        /// <summary>
        /// Line invert direction pair, stored as an opaque tuple.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_LineIvert_Direction() { return alg_LineIvert_Direction; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_LineIvert_Direction(HTuple val) { alg_LineIvert_Direction = val; }
        /// <summary>
        /// Line invert crosswise flag; no check ties it to the direction value above.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_LineIvert_IsCrosswise() { return alg_LineIvert_IsCrosswise; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_LineIvert_IsCrosswise(HTuple val) { alg_LineIvert_IsCrosswise = val; }
        /// <summary>
        /// Line invert threshold pair, closing the line invert group.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_LineIvert_Thr() { return alg_LineIvert_Thr; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_LineIvert_Thr(HTuple val) { alg_LineIvert_Thr = val; }


        /// <summary>
        /// Left ROI point X coordinate; the four ROI fields are set one at a time, so a reader
        /// between two setter calls can see a mixed old and new point.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_ROI_LeftX() { return alg_ROI_LeftX; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_ROI_LeftX(HTuple val) { alg_ROI_LeftX = val; }
        /// <summary>
        /// Left ROI point Y coordinate, updated independently of its X value.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_ROI_LeftY() { return alg_ROI_LeftY; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_ROI_LeftY(HTuple val) { alg_ROI_LeftY = val; }

        /// <summary>
        /// Right ROI point X coordinate; nothing here ensures it lies to the right of the left
        /// point.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_ROI_RightX() { return alg_ROI_RightX; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_ROI_RightX(HTuple val) { alg_ROI_RightX = val; }
        /// <summary>
        /// Right ROI point Y coordinate, the last of the four independently stored ROI values.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private HTuple ExpGetGlobalVar_alg_ROI_RightY() { return alg_ROI_RightY; }
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        private void ExpSetGlobalVar_alg_ROI_RightY(HTuple val) { alg_ROI_RightY = val; }


        #endregion
        #endregion
        /// <summary>
        /// Gives every glo_ image and geometry slot a fresh empty HALCON object. The slots are
        /// handled in a fixed order: images first, then regions, then the four border lines, the
        /// four corners and the search ROI. No parameter field is touched, and no reference to the
        /// new objects is kept once their setters have been called.
        /// </summary>
        [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
        public void GloVar()
        {
            HObject ho_TempImage;
            // GenEmptyObj yields an object with zero elements rather than null, so later code that
            // counts or iterates this slot finds nothing instead of failing.
            HOperatorSet.GenEmptyObj(out ho_TempImage);
            // Each new object goes straight to its setter, and the local variable is not used
            // afterwards.
            ExpSetGlobalVar_glo_Image(ho_TempImage);
            HObject ho_ImageCorrect;
            // The corrected image slot is reset separately from the raw image slot, so the two
            // never share one object.
            HOperatorSet.GenEmptyObj(out ho_ImageCorrect);
            ExpSetGlobalVar_glo_ImageCorrect(ho_ImageCorrect);


            HObject ho_SolarRegion;
            // Empty solar region object for its slot.
            HOperatorSet.GenEmptyObj(out ho_SolarRegion);
            ExpSetGlobalVar_glo_SolarRegion(ho_SolarRegion);
            HObject ho_RegionSolarModel;
            // The model region gets its own empty object, separate from the solar region.
            HOperatorSet.GenEmptyObj(out ho_RegionSolarModel);
            ExpSetGlobalVar_glo_RegionSolarModel(ho_RegionSolarModel);


            HObject ho_TopLineXLD;
            // The four border lines are reset one by one, each to its own new empty object.
            HOperatorSet.GenEmptyObj(out ho_TopLineXLD);
            ExpSetGlobalVar_glo_TopLineXLD(ho_TopLineXLD);
            HObject ho_BMLine;
            HOperatorSet.GenEmptyObj(out ho_BMLine);
            // The local is named ho_BMLine but is passed to the bottom line setter, so this is the
            // bottom border slot.
            ExpSetGlobalVar_glo_BottomLineXLD(ho_BMLine);
            HObject ho_LeftLine;
            HOperatorSet.GenEmptyObj(out ho_LeftLine);
            ExpSetGlobalVar_glo_LeftLineXLD(ho_LeftLine);
            HObject ho_RightLine;
            HOperatorSet.GenEmptyObj(out ho_RightLine);
            ExpSetGlobalVar_glo_RightLineXLD(ho_RightLine);


            HObject ho_CornerTL;
            // The four corner slots are reset in the order TL, TR, BL, BR, each with its own empty
            // object.
            HOperatorSet.GenEmptyObj(out ho_CornerTL);
            ExpSetGlobalVar_glo_CornerTL(ho_CornerTL);
            HObject ho_CornerTR;
            HOperatorSet.GenEmptyObj(out ho_CornerTR);
            ExpSetGlobalVar_glo_CornerTR(ho_CornerTR);
            HObject ho_CornerBL;
            HOperatorSet.GenEmptyObj(out ho_CornerBL);
            ExpSetGlobalVar_glo_CornerBL(ho_CornerBL);
            HObject ho_CornerBR;
            HOperatorSet.GenEmptyObj(out ho_CornerBR);
            ExpSetGlobalVar_glo_CornerBR(ho_CornerBR);

            HObject ho_ROI_0;
            // Empty object for the search region slot.
            HOperatorSet.GenEmptyObj(out ho_ROI_0);//搜索区域
            // Last step; after it returns, every glo_ slot listed above has been handed an empty
            // object.
            ExpSetGlobalVar_glo_SearchRoi(ho_ROI_0);
        }


    }
}
