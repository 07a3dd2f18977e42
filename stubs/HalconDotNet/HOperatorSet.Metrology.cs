// Stand-in for MVTec HALCON's 2D metrology (line objects only) and the XLD contour operators
// that FindLine and pts_to_best_line call: measure regions across the line, 1D edges from the
// Gaussian-smoothed grey-value derivative, a robust (sampled) line fit over the edges, and a
// Tukey-weighted line fit of contours. Also WriteObject/WriteTuple in a plain text format of
// this stand-in's own.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        sealed class LineMeasure
        {
            public double R1, C1, R2, C2, Sigma, Threshold, Length1, Length2, MinScore = 0.7, DistanceThreshold = 3.5;
            public int NumMeasures = 10, Iterations = -1;
            public string Select = "all", Transition = "all";
            public List<double> EdgeRows = new List<double>(), EdgeCols = new List<double>();
            public double[] Result;   // row_begin, column_begin, row_end, column_end of the fitted line
            public double MeanDistance, Score;
        }

        static readonly ConcurrentDictionary<long, List<LineMeasure>> models = new ConcurrentDictionary<long, List<LineMeasure>>();
        static long nextModel = 1;

        static List<LineMeasure> Model(HTuple handle) =>
            handle != null && handle.Length == 1 && handle.V[0] is long id && models.TryGetValue(id, out var m) ? m
                : throw new HalconException(1302, "Wrong metrology model handle: " + handle);

        public static void CreateMetrologyModel(out HTuple metrologyHandle)
        {
            long id = Interlocked.Increment(ref nextModel);
            models[id] = new List<LineMeasure>();
            metrologyHandle = id;
        }
        public static void ClearMetrologyModel(HTuple metrologyHandle) { Model(metrologyHandle); models.TryRemove(metrologyHandle.L, out _); }
        public static void SetMetrologyModelImageSize(HTuple metrologyHandle, HTuple width, HTuple height)
        {
            Model(metrologyHandle);
            // This stub only checks that width and height are numbers and keeps nothing, whereas
            // HALCON records the image size in the model.
            Num(width, "set_metrology_model_image_size"); Num(height, "set_metrology_model_image_size");
        }

        /// <summary>
        /// genParamName and genParamValue are ignored here, whereas HALCON applies them to the new
        /// line object as set_metrology_object_param would.
        /// </summary>
        public static void AddMetrologyObjectLineMeasure(HTuple metrologyHandle, HTuple rowBegin, HTuple columnBegin, HTuple rowEnd, HTuple columnEnd,
            HTuple measureLength1, HTuple measureLength2, HTuple measureSigma, HTuple measureThreshold, HTuple genParamName, HTuple genParamValue, out HTuple index)
        {
            const string op = "add_metrology_object_line_measure";
            var m = Model(metrologyHandle);
            m.Add(new LineMeasure
            {
                R1 = Num(rowBegin, op), C1 = Num(columnBegin, op), R2 = Num(rowEnd, op), C2 = Num(columnEnd, op),
                Length1 = Num(measureLength1, op), Length2 = Num(measureLength2, op), Sigma = Num(measureSigma, op), Threshold = Num(measureThreshold, op),
            });
            index = m.Count - 1;
        }

        public static void SetMetrologyObjectParam(HTuple metrologyHandle, HTuple index, HTuple genParamName, HTuple genParamValue)
        {
            const string op = "set_metrology_object_param";
            var objs = Selected(metrologyHandle, index);
            string name = genParamName.Length == 1 ? genParamName.V[0] as string : null;
            foreach (var o in objs)
                switch (name)
                {
                    case "measure_length1": o.Length1 = Num(genParamValue, op); break;
                    case "num_measures": o.NumMeasures = Math.Max(1, (int)Num(genParamValue, op)); break;
                    // num_instances is only checked to be at least 1 and is then dropped, so each
                    // line object yields at most one fitted line, while HALCON can return up to
                    // that many instances.
                    case "num_instances": if (Num(genParamValue, op) < 1) throw WrongValue(op, genParamValue); break;
                    // measure_interpolation is accepted and ignored, and profiles here are always
                    // sampled bilinearly, whereas HALCON chooses between nearest-neighbour and
                    // bilinear sampling by this value.
                    case "measure_interpolation": break;
                    case "min_score": o.MinScore = Num(genParamValue, op); break;
                    case "measure_threshold": o.Threshold = Num(genParamValue, op); break;
                    case "max_num_iterations": o.Iterations = (int)Num(genParamValue, op); break;
                    case "measure_select":
                        o.Select = Str(genParamValue, op);
                        if (o.Select != "all" && o.Select != "first" && o.Select != "last") throw WrongValue(op, genParamValue);
                        break;
                    case "measure_transition":
                        o.Transition = Str(genParamValue, op);
                        if (o.Transition != "all" && o.Transition != "positive" && o.Transition != "negative") throw WrongValue(op, genParamValue);
                        break;
                    // Only the names above are known here, and any other generic parameter raises
                    // an error, although HALCON accepts more, for example measure_sigma or
                    // distance_threshold.
                    default: throw WrongValue(op, genParamName);
                }
        }

        /// <summary>Measures every line object's edges in the image, then fits each line robustly to them.</summary>
        public static void ApplyMetrologyModel(HObject image, HTuple metrologyHandle)
        {
            var img = Images(image, "apply_metrology_model").First();
            foreach (var o in Model(metrologyHandle))
            {
                o.EdgeRows.Clear(); o.EdgeCols.Clear(); o.Result = null;
                double len = Math.Sqrt((o.R2 - o.R1) * (o.R2 - o.R1) + (o.C2 - o.C1) * (o.C2 - o.C1));
                if (len == 0) continue;
                double dr = (o.R2 - o.R1) / len, dc = (o.C2 - o.C1) / len, nr = dc, nc = -dr;   // profile: to the right of the line
                int half = (int)Math.Ceiling(o.Length1), w = Math.Max(0, (int)Math.Round(o.Length2));
                var measureOf = new List<int>();
                for (int i = 0; i < o.NumMeasures; i++)
                {
                    double t = len * (i + 0.5) / o.NumMeasures, cr = o.R1 + dr * t, cc = o.C1 + dc * t;
                    var profile = Enumerable.Range(-half, 2 * half + 1).Select(s =>
                        Enumerable.Range(-w, 2 * w + 1).Average(k => img.Bilinear(0, cr + nr * s + dr * k, cc + nc * s + dc * k))).ToArray();
                    var edges = Edges(profile, o.Sigma, o.Threshold, o.Transition);
                    if (o.Select == "first") edges = edges.Take(1).ToList();
                    if (o.Select == "last") edges = edges.Skip(Math.Max(0, edges.Count - 1)).ToList();
                    foreach (var pos in edges)
                    {
                        double s = pos - half;
                        o.EdgeRows.Add(cr + nr * s); o.EdgeCols.Add(cc + nc * s); measureOf.Add(i);
                    }
                }
                FitMeasuredLine(o, measureOf);
            }
        }

        /// <summary>Sub-pixel positions of the derivative's extrema whose magnitude reaches the threshold.</summary>
        static List<double> Edges(double[] profile, double sigma, double threshold, string transition)
        {
            int n = profile.Length, k = Math.Max(1, (int)Math.Ceiling(3 * sigma));
            var kernel = Enumerable.Range(-k, 2 * k + 1).Select(x => Math.Exp(-x * x / (2 * sigma * sigma))).ToArray();
            double sum = kernel.Sum();
            var smooth = Enumerable.Range(0, n).Select(i => Enumerable.Range(-k, 2 * k + 1)
                .Sum(j => kernel[j + k] * profile[Math.Max(0, Math.Min(n - 1, i + j))]) / sum).ToArray();
            var d = Enumerable.Range(0, n).Select(i => (smooth[Math.Min(n - 1, i + 1)] - smooth[Math.Max(0, i - 1)]) / 2).ToArray();
            var res = new List<double>();
            for (int i = 1; i < n - 1; i++)
            {
                double a = Math.Abs(d[i]);
                if (a < threshold || a < Math.Abs(d[i - 1]) || a <= Math.Abs(d[i + 1])) continue;
                if (transition == "positive" && d[i] < 0 || transition == "negative" && d[i] > 0) continue;
                double den = Math.Abs(d[i - 1]) - 2 * a + Math.Abs(d[i + 1]);
                res.Add(i + (den != 0 ? 0.5 * (Math.Abs(d[i - 1]) - Math.Abs(d[i + 1])) / den : 0));
            }
            return res;
        }

        static void FitMeasuredLine(LineMeasure o, List<int> measureOf)
        {
            int n = o.EdgeRows.Count;
            if (n < 2) return;
            var random = new Random(42);
            // In this stub, a max_num_iterations of -1 means 200 sampled tries, whereas in HALCON
            // -1 sets no fixed limit on the iterations.
            int tries = o.Iterations < 0 ? 200 : Math.Max(1, o.Iterations);
            List<int> best = null;
            double bestScore = -1;
            for (int t = 0; t < tries; t++)
            {
                int a = random.Next(n), b = random.Next(n);
                double lr = o.EdgeRows[b] - o.EdgeRows[a], lc = o.EdgeCols[b] - o.EdgeCols[a], l = Math.Sqrt(lr * lr + lc * lc);
                if (l < 1e-9) continue;
                var inliers = Enumerable.Range(0, n).Where(i =>
                    Math.Abs((o.EdgeRows[i] - o.EdgeRows[a]) * lc - (o.EdgeCols[i] - o.EdgeCols[a]) * lr) / l <= o.DistanceThreshold).ToList();
                double score = inliers.Select(i => measureOf[i]).Distinct().Count() / (double)o.NumMeasures;
                if (score > bestScore) { bestScore = score; best = inliers; }
            }
            if (best == null || bestScore < o.MinScore || best.Count < 2) return;
            var rows = best.Select(i => o.EdgeRows[i]).ToArray();
            var cols = best.Select(i => o.EdgeCols[i]).ToArray();
            FitLine(rows, cols, rows.Select(_ => 1.0).ToArray(), out double nr, out double nc, out double dist);
            double Pr(double r, double c) => r - nr * (nr * r + nc * c - dist);
            double Pc(double r, double c) => c - nc * (nr * r + nc * c - dist);
            o.Result = new[] { Pr(o.R1, o.C1), Pc(o.R1, o.C1), Pr(o.R2, o.C2), Pc(o.R2, o.C2) };
            o.Score = bestScore;
            o.MeanDistance = rows.Select((r, i) => Math.Abs(nr * r + nc * cols[i] - dist)).Average();
        }

        /// <summary>Weighted total least squares: the line nr*r + nc*c = dist with (nr, nc) a unit normal.</summary>
        static void FitLine(double[] rows, double[] cols, double[] w, out double nr, out double nc, out double dist)
        {
            double sw = w.Sum(), mr = rows.Select((r, i) => r * w[i]).Sum() / sw, mc = cols.Select((c, i) => c * w[i]).Sum() / sw;
            double srr = 0, scc = 0, src = 0;
            for (int i = 0; i < rows.Length; i++)
            {
                srr += w[i] * (rows[i] - mr) * (rows[i] - mr); scc += w[i] * (cols[i] - mc) * (cols[i] - mc); src += w[i] * (rows[i] - mr) * (cols[i] - mc);
            }
            double angle = 0.5 * Math.Atan2(2 * src, srr - scc);   // direction of largest spread, as (row, col)
            nr = -Math.Sin(angle); nc = Math.Cos(angle);
            dist = nr * mr + nc * mc;
        }

        static List<LineMeasure> Selected(HTuple metrologyHandle, HTuple index)
        {
            var m = Model(metrologyHandle);
            return index.Length == 1 && index.V[0] is string s && s == "all" ? m : index.IArr.Select(i => m[i]).ToList();
        }

        /// <summary>
        /// transition is ignored and the contours output is always empty here. HALCON returns the
        /// measure regions as contours and keeps only the edges of the requested transition.
        /// </summary>
        public static void GetMetrologyObjectMeasures(out HObject contours, HTuple metrologyHandle, HTuple index, HTuple transition, out HTuple row, out HTuple column)
        {
            var objs = Selected(metrologyHandle, index);
            row = Tuple(objs.SelectMany(o => o.EdgeRows));
            column = Tuple(objs.SelectMany(o => o.EdgeCols));
            contours = new HObject(new Iconic[0]);
        }

        /// <summary>
        /// instance is ignored, and only the result types score, used_threshold and
        /// used_edge_distance are known. HALCON also returns the line's own parameters, such as
        /// all_param or row_begin.
        /// </summary>
        public static void GetMetrologyObjectResult(HTuple metrologyHandle, HTuple index, HTuple instance, HTuple genParamName, HTuple genParamValue, out HTuple parameter)
        {
            const string op = "get_metrology_object_result";
            if (Str(genParamName, op) != "result_type") throw WrongValue(op, genParamName);
            var found = Selected(metrologyHandle, index).Where(o => o.Result != null).ToList();
            switch (Str(genParamValue, op))
            {
                case "score": parameter = Tuple(found.Select(o => o.Score)); break;
                case "used_threshold": parameter = Tuple(found.Select(o => o.Threshold)); break;
                case "used_edge_distance": parameter = Tuple(found.Select(o => o.MeanDistance)); break;
                default: throw WrongValue(op, genParamValue);
            }
        }

        /// <summary>The fitted line of each selected object as a contour; an instance that wasn't found gives none.</summary>
        public static void GetMetrologyObjectResultContour(out HObject contour, HTuple metrologyHandle, HTuple index, HTuple instance, HTuple resolution)
        {
            var found = Selected(metrologyHandle, index).Where(o => o.Result != null).ToList();
            bool all = instance.Length == 1 && instance.V[0] is string s && s == "all";
            contour = new HObject(found.Where(_ => all || instance.IArr.Contains(0))
                .Select(o => new Xld(new[] { o.Result[0], o.Result[2] }, new[] { o.Result[1], o.Result[3] })));
        }

        // ---- XLD contours --------------------------------------------------------------------

        public static void GenContourPolygonXld(out HObject contour, HTuple row, HTuple col)
        {
            if (row.Length != col.Length) throw WrongValue("gen_contour_polygon_xld", "number of points");
            contour = HObject.Of(new Xld(row.DArr, col.DArr));
        }

        public static void GenCrossContourXld(out HObject cross, HTuple row, HTuple column, HTuple size, HTuple angle)
        {
            double half = Num(size, "gen_cross_contour_xld") / 2, a = Num(angle, "gen_cross_contour_xld");
            double ur = -Math.Sin(a) * half, uc = Math.Cos(a) * half;
            cross = new HObject(row.DArr.Zip(column.DArr, (r, c) => new Xld(
                new[] { r + uc, r - uc, r, r - ur, r + ur }, new[] { c - ur, c + ur, c, c - uc, c + uc })));
        }

        public static void GetContourXld(HObject contour, out HTuple row, out HTuple col)
        {
            var items = HObject.ItemsOf(contour);
            if (items.Count != 1 || !(items[0] is Xld x)) throw new HalconException(4052, "get_contour_xld: exactly one contour expected");
            row = new HTuple(x.Rows); col = new HTuple(x.Cols);
        }

        /// <summary>Fits a line to each contour ("tukey": weights from the residuals, clipped at clippingFactor times their robust deviation).</summary>
        public static void FitLineContourXld(HObject contours, HTuple algorithm, HTuple maxNumPoints, HTuple clippingEndPoints, HTuple iterations, HTuple clippingFactor,
            out HTuple rowBegin, out HTuple colBegin, out HTuple rowEnd, out HTuple colEnd, out HTuple nr, out HTuple nc, out HTuple dist)
        {
            const string op = "fit_line_contour_xld";
            // Only "tukey" is accepted, and maxNumPoints is ignored so that all points are used.
            // HALCON also offers regression, huber, gauss and drop, and can fit from a limited
            // number of points.
            if (Str(algorithm, op) != "tukey") throw WrongValue(op, algorithm);
            int clip = (int)Num(clippingEndPoints, op), iter = (int)Num(iterations, op);
            double factor = Num(clippingFactor, op);
            var res = new List<double[]>();
            foreach (var x in HObject.ItemsOf(contours).OfType<Xld>())
            {
                var rows = x.Rows.Skip(clip).Take(x.Rows.Length - 2 * clip).ToArray();
                var cols = x.Cols.Skip(clip).Take(x.Cols.Length - 2 * clip).ToArray();
                if (rows.Length < 2) continue;
                var w = rows.Select(_ => 1.0).ToArray();
                double a = 0, b = 0, d = 0;
                for (int it = 0; it <= iter; it++)
                {
                    FitLine(rows, cols, w, out a, out b, out d);
                    var res2 = rows.Select((r, i) => Math.Abs(a * r + b * cols[i] - d)).ToArray();
                    double sigma = res2.OrderBy(v => v).ElementAt(res2.Length / 2) / 0.6745, c = Math.Max(factor * sigma, 1e-6);
                    w = res2.Select(v => v < c ? Math.Pow(1 - v * v / (c * c), 2) : 0).ToArray();
                    if (w.Sum() == 0) w = rows.Select(_ => 1.0).ToArray();
                }
                double Pr(double r, double cc) => r - a * (a * r + b * cc - d);
                double Pc(double r, double cc) => cc - b * (a * r + b * cc - d);
                res.Add(new[] { Pr(rows[0], cols[0]), Pc(rows[0], cols[0]), Pr(rows.Last(), cols.Last()), Pc(rows.Last(), cols.Last()), a, b, d });
            }
            rowBegin = Tuple(res.Select(v => v[0])); colBegin = Tuple(res.Select(v => v[1]));
            rowEnd = Tuple(res.Select(v => v[2])); colEnd = Tuple(res.Select(v => v[3]));
            nr = Tuple(res.Select(v => v[4])); nc = Tuple(res.Select(v => v[5])); dist = Tuple(res.Select(v => v[6]));
        }

        // ---- files -----------------------------------------------------------------------------

        /// <summary>Writes regions (runs) and images (size and grey values) as text, to fileName + ".hobj".</summary>
        public static void WriteObject(HObject objectVal, HTuple fileName)
        {
            string path = Str(fileName, "write_object");
            if (Path.GetExtension(path) == "") path += ".hobj";
            using (var w = new StreamWriter(path))
                foreach (var e in HObject.ItemsOf(objectVal))
                {
                    if (e is Region r) w.WriteLine("region " + string.Join(" ", r.Runs.Select(x => x.R + "," + x.C1 + "," + x.C2)));
                    else if (e is ImageData i) w.WriteLine("image " + i.Width + " " + i.Height + " " + string.Join(" ", i.Channels.Select(Convert.ToBase64String)));
                    else if (e is Xld x) w.WriteLine("xld " + string.Join(" ", x.Rows.Zip(x.Cols, (a, b) => a.ToString("R", CultureInfo.InvariantCulture) + "," + b.ToString("R", CultureInfo.InvariantCulture))));
                }
        }

        /// <summary>Writes a tuple as text, one element a line with its type.</summary>
        public static void WriteTuple(HTuple tuple, HTuple fileName)
        {
            // The tuple is written to the file name exactly as given, while HALCON's write_tuple
            // appends .tup when the name has no extension.
            File.WriteAllLines(Str(fileName, "write_tuple"), tuple.V.Select(v =>
                v is long l ? "i " + l : v is double d ? "d " + d.ToString("R", CultureInfo.InvariantCulture) : "s " + v));
        }
    }
}
