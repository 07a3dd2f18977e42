// Stand-in for the inspection host's plug-in base (ClassBase), which the host hands in and which
// can't be had here. A plain stand-in that really keeps what a plug-in reports during a cycle
// (regions, results, errors, information) and judges the image from it; only the members the
// plug-in calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using HalconDotNet;

namespace ClassBase
{
    /// <summary>A plug-in's parameter set; the host loads it and hands it to Init/InitAlgVar.</summary>
    public abstract class AlgBase { }

    public enum Grade { _0 = 0, _2 = 2, _10 = 10 }

    /// <summary>A defect category the plug-in registers with the host.</summary>
    public class DetectClass
    {
        public int DetectId;
        public string TestItemCode, TestItemDisName, Description, Tag;
        public Grade Grade;
        public DetectClass(int detectId, string testItemCode, string testItemDisName, string description, Grade grade, string tag)
        {
            DetectId = detectId; TestItemCode = testItemCode; TestItemDisName = testItemDisName; Description = description; Grade = grade; Tag = tag;
        }
    }

    /// <summary>The host's verdict on one image.</summary>
    public class DetectResult
    {
        public bool TestResult;
        public List<string> TestItemDataList = new List<string>();
    }

    /// <summary>A region (or image) the plug-in recorded for display.</summary>
    public class ExecRegion
    {
        public HObject regionHobj;
        public string regionId, reportId, regionColor, info, ExecMehtod;
    }

    /// <summary>One check's outcome: regionId and reportId name it, Result is pass or fail.</summary>
    public class ExecResultBool
    {
        public string RegionId, ReportId, Info;
        public bool Result;
        public ExecResultBool(string regionId, string reportId, bool result, string info) { RegionId = regionId; ReportId = reportId; Result = result; Info = info; }
    }

    /// <summary>A rule of the host's for judging results; the plug-in hands none.</summary>
    public class ResultAnalysis { }

    public class ImgProData
    {
        public HObject ho_Image;
        public string WaferId;
        public ImgProData(HObject image, string waferId) { ho_Image = image; WaferId = waferId; }
    }

    public class NgPoint
    {
        public string Name;
        public double X, Y;
        public int ImageWidth, ImageHeight;
        public NgPoint(string name, double x, double y, int imageWidth, int imageHeight) { Name = name; X = x; Y = y; ImageWidth = imageWidth; ImageHeight = imageHeight; }
    }

    public abstract class ImgProcessBase
    {
        public Stopwatch SW = new Stopwatch();
        public List<ExecRegion> hObjList = new List<ExecRegion>();
        public List<ExecRegion> HObjectList => hObjList;
        public List<HTuple> execDataValueList = new List<HTuple>();
        public List<ExecResultBool> execResultBoolList = new List<ExecResultBool>();
        public List<DetectClass> detectClassesList = new List<DetectClass>();
        public List<DetectClass> DetectClassesList => detectClassesList;
        public List<DetectResult> DetectResultList = new List<DetectResult>();
        public List<NgPoint> NgPointList = new List<NgPoint>();
        public HObject ho_ImageOri, ho_imageDisp;
        public HObject Ho_ImageOri => ho_ImageOri;
        public string testTime = string.Empty, testInfo = string.Empty, testError = string.Empty;
        public string ProjectName = "SolorDetect_TALRADOR";
        readonly Dictionary<string, Stopwatch> counters = new Dictionary<string, Stopwatch>();

        public abstract void InitDetectList();
        public abstract void Init(AlgBase alg);
        public abstract void InitAlgVar(AlgBase alg);
        public abstract void LoadUserData();
        public abstract void Reset();
        public abstract void UpdataPare(HObject imgs, List<object> vars);
        public abstract void TestMain();
        public abstract HObject DrawDisplayImg();

        /// <summary>Starts a cycle: no verdict, points or display picture yet.</summary>
        public void AT_InitAlgorithmBase()
        {
            DetectResultList.Clear();
            NgPointList.Clear();
            counters.Clear();
            HOperatorSet.GenEmptyObj(out ho_imageDisp);
        }

        public void AT_AddExecRegion(HObject region, HTuple regionId, HTuple reportId, HTuple color, HTuple isShow, HTuple info) =>
            hObjList.Add(new ExecRegion { regionHobj = region?.CopyObj(1, -1), regionId = regionId.ToString(), reportId = reportId.ToString(), regionColor = color.ToString(), info = info.ToString(), ExecMehtod = nameof(AT_AddExecRegion) });

        public void AT_AddExecRegion(HObject region, HTuple regionId, HTuple reportId, HTuple color, HTuple infoColor, HTuple defectColor, HTuple className) =>
            hObjList.Add(new ExecRegion { regionHobj = region?.CopyObj(1, -1), regionId = regionId.ToString(), reportId = reportId.ToString(), regionColor = color.ToString(), info = className.ToString(), ExecMehtod = nameof(AT_AddExecRegion) });

        public void AT_AddExecResultBool(HTuple regionId, HTuple reportId, HTuple result, HTuple info) =>
            execResultBoolList.Add(new ExecResultBool(regionId.ToString(), reportId.ToString(), result.Length > 0 && result.TupleNotEqual(0).I == 1, info.ToString()));

        public void AT_AddExecDataValue(HTuple name1st, HTuple name2nd, HTuple type, HTuple name, HTuple value) =>
            execDataValueList.Add(name1st.TupleConcat(name2nd).TupleConcat(type).TupleConcat(name).TupleConcat(value));

        public void AT_AddErrorInfor(HTuple name, HTuple error) => testError += "[" + name.ToString() + "]" + error.ToString() + ";";

        public void AT_AddTestInfo(HTuple name, HTuple info) => testInfo += "[" + name.ToString() + "]" + info.ToString() + ";";

        public void AT_CountSecondsStart(HTuple name) => counters[name.ToString()] = Stopwatch.StartNew();

        /// <summary>The milliseconds since AT_CountSecondsStart under the same name.</summary>
        public void AT_CountSecondsStop(HTuple name, ref HTuple milliseconds)
        {
            if (counters.TryGetValue(name.ToString(), out var sw)) milliseconds = sw.ElapsedMilliseconds;
        }

        public void AT_ThrowHalconException(HTuple name, HTuple exception) => throw new HalconException(name.ToString() + ": " + exception.ToString());

        /// <summary>Judges the cycle: any failed result or recorded error fails the image, naming the failed items.</summary>
        public void GetTestResult(List<ResultAnalysis> analyses)
        {
            var result = new DetectResult();
            result.TestItemDataList.AddRange(execResultBoolList.Where(r => !r.Result).Select(r => r.ReportId).Distinct());
            result.TestResult = result.TestItemDataList.Count == 0 && string.IsNullOrEmpty(testError);
            DetectResultList.Clear();
            DetectResultList.Add(result);
        }

        /// <summary>Puts the picture to show, the inspected image, into ho_imageDisp.</summary>
        public void GenerateDisplayImg()
        {
            ho_imageDisp?.Dispose();
            if (HalconUtil.IsHObjValid(ho_ImageOri)) ho_imageDisp = ho_ImageOri.CopyObj(1, -1);
            else HOperatorSet.GenEmptyObj(out ho_imageDisp);
        }

        public void AddNgPoint(List<NgPoint> points) => NgPointList.AddRange(points);
    }
}
