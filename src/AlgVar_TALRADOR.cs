/*
 * Holds the plug-in's parameters as public auto-properties with default values and no logic of
 * their own, and derives from the host's AlgBase so that an instance can be passed wherever an
 * AlgBase is expected. The setters check nothing. Any int, double or bool is stored exactly as
 * given, including negatives or a minimum above its maximum, so range rules must be kept by the
 * code that reads these values. Properties are grouped by prefix, and most check groups carry
 * their own bool _Enable switch.
 */
using ClassBase;

namespace AtvisionInspection
{
    /// <summary>
    /// The plug-in's parameters, which the host loads and hands to Init or InitAlgVar. AlgVar()
    /// sends them to the engine's alg_ globals; the defaults let a grey cell on a white
    /// background run through the checks.
    /// </summary>
    public class AlgVar_TALRADOR : AlgBase
    {
        public double Base_Scale { get; set; } = 1;
        public int Location_Thr { get; set; } = 200;
        public int Location_CorrectThr { get; set; } = 20;

        public bool Broken_Enable { get; set; } = true;
        public int Broken_Depth { get; set; } = 10;
        public int Broken_Width { get; set; } = 10;
        public int Broken_CornerLenH { get; set; } = 50;
        public int Broken_CornerLenV { get; set; } = 50;
        public int Broken_GrayValue { get; set; } = 30;
        public int Broken_OffsetPix { get; set; } = 5;
        public int Broken_Ero { get; set; } = 5;
        public int Broken_connerLenthAbs { get; set; } = 20;

        public bool EdgeChip_Enable { get; set; } = true;
        public int EdgeChip_Thr { get; set; } = 30;
        public int EdgeChip_RightLeftThr { get; set; } = 30;
        public int EdgeChip_Area { get; set; } = 50;
        public int EdgeChip_Width { get; set; } = 10;
        public int EdgeChip_Height { get; set; } = 10;

        public bool HideCrack_Enable { get; set; } = true;
        public int HideCrack_Direction { get; set; } = 0;
        public int HideCrack_Ero { get; set; } = 10;
        public int HideCrack_Thr { get; set; } = 30;
        public int HideCrack_Area { get; set; } = 50;
        public int HideCrack_Length { get; set; } = 30;

        public bool Edge_Enable { get; set; } = true;
        public int Edge_Ero { get; set; } = 5;
        public int Edge_BDDil { get; set; } = 5;
        public int Edge_LRDil { get; set; } = 5;
        public int Edge_BDCarckSize { get; set; } = 20;
        public int Edge_LRCarckSize { get; set; } = 20;
        public int Edge_UpDownThthreshold { get; set; } = 30;

        public bool InnerHide_Enable { get; set; } = true;
        public int InnerHide_Dil { get; set; } = 5;
        public int InnerHide_Ero { get; set; } = 20;
        /// <summary>
        /// This pair defaults to 30 and 255, but nothing here keeps InnerHide_ThrMin at or below
        /// InnerHide_ThrMax once the host loads other values.
        /// </summary>
        public int InnerHide_ThrMin { get; set; } = 30;
        public int InnerHide_ThrMax { get; set; } = 255;
        public int InnerHide_SizeMin { get; set; } = 20;

        public bool Chamfer_Enable { get; set; } = true;
        public int Chamfer_OldThr { get; set; } = 30;
        public int Chamfer_OldSize { get; set; } = 50;
        public int Chamfer_OldEro { get; set; } = 5;
        public int Chamfer_Size { get; set; } = 50;
        public int Chamfer_Ero { get; set; } = 5;
        public int Chamfer_Ththreshold { get; set; } = 30;

        public bool LineIvert_IsCrosswise { get; set; } = true;
        public bool LineIvert_Enable { get; set; } = true;
        public int LineIvert_Thr { get; set; } = 30;
        public int LineIvert_Count { get; set; } = 3;
        public int LineIvert_Direction { get; set; } = 0;

        /// <summary>
        /// All four ROI values default to 0. Until the host loads others, ROI_LeftX/ROI_LeftY and
        /// ROI_RightX/ROI_RightY name the same point.
        /// </summary>
        public int ROI_LeftX { get; set; } = 0;
        public int ROI_LeftY { get; set; } = 0;
        public int ROI_RightX { get; set; } = 0;
        public int ROI_RightY { get; set; } = 0;

        public bool WhriteBreak_EnableBrokenNew { get; set; } = true;
        public bool WhriteBreak_EnableBrokenNewBig { get; set; } = true;
        public int WhriteBreak_ConerAare { get; set; } = 100;
        public int WhriteBreak_ConerWith { get; set; } = 10;
        public int WhriteBreak_LrWith { get; set; } = 10;
        public int WhriteBreak_LrAare { get; set; } = 100;
        public int WhriteBreak_UdHeght { get; set; } = 10;
        public int WhriteBreak_UdrAare { get; set; } = 100;
        public int WhriteBreak_ThredNew { get; set; } = 30;

        public int DoubleSolor_GrayMean { get; set; } = 100;
        public int Font_Size { get; set; } = 20;

        /// <summary>
        /// Of these four mode switches, only Enable_Tradion defaults to true. The per-label AI
        /// switches below default to true, yet a default object has Enable_Ai and Enable_AiGpu
        /// false.
        /// </summary>
        public bool Enable_Tradion { get; set; } = true;
        public bool Enable_BlackGroud { get; set; } = false;
        public bool Enable_Ai { get; set; } = false;
        public bool Enable_AiGpu { get; set; } = false;
        public bool Enable_AISubfissure { get; set; } = true;
        public bool Enable_AiBraek { get; set; } = true;
        public bool Enable_AIFragment { get; set; } = true;
        public bool Enable_AISmudgy { get; set; } = true;
        /// <summary>
        /// The four AI scores are doubles: 0.4 for Score_AISubfissure and 0.2 for the other three.
        /// Nothing here clamps them to any range.
        /// </summary>
        public double Score_AISubfissure { get; set; } = 0.4;
        public double Score_AiBreak { get; set; } = 0.2;
        public double Score_AIFragment { get; set; } = 0.2;
        public double Score_AISmudgy { get; set; } = 0.2;
    }
}
