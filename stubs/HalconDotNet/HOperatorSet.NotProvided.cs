// Stand-in for MVTec HALCON's operator class: the operators that the plug-in reaches only after
// a hidden string (see README) has stopped their caller. They keep HALCON's signatures and raise
// a HalconException that names them as not provided by this stand-in.
namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        /// <summary>
        /// Unlike HALCON, which runs each of these operators, every method here ends in a throw
        /// before reading its inputs. No out parameter receives a value, and the 9000 code comes
        /// from this one shared helper.
        /// </summary>
        static HalconException NotProvided(string op) =>
            new HalconException(9000, op + " is not provided by this HALCON stand-in");

        public static void AddImage(HObject image1, HObject image2, out HObject imageResult, HTuple mult, HTuple add) => throw NotProvided("add_image");
        public static void Compose3(HObject image1, HObject image2, HObject image3, out HObject multiChannelImage) => throw NotProvided("compose3");
        public static void ConvertImageType(HObject image, out HObject imageConverted, HTuple newType) => throw NotProvided("convert_image_type");
        public static void Convexity(HObject regions, out HTuple convexity) => throw NotProvided("convexity");
        public static void CropDomain(HObject image, out HObject imagePart) => throw NotProvided("crop_domain");
        public static void CropPart(HObject image, out HObject imagePart, HTuple row, HTuple column, HTuple width, HTuple height) => throw NotProvided("crop_part");
        public static void DerivateGauss(HObject image, out HObject derivGauss, HTuple sigma, HTuple component) => throw NotProvided("derivate_gauss");
        public static void DynThreshold(HObject origImage, HObject thresholdImage, out HObject regionDynThresh, HTuple offset, HTuple lightDark) => throw NotProvided("dyn_threshold");
        public static void ErosionRectangle1(HObject region, out HObject regionErosion, HTuple width, HTuple height) => throw NotProvided("erosion_rectangle1");
        public static void GenCircleContourXld(out HObject contCircle, HTuple row, HTuple column, HTuple radius, HTuple startPhi, HTuple endPhi, HTuple pointOrder, HTuple resolution) => throw NotProvided("gen_circle_contour_xld");
        public static void GenContourRegionXld(HObject regions, out HObject contours, HTuple mode) => throw NotProvided("gen_contour_region_xld");
        public static void GenRegionContourXld(HObject contour, out HObject region, HTuple mode) => throw NotProvided("gen_region_contour_xld");
        public static void GenRegionLine(out HObject regionLines, HTuple beginRow, HTuple beginCol, HTuple endRow, HTuple endCol) => throw NotProvided("gen_region_line");
        public static void GetImagePointer1(HObject image, out HTuple pointer, out HTuple type, out HTuple width, out HTuple height) => throw NotProvided("get_image_pointer1");
        public static void GrayBothat(HObject image, HObject se, out HObject imageBotHat) => throw NotProvided("gray_bothat");
        public static void GrayDilationRect(HObject image, out HObject imageMax, HTuple maskHeight, HTuple maskWidth) => throw NotProvided("gray_dilation_rect");
        public static void GrayFeatures(HObject regions, HObject image, HTuple features, out HTuple value) => throw NotProvided("gray_features");
        public static void GrayOpening(HObject image, HObject se, out HObject imageOpening) => throw NotProvided("gray_opening");
        public static void HomVectorToProjHomMat2d(HTuple px, HTuple py, HTuple pw, HTuple qx, HTuple qy, HTuple qw, HTuple method, out HTuple homMat2D) => throw NotProvided("hom_vector_to_proj_hom_mat2d");
        public static void InsertObj(HObject objects, HObject objectsInsert, out HObject objectsExtended, HTuple index) => throw NotProvided("insert_obj");
        public static void Intensity(HObject regions, HObject image, out HTuple mean, out HTuple deviation) => throw NotProvided("intensity");
        public static void InterleaveChannels(HObject multiChannelImage, out HObject interleavedImage, HTuple pixelFormat, HTuple rowBytes, HTuple alpha) => throw NotProvided("interleave_channels");
        public static void IntersectionCircleContourXld(HObject contour, HTuple circleRow, HTuple circleColumn, HTuple circleRadius, HTuple circleStartPhi, HTuple circleEndPhi, HTuple circlePointOrder, out HTuple row, out HTuple column) => throw NotProvided("intersection_circle_contour_xld");
        public static void IntersectionLines(HTuple rowA1, HTuple columnA1, HTuple rowA2, HTuple columnA2, HTuple rowB1, HTuple columnB1, HTuple rowB2, HTuple columnB2, out HTuple row, out HTuple column, out HTuple isOverlapping) => throw NotProvided("intersection_lines");
        public static void LengthXld(HObject xld, out HTuple length) => throw NotProvided("length_xld");
        public static void LineOrientation(HTuple rowBegin, HTuple colBegin, HTuple rowEnd, HTuple colEnd, out HTuple phi) => throw NotProvided("line_orientation");
        public static void MeanImage(HObject image, out HObject imageMean, HTuple maskWidth, HTuple maskHeight) => throw NotProvided("mean_image");
        public static void MinMaxGray(HObject regions, HObject image, HTuple percent, out HTuple min, out HTuple max, out HTuple range) => throw NotProvided("min_max_gray");
        public static void MoveRegion(HObject region, out HObject regionMoved, HTuple row, HTuple column) => throw NotProvided("move_region");
        public static void Opening(HObject region, HObject structElement, out HObject regionOpening) => throw NotProvided("opening");
        public static void OpeningRectangle1(HObject region, out HObject regionOpening, HTuple width, HTuple height) => throw NotProvided("opening_rectangle1");
        public static void PaintGray(HObject imageSource, HObject imageDestination, out HObject mixedImage) => throw NotProvided("paint_gray");
        public static void PartitionRectangle(HObject region, out HObject partitioned, HTuple width, HTuple height) => throw NotProvided("partition_rectangle");
        public static void ProjectiveTransImage(HObject image, out HObject transImage, HTuple homMat2D, HTuple interpolation, HTuple adaptImageSize, HTuple transformDomain) => throw NotProvided("projective_trans_image");
        public static void RegionFeatures(HObject regions, HTuple features, out HTuple value) => throw NotProvided("region_features");
        public static void RotateImage(HObject image, out HObject imageRotate, HTuple phi, HTuple interpolation) => throw NotProvided("rotate_image");
        public static void ScaleImage(HObject image, out HObject imageScaled, HTuple mult, HTuple add) => throw NotProvided("scale_image");
        public static void ScaleImageMax(HObject image, out HObject imageScaleMax) => throw NotProvided("scale_image_max");
        public static void SegmentContoursXld(HObject contours, out HObject contoursSplit, HTuple mode, HTuple smoothCont, HTuple maxLineDist1, HTuple maxLineDist2) => throw NotProvided("segment_contours_xld");
        public static void SelectShapeXld(HObject xld, out HObject selectedXLD, HTuple features, HTuple operation, HTuple min, HTuple max) => throw NotProvided("select_shape_xld");
        public static void SetGrayval(HObject image, HTuple row, HTuple column, HTuple grayval) => throw NotProvided("set_grayval");
        public static void SmoothContoursXld(HObject contours, out HObject smoothedContours, HTuple numRegrPoints) => throw NotProvided("smooth_contours_xld");
        public static void SobelAmp(HObject image, out HObject edgeAmplitude, HTuple filterType, HTuple size) => throw NotProvided("sobel_amp");
        public static void SortRegion(HObject regions, out HObject sortedRegions, HTuple sortMode, HTuple order, HTuple rowOrCol) => throw NotProvided("sort_region");
        public static void SubImage(HObject imageMinuend, HObject imageSubtrahend, out HObject imageSub, HTuple mult, HTuple add) => throw NotProvided("sub_image");
        public static void Union2(HObject region1, HObject region2, out HObject regionUnion) => throw NotProvided("union2");
        public static void UnionAdjacentContoursXld(HObject contours, out HObject unionContours, HTuple maxDistAbs, HTuple maxDistRel, HTuple mode) => throw NotProvided("union_adjacent_contours_xld");
        public static void UnionCollinearContoursXld(HObject contours, out HObject unionContours, HTuple maxDistAbs, HTuple maxDistRel, HTuple maxShift, HTuple maxAngle, HTuple mode) => throw NotProvided("union_collinear_contours_xld");
        public static void VarThreshold(HObject image, out HObject region, HTuple maskWidth, HTuple maskHeight, HTuple stdDevScale, HTuple absThreshold, HTuple lightDark) => throw NotProvided("var_threshold");
        public static void ZoomImageFactor(HObject image, out HObject imageZoomed, HTuple scaleWidth, HTuple scaleHeight, HTuple interpolation) => throw NotProvided("zoom_image_factor");
        public static void ZoomImageSize(HObject image, out HObject imageZoom, HTuple width, HTuple height, HTuple interpolation) => throw NotProvided("zoom_image_size");
        public static void ZoomRegion(HObject region, out HObject regionZoom, HTuple scaleWidth, HTuple scaleHeight) => throw NotProvided("zoom_region");
        public static void ClipEndPointsContoursXld(HObject contours, out HObject clippedContours, HTuple mode, HTuple length) => throw NotProvided("clip_end_points_contours_xld");
        public static void CloseContoursXld(HObject contours, out HObject closedContours) => throw NotProvided("close_contours_xld");
    }
}
