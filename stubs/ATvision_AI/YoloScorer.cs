// Stand-in for the maker's AI library (ATvision_AI), which can't be had here: a small YOLOv5-style
// scorer over Microsoft.ML.OnnxRuntime. It resizes the picture to the model's input, runs the
// session, reads each output row (box centre and size, objectness, class scores), keeps the
// confident ones, suppresses overlaps per label and scales the boxes back to the picture.
// There is no GPU here, so useGpu asks for nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.ML.OnnxRuntime;
using Microsoft.ML.OnnxRuntime.Tensors;

namespace ATvision_AI
{
    public class YoloLabel
    {
        public int Id;
        public string Name;
        public Color Color;
    }

    public class YoloPrediction
    {
        public YoloLabel Label;
        public RectangleF Rectangle;
        public float Score;
    }

    public abstract class YoloModel
    {
        public float Confidence = 0.2f;
        public float Overlap = 0.45f;
        public List<YoloLabel> Labels = new List<YoloLabel>();
    }

    public class YoloScorer<T> : IDisposable where T : YoloModel, new()
    {
        readonly T model = new T();
        readonly InferenceSession session;
        readonly string inputName;
        readonly int width, height;

        public YoloScorer(byte[] weights, SessionOptions options, bool useGpu)
        {
            session = options == null ? new InferenceSession(weights) : new InferenceSession(weights, options);
            var input = session.InputMetadata.First();
            inputName = input.Key;
            height = input.Value.Dimensions[2];
            width = input.Value.Dimensions[3];
        }

        public List<YoloPrediction> Predict(Image image)
        {
            var tensor = new DenseTensor<float>(new[] { 1, 3, height, width });
            using (var resized = new Bitmap(image, width, height))
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        var p = resized.GetPixel(x, y);
                        tensor[0, 0, y, x] = p.R / 255f; tensor[0, 1, y, x] = p.G / 255f; tensor[0, 2, y, x] = p.B / 255f;
                    }
            using (var results = session.Run(new[] { NamedOnnxValue.CreateFromTensor(inputName, tensor) }))
            {
                var output = results.First().AsTensor<float>();
                float xGain = image.Width / (float)width, yGain = image.Height / (float)height;
                var found = new List<YoloPrediction>();
                for (int i = 0; i < output.Dimensions[1]; i++)
                {
                    float objectness = output[0, i, 4];
                    if (objectness < model.Confidence) continue;
                    for (int k = 0; k < model.Labels.Count && 5 + k < output.Dimensions[2]; k++)
                    {
                        float score = objectness * output[0, i, 5 + k];
                        if (score < model.Confidence) continue;
                        float cx = output[0, i, 0], cy = output[0, i, 1], w = output[0, i, 2], h = output[0, i, 3];
                        found.Add(new YoloPrediction
                        {
                            Label = model.Labels[k],
                            Score = score,
                            Rectangle = new RectangleF((cx - w / 2) * xGain, (cy - h / 2) * yGain, w * xGain, h * yGain),
                        });
                    }
                }
                return Suppress(found);
            }
        }

        /// <summary>Keeps, per label, the best box of each group whose overlap (IoU) exceeds the model's limit.</summary>
        List<YoloPrediction> Suppress(List<YoloPrediction> found)
        {
            var kept = new List<YoloPrediction>();
            foreach (var p in found.OrderByDescending(p => p.Score))
                if (!kept.Any(k => k.Label == p.Label && IoU(k.Rectangle, p.Rectangle) > model.Overlap))
                    kept.Add(p);
            return kept;
        }

        static float IoU(RectangleF a, RectangleF b)
        {
            var i = RectangleF.Intersect(a, b);
            float inter = i.Width * i.Height, union = a.Width * a.Height + b.Width * b.Height - inter;
            return union > 0 ? inter / union : 0;
        }

        public void Dispose() => session.Dispose();
    }
}

namespace ATvision_AI.Models
{
    /// <summary>The inspection model's labels, as AtvisionAiClass matches them, and their colours.</summary>
    public class YoloCocoP5Model : YoloModel
    {
        public YoloCocoP5Model()
        {
            Labels.Add(new YoloLabel { Id = 0, Name = "划伤", Color = Color.Red });
            Labels.Add(new YoloLabel { Id = 1, Name = "漏电", Color = Color.Yellow });
            Labels.Add(new YoloLabel { Id = 2, Name = "碎片", Color = Color.Blue });
            Labels.Add(new YoloLabel { Id = 3, Name = "脏污", Color = Color.Magenta });
        }
    }
}
