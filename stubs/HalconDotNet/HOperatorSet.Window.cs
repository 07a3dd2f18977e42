// Stand-in for MVTec HALCON's graphics windows: a plain off-screen renderer. A window is a canvas
// of its own size onto which SetPart maps an image part; DispObj paints images (grey values),
// regions (filled or as their margin, in the current colour and line width) and XLD contours;
// DumpWindowImage returns the canvas as a three-channel image. No window is ever shown.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        sealed class Window
        {
            public int W, H, R1, C1, R2, C2, LineWidth = 1;
            public byte[] Color = { 255, 255, 255 };
            public bool Fill = true;
            public byte[][] Px;
            public double Sr => (R2 - R1 + 1.0) / H;
            public double Sc => (C2 - C1 + 1.0) / W;

            public void Set(int wr, int wc, byte[] rgb)
            {
                if (wr < 0 || wc < 0 || wr >= H || wc >= W) return;
                for (int k = 0; k < 3; k++) Px[k][wr * W + wc] = rgb[k];
            }

            public void Dot(double r, double c)
            {
                int wr = (int)Math.Floor((r - R1 + 0.5) / Sr), wc = (int)Math.Floor((c - C1 + 0.5) / Sc);
                for (int dr = -(LineWidth - 1) / 2; dr <= LineWidth / 2; dr++)
                    for (int dc = -(LineWidth - 1) / 2; dc <= LineWidth / 2; dc++) Set(wr + dr, wc + dc, Color);
            }
        }

        static readonly ConcurrentDictionary<long, Window> windows = new ConcurrentDictionary<long, Window>();
        static long nextWindow = 3600;

        static Window Win(HTuple handle)
        {
            if (handle == null || handle.Length != 1 || !(handle.V[0] is long id) || !windows.TryGetValue(id, out var w))
                throw new HalconException(5100, "Wrong window handle: " + handle);
            return w;
        }

        /// <summary>
        /// Row, column, fatherWindow, mode and machine are ignored and nothing appears on screen,
        /// whereas HALCON's open_window opens a visible window at the given position.
        /// </summary>
        public static void OpenWindow(HTuple row, HTuple column, HTuple width, HTuple height, HTuple fatherWindow, HTuple mode, HTuple machine, out HTuple windowHandle)
        {
            int w = (int)Num(width, "open_window"), h = (int)Num(height, "open_window");
            if (w <= 0 || h <= 0) throw WrongValue("open_window", w + "x" + h);
            var win = new Window { W = w, H = h, R2 = h - 1, C2 = w - 1, Px = Enumerable.Range(0, 3).Select(_ => new byte[w * h]).ToArray() };
            long id = Interlocked.Increment(ref nextWindow);
            windows[id] = win;
            windowHandle = id;
        }

        public static void CloseWindow(HTuple windowHandle) { Win(windowHandle); windows.TryRemove(windowHandle.L, out _); }

        public static void ClearWindow(HTuple windowHandle) { foreach (var ch in Win(windowHandle).Px) Array.Clear(ch, 0, ch.Length); }

        public static void SetPart(HTuple windowHandle, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            var w = Win(windowHandle);
            w.R1 = (int)Num(row1, "set_part"); w.C1 = (int)Num(column1, "set_part");
            w.R2 = (int)Num(row2, "set_part"); w.C2 = (int)Num(column2, "set_part");
        }

        /// <summary>
        /// The font string is checked but has no effect in this stub; HALCON's set_font changes the
        /// font used for text output in the window.
        /// </summary>
        public static void SetFont(HTuple windowHandle, HTuple font) { Win(windowHandle); Str(font, "set_font"); }

        public static void SetLineWidth(HTuple windowHandle, HTuple width) { Win(windowHandle).LineWidth = Math.Max(1, (int)Num(width, "set_line_width")); }

        public static void SetColor(HTuple windowHandle, HTuple color)
        {
            // Only colour names known to System.Drawing are accepted, so a HALCON colour string
            // such as "#ff0000" throws here, although HALCON accepts it.
            var c = System.Drawing.Color.FromName(Str(color, "set_color"));
            if (!c.IsKnownColor) throw WrongValue("set_color", color);
            Win(windowHandle).Color = new[] { c.R, c.G, c.B };
        }

        public static void SetDraw(HTuple windowHandle, HTuple mode)
        {
            string m = Str(mode, "set_draw");
            if (m != "fill" && m != "margin") throw WrongValue("set_draw", mode);
            Win(windowHandle).Fill = m == "fill";
        }

        public static void DispObj(HObject objectVal, HTuple windowHandle)
        {
            var w = Win(windowHandle);
            foreach (var e in HObject.ItemsOf(objectVal))
            {
                if (e is ImageData img)
                {
                    for (int wr = 0; wr < w.H; wr++)
                        for (int wc = 0; wc < w.W; wc++)
                        {
                            int r = w.R1 + (int)Math.Floor((wr + 0.5) * w.Sr), c = w.C1 + (int)Math.Floor((wc + 0.5) * w.Sc);
                            if (r < 0 || c < 0 || r >= img.Height || c >= img.Width || !img.Domain.Contains(r, c)) continue;
                            w.Set(wr, wc, Enumerable.Range(0, 3).Select(k => img.Get(Math.Min(k, img.Channels.Length - 1), r, c)).ToArray());
                        }
                }
                else if (e is Region reg)
                {
                    if (w.Fill)
                        foreach (var (r, c) in reg.Pixels()) w.Dot(r, c);
                    else
                        foreach (var (r, c) in reg.InnerBoundary().Pixels()) w.Dot(r, c);
                }
                else if (e is Xld xld)
                {
                    for (int i = 0; i + 1 < xld.Rows.Length; i++)
                    {
                        int n = (int)Math.Ceiling(Math.Max(Math.Abs(xld.Rows[i + 1] - xld.Rows[i]), Math.Abs(xld.Cols[i + 1] - xld.Cols[i]))) + 1;
                        for (int s = 0; s <= n; s++)
                            w.Dot(xld.Rows[i] + (xld.Rows[i + 1] - xld.Rows[i]) * s / n, xld.Cols[i] + (xld.Cols[i + 1] - xld.Cols[i]) * s / n);
                    }
                }
            }
        }

        public static void DumpWindowImage(out HObject image, HTuple windowHandle)
        {
            var w = Win(windowHandle);
            image = HObject.Of(new ImageData(w.W, w.H, w.Px.Select(ch => (byte[])ch.Clone()).ToArray()));
        }
    }

    /// <summary>HDevelop's stack of open graphics windows; the plug-in opens none on it.</summary>
    public static class HDevWindowStack
    {
        /// <summary>
        /// Always false in this stub, whereas HALCON reports whether any window is on the stack.
        /// </summary>
        public static bool IsOpen() => false;
        public static HTuple GetActive() => new HTuple();
    }
}
