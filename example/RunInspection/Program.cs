// Does the inspection host's part, and no more: creates the plug-in, registers its defect
// categories, loads its parameters, then inspects one image and writes the display picture.
// Usage: RunInspection <image> [display.png]
using System;
using System.Collections.Generic;
using AtvisionInspection;
using HalconDotNet;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: RunInspection <image> [display.png]");
            return 2;
        }
        var plugin = new SolorDetect_TALRADOR();
        plugin.InitDetectList();
        plugin.InitAlgVar(new AlgVar_TALRADOR());
        HOperatorSet.ReadImage(out HObject image, args[0]);
        plugin.UpdataPare(image, new List<object>());
        plugin.TestMain();
        HObject display = plugin.DrawDisplayImg();

        Console.WriteLine("categories: " + plugin.DetectClassesList.Count);
        foreach (var r in plugin.execResultBoolList)
            Console.WriteLine("result: " + (r.Result ? "pass " : "FAIL ") + r.RegionId + " / " + r.ReportId + " " + r.Info);
        foreach (var d in plugin.DetectResultList)
            Console.WriteLine("image: " + (d.TestResult ? "OK" : "NG " + string.Join(", ", d.TestItemDataList)));
        Console.WriteLine("testError: " + plugin.testError);
        Console.WriteLine("testInfo: " + plugin.testInfo);
        string png = args.Length > 1 ? args[1] : "display.png";
        HOperatorSet.WriteImage(display, "png", 0, png);
        Console.WriteLine("display picture: " + png);
        return 0;
    }
}
