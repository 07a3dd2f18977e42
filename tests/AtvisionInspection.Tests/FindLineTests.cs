/*
 * These tests cover FindLine, which fits a line to the edges found in a region of a drawn image,
 * and pts_to_best_line, which fits a line to given point tuples. Both must give an empty object
 * and zero outputs when nothing qualifies: a flat image, a too-high amplitude threshold, or too
 * few points. FromEdge measures how far a found end point lies from the true drawn edge.
 */
using System;
using System.Drawing;
using HalconDotNet;
using Xunit;

namespace AtvisionInspection.Tests
{
    public class FindLineTests
    {
        /// <summary>Distance of (row, col) from the edge col = 100 + 0.1 * row.</summary>
        static double FromEdge(double row, double col) => Math.Abs(col - 100 - 0.1 * row) / Math.Sqrt(1.01);

        [Fact]
        public void FindLine_finds_a_slanted_dark_to_light_edge()
        {
            var image = Images.Draw(200, 200, g =>
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(40, 40, 40)), 0, 0, 200, 200);
                // The bright part lies right of the slanted edge from (100, 0) to (120, 200), so
                // the grey values rise from 40 to 200 across the edge.
                g.FillPolygon(new SolidBrush(Color.FromArgb(200, 200, 200)), new[] { new PointF(100, 0), new PointF(200, 0), new PointF(200, 200), new PointF(120, 200) });
            });
            new SolorDetect_TALRADOR().FindLine(image, out HObject line, 20, 95, 180, 125, 20, "all", "all", 20, 10, 0,
                out HTuple rows, out HTuple cols, out HTuple row1, out HTuple col1, out HTuple row2, out HTuple col2);

            Assert.Equal(1, line.CountObj());
            Assert.True(FromEdge(row1, col1) < 1.5, $"begin {row1},{col1}");
            Assert.True(FromEdge(row2, col2) < 1.5, $"end {row2},{col2}");
            // The fitted segment must cover most of the rows in which the edge is searched.
            Assert.InRange(row2.D - row1.D, 150, 170);
            Assert.Equal(2, rows.Length);   // the result contour's points

            // The caller's threshold is the edges' least amplitude: above this edge's, none is found.
            new SolorDetect_TALRADOR().FindLine(image, out line, 20, 95, 180, 125, 20, "all", "all", 100, 10, 0,
                out rows, out cols, out row1, out col1, out row2, out col2);
            Assert.Equal(0, line.CountObj());
        }

        [Fact]
        public void FindLine_on_a_flat_image_finds_no_edge()
        {
            var image = Images.Draw(200, 200, g => g.FillRectangle(Brushes.Gray, 0, 0, 200, 200));
            new SolorDetect_TALRADOR().FindLine(image, out HObject line, 20, 95, 180, 125, 20, "all", "all", 20, 10, 0,
                out HTuple rows, out HTuple cols, out HTuple row1, out HTuple col1, out HTuple row2, out HTuple col2);

            Assert.Equal(0, line.CountObj());
            Assert.Equal(0, rows.Length);
            // With no edge found, all four end coordinates come back as integer 0.
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { row1.I, col1.I, row2.I, col2.I });
        }

        [Fact]
        public void pts_to_best_line_fits_the_points_and_ignores_an_outlier()
        {
            var rows = new HTuple(10.0, 20.0, 30.0, 40.0, 50.0, 60.0);
            // The point at row 40 lies 20 columns off the line col = 5. The fit still ends at
            // column 5, so that point was left out.
            var cols = new HTuple(5.0, 5.0, 5.0, 25.0, 5.0, 5.0);
            new SolorDetect_TALRADOR().pts_to_best_line(out HObject line, rows, cols, 4, out HTuple row1, out HTuple col1, out HTuple row2, out HTuple col2);

            Assert.Equal(1, line.CountObj());
            Assert.Equal(5.0, col1.D, 1);
            Assert.Equal(5.0, col2.D, 1);
            Assert.Equal(10.0, row1.D, 1);
            Assert.Equal(60.0, row2.D, 1);

            // With only the first three points, no line results and the end coordinates are 0.
            new SolorDetect_TALRADOR().pts_to_best_line(out line, rows.TupleSelect(new HTuple(0, 1, 2)), cols.TupleSelect(new HTuple(0, 1, 2)), 4,
                out row1, out col1, out row2, out col2);
            Assert.Equal(0, line.CountObj());
            Assert.Equal(0, row1.I);
        }
    }
}
