// Stand-in data of MVTec HALCON's iconic objects: regions as sorted pixel runs, byte images
// with a domain, and XLD contours as point lists. Used by the HOperatorSet stand-in only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HalconDotNet
{
    internal abstract class Iconic { }

    internal struct Run
    {
        public int R, C1, C2;
        public Run(int r, int c1, int c2) { R = r; C1 = c1; C2 = c2; }
    }

    /// <summary>A region: runs sorted by row and column, neither overlapping nor touching in a row.</summary>
    internal sealed class Region : Iconic
    {
        public readonly Run[] Runs;
        public Region(IEnumerable<Run> runs) { Runs = Normalize(runs); }
        public static readonly Region Empty = new Region(new Run[0]);

        static Run[] Normalize(IEnumerable<Run> runs)
        {
            var sorted = runs.Where(r => r.C2 >= r.C1).OrderBy(r => r.R).ThenBy(r => r.C1).ToList();
            var res = new List<Run>(sorted.Count);
            foreach (var r in sorted)
            {
                if (res.Count > 0)
                {
                    var last = res[res.Count - 1];
                    if (last.R == r.R && r.C1 <= last.C2 + 1)
                    {
                        last.C2 = Math.Max(last.C2, r.C2);
                        res[res.Count - 1] = last;
                        continue;
                    }
                }
                res.Add(r);
            }
            return res.ToArray();
        }

        public static Region Rect(int r1, int c1, int r2, int c2) =>
            new Region(Enumerable.Range(r1, Math.Max(0, r2 - r1 + 1)).Select(r => new Run(r, c1, c2)));

        public long Area => Runs.Sum(r => (long)(r.C2 - r.C1 + 1));
        public bool IsEmpty => Runs.Length == 0;
        public int Row1 => Runs.Length == 0 ? 0 : Runs[0].R;
        public int Row2 => Runs.Length == 0 ? 0 : Runs[Runs.Length - 1].R;
        public int Col1 => Runs.Length == 0 ? 0 : Runs.Min(r => r.C1);
        public int Col2 => Runs.Length == 0 ? 0 : Runs.Max(r => r.C2);

        public void Center(out double row, out double col)
        {
            double a = 0, sr = 0, sc = 0;
            foreach (var r in Runs)
            {
                double n = r.C2 - r.C1 + 1;
                a += n; sr += n * r.R; sc += n * (r.C1 + r.C2) / 2.0;
            }
            row = a > 0 ? sr / a : 0; col = a > 0 ? sc / a : 0;
        }

        public IEnumerable<(int r, int c)> Pixels()
        {
            foreach (var run in Runs)
                for (int c = run.C1; c <= run.C2; c++) yield return (run.R, c);
        }

        Dictionary<int, List<Run>> rows;
        public List<Run> RowRuns(int r)
        {
            if (rows == null) rows = Runs.GroupBy(x => x.R).ToDictionary(g => g.Key, g => g.ToList());
            return rows.TryGetValue(r, out var l) ? l : null;
        }

        public bool Contains(int r, int c)
        {
            var l = RowRuns(r);
            if (l == null) return false;
            foreach (var run in l) if (c >= run.C1 && c <= run.C2) return true;
            return false;
        }

        public static Region Union(IEnumerable<Region> regions) => new Region(regions.SelectMany(x => x.Runs));

        public Region Intersect(Region other)
        {
            var res = new List<Run>();
            foreach (var a in Runs)
            {
                var l = other.RowRuns(a.R);
                if (l == null) continue;
                foreach (var b in l)
                {
                    int c1 = Math.Max(a.C1, b.C1), c2 = Math.Min(a.C2, b.C2);
                    if (c1 <= c2) res.Add(new Run(a.R, c1, c2));
                }
            }
            return new Region(res);
        }

        public Region Subtract(Region other)
        {
            var res = new List<Run>();
            foreach (var a in Runs)
            {
                var l = other.RowRuns(a.R);
                int start = a.C1;
                if (l != null)
                    foreach (var b in l)
                    {
                        if (b.C2 < start || b.C1 > a.C2) continue;
                        if (b.C1 > start) res.Add(new Run(a.R, start, b.C1 - 1));
                        start = b.C2 + 1;
                    }
                if (start <= a.C2) res.Add(new Run(a.R, start, a.C2));
            }
            return new Region(res);
        }

        public Region Translate(int dr, int dc) => new Region(Runs.Select(r => new Run(r.R + dr, r.C1 + dc, r.C2 + dc)));

        /// <summary>Minkowski sum with a structuring element given as column spans per row offset.</summary>
        public Region Dilate(IList<(int dr, int left, int right)> element) =>
            new Region(Runs.SelectMany(r => element.Select(e => new Run(r.R + e.dr, r.C1 - e.left, r.C2 + e.right))));

        /// <summary>Erosion: the complement of the dilated complement, with the reflected element.</summary>
        public Region Erode(IList<(int dr, int left, int right)> element)
        {
            if (IsEmpty) return this;
            int m = element.Max(e => Math.Max(Math.Abs(e.dr), Math.Max(Math.Abs(e.left), Math.Abs(e.right)))) + 1;
            var frame = Rect(Row1 - m, Col1 - m, Row2 + m, Col2 + m);
            var reflected = element.Select(e => (-e.dr, e.right, e.left)).ToList();
            return Subtract(frame.Subtract(this).Dilate(reflected));
        }

        public static List<(int, int, int)> Circle(double radius)
        {
            int n = (int)Math.Floor(radius);
            var el = new List<(int, int, int)>();
            for (int dr = -n; dr <= n; dr++)
            {
                int w = (int)Math.Floor(Math.Sqrt(Math.Max(0, radius * radius - dr * dr)));
                el.Add((dr, w, w));
            }
            return el;
        }

        public static List<(int, int, int)> Rectangle(int width, int height)
        {
            int top = (height - 1) / 2, left = (width - 1) / 2;
            return Enumerable.Range(-top, Math.Max(1, height)).Select(dr => (dr, left, width - 1 - left)).ToList();
        }

        /// <summary>Connected components (8-neighbourhood), in the order of their first run.</summary>
        public List<Region> Components()
        {
            var parent = Enumerable.Range(0, Runs.Length).ToArray();
            int Find(int x) { while (parent[x] != x) x = parent[x] = parent[parent[x]]; return x; }
            int prevStart = 0, prevEnd = 0, i = 0;
            while (i < Runs.Length)
            {
                int row = Runs[i].R, start = i;
                while (i < Runs.Length && Runs[i].R == row) i++;
                if (start > 0 && Runs[start - 1].R == row - 1)
                    for (int k = start; k < i; k++)
                        for (int p = prevStart; p < prevEnd; p++)
                            if (Runs[p].C1 <= Runs[k].C2 + 1 && Runs[p].C2 >= Runs[k].C1 - 1)
                                parent[Find(k)] = Find(p);
                prevStart = start; prevEnd = i;
            }
            var groups = new Dictionary<int, List<Run>>();
            var order = new List<int>();
            for (int k = 0; k < Runs.Length; k++)
            {
                int root = Find(k);
                if (!groups.TryGetValue(root, out var l)) { groups[root] = l = new List<Run>(); order.Add(root); }
                l.Add(Runs[k]);
            }
            return order.Select(root => new Region(groups[root])).ToList();
        }

        /// <summary>Fills the holes: background parts (4-neighbourhood) that don't reach the bounding box's margin.</summary>
        public Region FillUp()
        {
            if (IsEmpty) return this;
            var frame = Rect(Row1 - 1, Col1 - 1, Row2 + 1, Col2 + 1);
            var background = frame.Subtract(this);
            var holes = new List<Run>();
            foreach (var part in background.Components4())
                if (part.Row1 > Row1 - 1 && part.Row2 < Row2 + 1 && part.Col1 > Col1 - 1 && part.Col2 < Col2 + 1)
                    holes.AddRange(part.Runs);
            return new Region(Runs.Concat(holes));
        }

        List<Region> Components4()
        {
            // 4-neighbourhood: runs of adjacent rows touch only where their columns overlap.
            var parent = Enumerable.Range(0, Runs.Length).ToArray();
            int Find(int x) { while (parent[x] != x) x = parent[x] = parent[parent[x]]; return x; }
            var byRow = Runs.Select((r, k) => (r, k)).GroupBy(x => x.r.R).ToDictionary(g => g.Key, g => g.ToList());
            foreach (var kv in byRow)
                if (byRow.TryGetValue(kv.Key - 1, out var above))
                    foreach (var (r, k) in kv.Value)
                        foreach (var (q, p) in above)
                            if (q.C1 <= r.C2 && q.C2 >= r.C1) parent[Find(k)] = Find(p);
            return Enumerable.Range(0, Runs.Length).GroupBy(Find).Select(g => new Region(g.Select(k => Runs[k]))).ToList();
        }

        public int ConnectNum() => Components().Count;

        /// <summary>The region's pixels that have a 4-neighbour outside it.</summary>
        public Region InnerBoundary() => Subtract(Erode(new List<(int, int, int)> { (-1, 0, 0), (0, 1, 1), (1, 0, 0) }));
    }

    internal sealed class ImageData : Iconic
    {
        public readonly int Width, Height;
        /// <summary>
        /// Only 8-bit channels are held here, whereas HALCON images can also have other pixel
        /// types, such as uint2 or real.
        /// </summary>
        public readonly byte[][] Channels;
        public readonly Region Domain;

        public ImageData(int width, int height, byte[][] channels, Region domain = null)
        {
            Width = width; Height = height; Channels = channels;
            Domain = domain ?? Region.Rect(0, 0, height - 1, width - 1);
        }

        public ImageData WithDomain(Region domain) => new ImageData(Width, Height, Channels, domain);
        public Region Full => Region.Rect(0, 0, Height - 1, Width - 1);
        public byte Get(int ch, int r, int c) => Channels[ch][r * Width + c];

        /// <summary>The bilinearly interpolated grey value at (r, c), clamped to the image.</summary>
        public double Bilinear(int ch, double r, double c)
        {
            r = Math.Max(0, Math.Min(Height - 1, r)); c = Math.Max(0, Math.Min(Width - 1, c));
            int r0 = (int)r, c0 = (int)c, r1 = Math.Min(r0 + 1, Height - 1), c1 = Math.Min(c0 + 1, Width - 1);
            double fr = r - r0, fc = c - c0;
            return (1 - fr) * ((1 - fc) * Get(ch, r0, c0) + fc * Get(ch, r0, c1)) + fr * ((1 - fc) * Get(ch, r1, c0) + fc * Get(ch, r1, c1));
        }
    }

    internal sealed class Xld : Iconic
    {
        /// <summary>
        /// Only point coordinates are kept. HALCON XLD contours can also carry per-point and global
        /// attributes, which this stub lacks.
        /// </summary>
        public readonly double[] Rows, Cols;
        public Xld(double[] rows, double[] cols) { Rows = rows; Cols = cols; }
    }
}
