// Stand-in for MVTec HALCON's operator class (HalconDotNet.HOperatorSet), which can't be had here:
// object, image and region operators that the plug-in reaches here, doing what HALCON's
// reference manual says for the parameter values the plug-in passes. A parameter value an
// operator doesn't know (such as an empty string) raises a HalconException, as HALCON does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        /// <summary>
        /// Each operator reads its iconic input through Regions or Images. These helpers turn every
        /// item of an HObject into a Region or an ImageData, with an image standing for its domain
        /// where a region is wanted, and reject any other item with code 4051. The operator then
        /// builds a new HObject item by item. Control values pass through Num and Str, which demand
        /// one-element tuples. Some parameter values that HALCON accepts raise errors here; each
        /// such limit is noted at its operator.
        /// </summary>
        static readonly ConcurrentDictionary<string, HTuple> system = new ConcurrentDictionary<string, HTuple>();

        internal static HalconException WrongValue(string op, object value) =>
            new HalconException(1302, op + ": wrong value of control parameter: \"" + value + "\"");

        internal static double Num(HTuple t, string op)
        {
            if (t == null || t.Length != 1 || !(t.V[0] is long || t.V[0] is double))
                throw WrongValue(op, t);
            return HTuple.Num(t.V[0]);
        }

        internal static string Str(HTuple t, string op)
        {
            if (t == null || t.Length != 1 || !(t.V[0] is string s) || s.Length == 0) throw WrongValue(op, t);
            return s;
        }

        static int Round(double v) => (int)Math.Round(v, MidpointRounding.AwayFromZero);
        internal static HTuple Tuple<T>(IEnumerable<T> values) => new HTuple(values.Select(v => (object)(v is int i ? (long)i : (object)v)));
        internal static IEnumerable<Region> Regions(HObject o, string op) =>
            HObject.ItemsOf(o).Select(e => e as Region ?? (e is ImageData im ? im.Domain : throw new HalconException(4051, op + ": wrong object type")));
        internal static IEnumerable<ImageData> Images(HObject o, string op) =>
            HObject.ItemsOf(o).Select(e => e as ImageData ?? throw new HalconException(4051, op + ": an image was expected"));

        static HObject EachRegion(HObject o, string op, Func<Region, Region> f) => new HObject(Regions(o, op).Select(f));

        /// <summary>Element i of each parameter tuple (a one-element tuple serves every i).</summary>
        static IEnumerable<double[]> Broadcast(string op, params HTuple[] ps)
        {
            int n = ps.Max(p => p.Length);
            if (ps.Any(p => p.Length != n && p.Length != 1)) throw WrongValue(op, "tuple lengths differ");
            for (int i = 0; i < n; i++)
                yield return ps.Select(p => Num(p[p.Length == 1 ? 0 : i], op)).ToArray();
        }

        // ---- objects ---------------------------------------------------------------------------

        public static void GenEmptyObj(out HObject emptyObject) { emptyObject = new HObject(new Iconic[0]); }
        public static void CopyObj(HObject objects, out HObject objectsSelected, HTuple index, HTuple numObj) { objectsSelected = objects.CopyObj(index, numObj); }
        public static void ConcatObj(HObject objects1, HObject objects2, out HObject objectsConcat) { objectsConcat = new HObject(HObject.ItemsOf(objects1).Concat(HObject.ItemsOf(objects2))); }
        public static void CountObj(HObject objects, out HTuple number) { number = HObject.ItemsOf(objects).Count; }
        public static void SelectObj(HObject objects, out HObject objectSelected, HTuple index) { objectSelected = objects.SelectObj(index); }
        /// <summary>
        /// Any non-empty parameter name is stored with its value. No operator in this file reads
        /// the stored value back. HALCON instead rejects names it does not know and changes its
        /// behaviour for the ones it does.
        /// </summary>
        public static void SetSystem(HTuple systemParameter, HTuple value) { system[Str(systemParameter, "set_system")] = value; }

        // ---- images ----------------------------------------------------------------------------

        /// <summary>Reads an image file; a colour file gives its grey values (luminance).</summary>
        public static void ReadImage(out HObject image, HTuple fileName)
        {
            string path = Str(fileName, "read_image");
            // HALCON keeps all three channels of a colour file and also searches its image
            // directories and default extensions. This stub opens only the exact path given and
            // always yields one grey channel.
            if (!System.IO.File.Exists(path)) throw new HalconException(5200, "read_image: file not found: " + path);
            using (var bmp = new Bitmap(path))
            {
                int w = bmp.Width, h = bmp.Height;
                var grey = new byte[w * h];
                var data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                var row = new byte[data.Stride];
                for (int r = 0; r < h; r++)
                {
                    Marshal.Copy(data.Scan0 + r * data.Stride, row, 0, data.Stride);
                    for (int c = 0; c < w; c++)
                        grey[r * w + c] = (byte)Round(0.299 * row[3 * c + 2] + 0.587 * row[3 * c + 1] + 0.114 * row[3 * c]);
                }
                bmp.UnlockBits(data);
                image = HObject.Of(new ImageData(w, h, new[] { grey }));
            }
        }

        /// <summary>Writes an image (grey or red, green, blue) as a PNG file; only "png" is provided.</summary>
        public static void WriteImage(HObject image, HTuple format, HTuple fillColor, HTuple fileName)
        {
            // HALCON also writes formats such as tiff, bmp and jpeg, and paints pixels outside the
            // domain with fillColor. This stub writes png only, ignores fillColor, and writes
            // every pixel of the first image.
            if (Str(format, "write_image") != "png") throw WrongValue("write_image", format);
            var img = Images(image, "write_image").First();
            using (var bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb))
            {
                var data = bmp.LockBits(new Rectangle(0, 0, img.Width, img.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                var row = new byte[data.Stride];
                for (int r = 0; r < img.Height; r++)
                {
                    for (int c = 0; c < img.Width; c++)
                        for (int k = 0; k < 3; k++)
                            row[3 * c + 2 - k] = img.Get(Math.Min(k, img.Channels.Length - 1), r, c);
                    Marshal.Copy(row, 0, data.Scan0 + r * data.Stride, data.Stride);
                }
                bmp.UnlockBits(data);
                string path = Str(fileName, "write_image");
                bmp.Save(path.EndsWith(".png") ? path : path + ".png", ImageFormat.Png);
            }
        }

        public static void GetImageSize(HObject image, out HTuple width, out HTuple height)
        {
            var imgs = Images(image, "get_image_size").ToList();
            width = Tuple(imgs.Select(i => i.Width));
            height = Tuple(imgs.Select(i => i.Height));
        }

        public static void GetDomain(HObject image, out HObject domain) { domain = new HObject(Images(image, "get_domain").Select(i => i.Domain)); }

        public static void ReduceDomain(HObject image, HObject region, out HObject imageReduced)
        {
            var reg = Regions(region, "reduce_domain").First();
            imageReduced = new HObject(Images(image, "reduce_domain").Select(i => i.WithDomain(i.Domain.Intersect(reg))));
        }

        public static void GenImageConst(out HObject image, HTuple type, HTuple width, HTuple height)
        {
            // HALCON also creates images of types such as int2, real or uint2. This stub accepts
            // only byte.
            if (Str(type, "gen_image_const") != "byte") throw WrongValue("gen_image_const", type);
            int w = (int)Num(width, "gen_image_const"), h = (int)Num(height, "gen_image_const");
            image = HObject.Of(new ImageData(w, h, new[] { new byte[w * h] }));
        }

        /// <summary>A three-channel byte image (red, green, blue) from interleaved "bgr" pixel data.</summary>
        public static void GenImageInterleaved(out HObject imageRGB, HTuple pixelPointer, HTuple colorFormat, HTuple originalWidth, HTuple originalHeight,
            HTuple alignment, HTuple type, HTuple imageWidth, HTuple imageHeight, HTuple startRow, HTuple startColumn, HTuple bitsPerChannel, HTuple bitShift)
        {
            // Only bgr byte data is read here, and imageWidth, imageHeight, startRow, startColumn,
            // bitsPerChannel and bitShift are ignored, so the whole originalWidth × originalHeight
            // buffer becomes the image. HALCON accepts other colour formats and pixel types and
            // cuts out the part those parameters name.
            if (Str(colorFormat, "gen_image_interleaved") != "bgr") throw WrongValue("gen_image_interleaved", colorFormat);
            if (Str(type, "gen_image_interleaved") != "byte") throw WrongValue("gen_image_interleaved", type);
            int w = (int)Num(originalWidth, "gen_image_interleaved"), h = (int)Num(originalHeight, "gen_image_interleaved");
            int align = (int)Num(alignment, "gen_image_interleaved");
            int stride = align > 1 ? (3 * w + align - 1) / align * align : 3 * w;
            var raw = new byte[stride * h];
            Marshal.Copy((IntPtr)pixelPointer, raw, 0, raw.Length);
            var ch = new[] { new byte[w * h], new byte[w * h], new byte[w * h] };
            for (int r = 0; r < h; r++)
                for (int c = 0; c < w; c++)
                    for (int k = 0; k < 3; k++)
                        ch[k][r * w + c] = raw[r * stride + 3 * c + 2 - k];
            imageRGB = HObject.Of(new ImageData(w, h, ch));
        }

        /// <summary>Adds (grey value − mean of the mask) × factor to each grey value, within the domain.</summary>
        public static void Emphasize(HObject image, out HObject imageEmphasize, HTuple maskWidth, HTuple maskHeight, HTuple factor)
        {
            int mw = Math.Max(1, Round(Num(maskWidth, "emphasize"))), mh = Math.Max(1, Round(Num(maskHeight, "emphasize")));
            double f = Num(factor, "emphasize");
            imageEmphasize = new HObject(Images(image, "emphasize").Select(img =>
            {
                var chans = img.Channels.Select(ch =>
                {
                    var res = (byte[])ch.Clone();
                    foreach (var (r, c) in img.Domain.Pixels())
                    {
                        if (r < 0 || c < 0 || r >= img.Height || c >= img.Width) continue;
                        double sum = 0; int n = 0;
                        for (int rr = Math.Max(0, r - mh / 2); rr <= Math.Min(img.Height - 1, r + (mh - 1) / 2); rr++)
                            for (int cc = Math.Max(0, c - mw / 2); cc <= Math.Min(img.Width - 1, c + (mw - 1) / 2); cc++) { sum += ch[rr * img.Width + cc]; n++; }
                        double v = ch[r * img.Width + c];
                        res[r * img.Width + c] = (byte)Math.Max(0, Math.Min(255, Round((v - sum / n) * f + v)));
                    }
                    return res;
                }).ToArray();
                return new ImageData(img.Width, img.Height, chans, img.Domain);
            }));
        }

        /// <summary>Paints the grey values of imageSource (within its domain) into imageDestination, in place.</summary>
        public static void OverpaintGray(HObject imageDestination, HObject imageSource)
        {
            var src = Images(imageSource, "overpaint_gray").First();
            foreach (var dst in Images(imageDestination, "overpaint_gray"))
                foreach (var (r, c) in src.Domain.Pixels())
                    if (r >= 0 && c >= 0 && r < Math.Min(src.Height, dst.Height) && c < Math.Min(src.Width, dst.Width))
                        for (int k = 0; k < dst.Channels.Length; k++)
                            dst.Channels[k][r * dst.Width + c] = src.Get(Math.Min(k, src.Channels.Length - 1), r, c);
        }

        // ---- 2D transformations (matrices act on (row, column)) ------------------------------

        public static void HomMat2dIdentity(out HTuple homMat2DIdentity) { homMat2DIdentity = new HTuple(1.0, 0.0, 0.0, 0.0, 1.0, 0.0); }

        public static void HomMat2dScale(HTuple homMat2D, HTuple sx, HTuple sy, HTuple px, HTuple py, out HTuple homMat2DScale)
        {
            var m = homMat2D.DArr;
            double a = Num(sx, "hom_mat2d_scale"), b = Num(sy, "hom_mat2d_scale"), x = Num(px, "hom_mat2d_scale"), y = Num(py, "hom_mat2d_scale");
            homMat2DScale = new HTuple(a * m[0], a * m[1], a * (m[2] - x) + x, b * m[3], b * m[4], b * (m[5] - y) + y);
        }

        static double[] Invert(double[] m)
        {
            double det = m[0] * m[4] - m[1] * m[3];
            if (Math.Abs(det) < 1e-12) throw new HalconException(3502, "Matrix is not invertible");
            double a = m[4] / det, b = -m[1] / det, d = -m[3] / det, e = m[0] / det;
            return new[] { a, b, -(a * m[2] + b * m[5]), d, e, -(d * m[2] + e * m[5]) };
        }

        static Region TransRegion(Region reg, double[] m)
        {
            if (reg.IsEmpty) return reg;
            var inv = Invert(m);
            var corners = new[] { (reg.Row1, reg.Col1), (reg.Row1, reg.Col2), (reg.Row2, reg.Col1), (reg.Row2, reg.Col2) }
                .Select(p => (r: m[0] * p.Item1 + m[1] * p.Item2 + m[2], c: m[3] * p.Item1 + m[4] * p.Item2 + m[5])).ToList();
            int r1 = (int)Math.Floor(corners.Min(p => p.r)) - 1, r2 = (int)Math.Ceiling(corners.Max(p => p.r)) + 1;
            int c1 = (int)Math.Floor(corners.Min(p => p.c)) - 1, c2 = (int)Math.Ceiling(corners.Max(p => p.c)) + 1;
            var runs = new List<Run>();
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    if (reg.Contains(Round(inv[0] * r + inv[1] * c + inv[2]), Round(inv[3] * r + inv[4] * c + inv[5])))
                        runs.Add(new Run(r, c, c));
            return new Region(runs);
        }

        public static void AffineTransRegion(HObject region, out HObject regionAffineTrans, HTuple homMat2D, HTuple interpolate)
        {
            // HALCON also accepts constant for this parameter. This stub rejects every value
            // except nearest_neighbor.
            if (Str(interpolate, "affine_trans_region") != "nearest_neighbor") throw WrongValue("affine_trans_region", interpolate);
            var m = homMat2D.DArr;
            regionAffineTrans = EachRegion(region, "affine_trans_region", reg => TransRegion(reg, m));
        }

        /// <summary>Transforms an image (bilinear grey values) into an image of the same size.</summary>
        public static void AffineTransImage(HObject image, out HObject imageAffineTrans, HTuple homMat2D, HTuple interpolation, HTuple adaptImageSize)
        {
            // HALCON also accepts true for adaptImageSize and interpolations such as
            // nearest_neighbor, bilinear or bicubic. This stub accepts only false together with
            // constant.
            if (Str(adaptImageSize, "affine_trans_image") != "false") throw WrongValue("affine_trans_image", adaptImageSize);
            if (Str(interpolation, "affine_trans_image") != "constant") throw WrongValue("affine_trans_image", interpolation);
            var m = homMat2D.DArr;
            var inv = Invert(m);
            imageAffineTrans = new HObject(Images(image, "affine_trans_image").Select(img =>
            {
                var domain = TransRegion(img.Domain, m).Intersect(img.Full);
                var chans = img.Channels.Select(_ => new byte[img.Width * img.Height]).ToArray();
                foreach (var (r, c) in domain.Pixels())
                    for (int k = 0; k < chans.Length; k++)
                        chans[k][r * img.Width + c] = (byte)Round(img.Bilinear(k, inv[0] * r + inv[1] * c + inv[2], inv[3] * r + inv[4] * c + inv[5]));
                return new ImageData(img.Width, img.Height, chans, domain);
            }));
        }

        // ---- regions ---------------------------------------------------------------------------

        /// <summary>The pixels of the domain whose grey value (first channel) lies in [minGray, maxGray].</summary>
        public static void Threshold(HObject image, out HObject region, HTuple minGray, HTuple maxGray)
        {
            double lo = Num(minGray, "threshold"), hi = Num(maxGray, "threshold");
            region = new HObject(Images(image, "threshold").Select(img =>
            {
                var runs = new List<Run>();
                foreach (var run in img.Domain.Intersect(img.Full).Runs)
                    for (int c = run.C1; c <= run.C2; c++)
                    {
                        int start = c;
                        while (c <= run.C2 && img.Get(0, run.R, c) >= lo && img.Get(0, run.R, c) <= hi) c++;
                        if (c > start) runs.Add(new Run(run.R, start, c - 1));
                    }
                return new Region(runs);
            }));
        }

        public static void FillUp(HObject region, out HObject regionFillUp) { regionFillUp = EachRegion(region, "fill_up", r => r.FillUp()); }

        public static void Connection(HObject region, out HObject connectedRegions)
        {
            connectedRegions = new HObject(Regions(region, "connection").SelectMany(r => r.Components()));
        }

        public static void Union1(HObject region, out HObject regionUnion) { regionUnion = HObject.Of(Region.Union(Regions(region, "union1"))); }

        public static void Intersection(HObject region1, HObject region2, out HObject regionIntersection)
        {
            var other = Region.Union(Regions(region2, "intersection"));
            regionIntersection = EachRegion(region1, "intersection", r => r.Intersect(other));
        }

        public static void Difference(HObject region, HObject sub, out HObject regionDifference)
        {
            var other = Region.Union(Regions(sub, "difference"));
            regionDifference = EachRegion(region, "difference", r => r.Subtract(other));
        }

        public static void DilationCircle(HObject region, out HObject regionDilation, HTuple radius)
        {
            var el = Region.Circle(Num(radius, "dilation_circle"));
            regionDilation = EachRegion(region, "dilation_circle", r => r.Dilate(el));
        }

        public static void ErosionCircle(HObject region, out HObject regionErosion, HTuple radius)
        {
            var el = Region.Circle(Num(radius, "erosion_circle"));
            regionErosion = EachRegion(region, "erosion_circle", r => r.Erode(el));
        }

        static List<(int, int, int)> RectElement(HTuple width, HTuple height, string op) =>
            Region.Rectangle((int)Num(width, op), (int)Num(height, op));

        public static void DilationRectangle1(HObject region, out HObject regionDilation, HTuple width, HTuple height)
        {
            var el = RectElement(width, height, "dilation_rectangle1");
            regionDilation = EachRegion(region, "dilation_rectangle1", r => r.Dilate(el));
        }

        public static void ClosingRectangle1(HObject region, out HObject regionClosing, HTuple width, HTuple height)
        {
            var el = RectElement(width, height, "closing_rectangle1");
            regionClosing = EachRegion(region, "closing_rectangle1", r => r.Dilate(el).Erode(el));
        }

        public static void Boundary(HObject region, out HObject regionBorder, HTuple boundaryType)
        {
            string type = Str(boundaryType, "boundary");
            var cross = new List<(int, int, int)> { (-1, 0, 0), (0, 1, 1), (1, 0, 0) };
            if (type == "inner") regionBorder = EachRegion(region, "boundary", r => r.InnerBoundary());
            else if (type == "inner_filled") regionBorder = EachRegion(region, "boundary", r => r.FillUp().InnerBoundary());
            else if (type == "outer") regionBorder = EachRegion(region, "boundary", r => r.Dilate(cross).Subtract(r));
            else throw WrongValue("boundary", boundaryType);
        }

        public static void GenRectangle1(out HObject rectangle, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            rectangle = new HObject(Broadcast("gen_rectangle1", row1, column1, row2, column2)
                .Select(p => Region.Rect(Round(p[0]), Round(p[1]), Round(p[2]), Round(p[3]))));
        }

        public static void GenRectangle2(out HObject rectangle, HTuple row, HTuple column, HTuple phi, HTuple length1, HTuple length2)
        {
            rectangle = new HObject(Broadcast("gen_rectangle2", row, column, phi, length1, length2).Select(p =>
            {
                double cos = Math.Cos(p[2]), sin = Math.Sin(p[2]), ext = Math.Abs(p[3]) + Math.Abs(p[4]) + 1;
                var runs = new List<Run>();
                for (int r = (int)Math.Floor(p[0] - ext); r <= (int)Math.Ceiling(p[0] + ext); r++)
                    for (int c = (int)Math.Floor(p[1] - ext); c <= (int)Math.Ceiling(p[1] + ext); c++)
                    {
                        double dr = r - p[0], dc = c - p[1];
                        if (Math.Abs(dc * cos - dr * sin) <= p[3] + 1e-9 && Math.Abs(dc * sin + dr * cos) <= p[4] + 1e-9)
                            runs.Add(new Run(r, c, c));
                    }
                return new Region(runs);
            }));
        }

        public static void AreaCenter(HObject regions, out HTuple area, out HTuple row, out HTuple column)
        {
            var regs = Regions(regions, "area_center").ToList();
            var centers = regs.Select(r => { r.Center(out double cr, out double cc); return (cr, cc); }).ToList();
            area = Tuple(regs.Select(r => r.Area));
            row = Tuple(centers.Select(p => p.cr));
            column = Tuple(centers.Select(p => p.cc));
        }

        public static void SmallestRectangle1(HObject regions, out HTuple row1, out HTuple column1, out HTuple row2, out HTuple column2)
        {
            var regs = Regions(regions, "smallest_rectangle1").ToList();
            row1 = Tuple(regs.Select(r => r.Row1)); column1 = Tuple(regs.Select(r => r.Col1));
            row2 = Tuple(regs.Select(r => r.Row2)); column2 = Tuple(regs.Select(r => r.Col2));
        }

        /// <summary>The smallest enclosing rectangle of any orientation, over the pixel centres (rotating calipers).</summary>
        public static void SmallestRectangle2(HObject regions, out HTuple row, out HTuple column, out HTuple phi, out HTuple length1, out HTuple length2)
        {
            var res = Regions(regions, "smallest_rectangle2").Select(reg =>
            {
                var hull = Hull(reg);
                if (hull.Count == 0) return new[] { 0.0, 0, 0, 0, 0 };
                double best = double.MaxValue; double[] result = { hull[0].y, hull[0].x, 0, 0, 0 };
                for (int i = 0; i < Math.Max(1, hull.Count); i++)
                {
                    var a = hull[i]; var b = hull[(i + 1) % hull.Count];
                    double ang = hull.Count == 1 ? 0 : Math.Atan2(b.y - a.y, b.x - a.x);
                    double ux = Math.Cos(ang), uy = Math.Sin(ang);
                    var u = hull.Select(p => p.x * ux + p.y * uy).ToList();
                    var v = hull.Select(p => -p.x * uy + p.y * ux).ToList();
                    double l1 = (u.Max() - u.Min()) / 2, l2 = (v.Max() - v.Min()) / 2;
                    if (l1 * l2 >= best - 1e-9 && i > 0) continue;
                    best = l1 * l2;
                    double cu = (u.Max() + u.Min()) / 2, cv = (v.Max() + v.Min()) / 2;
                    double cx = cu * ux - cv * uy, cy = cu * uy + cv * ux;
                    double p = -ang;   // HALCON's angle: counter-clockwise, rows pointing down
                    if (l2 > l1) { (l1, l2) = (l2, l1); p += Math.PI / 2; }
                    while (p > Math.PI / 2 + 1e-9) p -= Math.PI;
                    while (p <= -Math.PI / 2 + 1e-9) p += Math.PI;
                    result = new[] { cy, cx, p, l1, l2 };
                }
                return result;
            }).ToList();
            row = Tuple(res.Select(r => r[0])); column = Tuple(res.Select(r => r[1])); phi = Tuple(res.Select(r => r[2]));
            length1 = Tuple(res.Select(r => r[3])); length2 = Tuple(res.Select(r => r[4]));
        }

        /// <summary>The convex hull (x = column, y = row) of the region's pixel centres.</summary>
        static List<(double x, double y)> Hull(Region reg)
        {
            var pts = reg.Runs.SelectMany(r => new[] { (x: (double)r.C1, y: (double)r.R), (x: (double)r.C2, y: (double)r.R) })
                .Distinct().OrderBy(p => p.x).ThenBy(p => p.y).ToList();
            if (pts.Count < 3) return pts;
            double Cross((double x, double y) o, (double x, double y) a, (double x, double y) b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
            var h = new List<(double x, double y)>();
            foreach (var pass in new[] { pts, Enumerable.Reverse(pts).ToList() })
            {
                int start = h.Count;
                foreach (var p in pass)
                {
                    while (h.Count >= start + 2 && Cross(h[h.Count - 2], h[h.Count - 1], p) <= 0) h.RemoveAt(h.Count - 1);
                    h.Add(p);
                }
                h.RemoveAt(h.Count - 1);
            }
            return h;
        }

        /// <summary>The region's smallest width over all directions (pixel centres).</summary>
        static double MinDiameter(Region r)
        {
            var hull = Hull(r);
            if (hull.Count < 3) return 0;
            return Enumerable.Range(0, hull.Count).Min(i =>
            {
                var a = hull[i]; var b = hull[(i + 1) % hull.Count];
                double len = Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y));
                return hull.Max(p => Math.Abs((b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x)) / len);
            });
        }

        static double Feature(Region r, string feature)
        {
            switch (feature)
            {
                case "area": return r.Area;
                case "connect_num": return r.ConnectNum();
                case "min_diameter": return MinDiameter(r);
                // HALCON knows many more region features, such as circularity, width or
                // compactness. Any name other than these three raises an error here.
                default: throw WrongValue("select_shape", feature);
            }
        }

        public static void SelectShape(HObject regions, out HObject selectedRegions, HTuple features, HTuple operation, HTuple min, HTuple max)
        {
            string op = Str(operation, "select_shape");
            if (op != "and" && op != "or") throw WrongValue("select_shape", op);
            if (min.Length != features.Length || max.Length != features.Length) throw WrongValue("select_shape", "number of limits");
            var names = features.SArr;
            var lo = min.DArr; var hi = max.DArr;
            selectedRegions = new HObject(Regions(regions, "select_shape").Where(r =>
            {
                var ok = names.Select((f, i) => { double v = Feature(r, f); return v >= lo[i] && v <= hi[i]; });
                return op == "and" ? ok.All(x => x) : ok.Any(x => x);
            }).ToList());
        }

        public static void SelectShapeStd(HObject regions, out HObject selectedRegions, HTuple shape, HTuple percent)
        {
            // HALCON also selects by rectangle1 and rectangle2 similarity, using percent. This
            // stub accepts only max_area, and percent is checked to be a number but never used.
            if (Str(shape, "select_shape_std") != "max_area") throw WrongValue("select_shape_std", shape);
            Num(percent, "select_shape_std");
            var regs = Regions(regions, "select_shape_std").ToList();
            selectedRegions = regs.Count == 0 ? new HObject(regs) : HObject.Of(regs.OrderByDescending(r => r.Area).First());
        }

        // ---- tuples ------------------------------------------------------------------------------

        public static void TupleLength(HTuple tuple, out HTuple length) { length = tuple.TupleLength(); }
        public static void TupleSortIndex(HTuple tuple, out HTuple indices) { indices = tuple.TupleSortIndex(); }
        public static void TupleInverse(HTuple tuple, out HTuple inverted) { inverted = tuple.TupleInverse(); }
        public static void TupleAbs(HTuple t, out HTuple abs) { abs = t.TupleAbs(); }
        public static void TupleMin2(HTuple t1, HTuple t2, out HTuple min2) { min2 = t1.TupleMin2(t2); }
        public static void TupleSub(HTuple s1, HTuple s2, out HTuple diff) { diff = s1.TupleSub(s2); }
    }
}
