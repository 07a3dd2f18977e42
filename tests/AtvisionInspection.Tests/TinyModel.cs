/*
 * Encodes a tiny ONNX model by hand as protobuf bytes. Varint and the Field overloads write keys
 * and values, and Tensor, ValueInfo and Node build messages from them. Onnx nests these into a
 * graph and a model, and File serialises the result into a temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using ATAiData;

namespace AtvisionInspection.Tests
{
    /// <summary>
    /// A tiny YOLOv5-style ONNX model written as protobuf bytes: input "images" [1,3,32,32], output
    /// [1,1,9] = mean(images) * Slope + Offset, that is one box (16,16,8,8) whose objectness is
    /// 1 - mean brightness and whose class scores are the last four entries of Offset.
    /// </summary>
    static class TinyModel
    {
        static byte[] Varint(ulong v)
        {
            var b = new List<byte>();
            // Each byte carries seven bits, lowest first, with the top bit set while more bytes
            // follow; for example 300 becomes 0xAC then 0x02.
            do { byte x = (byte)(v & 0x7f); v >>= 7; b.Add(v != 0 ? (byte)(x | 0x80) : x); } while (v != 0);
            return b.ToArray();
        }

        /// <summary>
        /// The key is the field number shifted left three bits with wire type 2, followed by the
        /// payload length and then the payload.
        /// </summary>
        static byte[] Field(int number, byte[] payload) => Varint((ulong)(number << 3 | 2)).Concat(Varint((ulong)payload.Length)).Concat(payload).ToArray();
        static byte[] Field(int number, string s) => Field(number, System.Text.Encoding.UTF8.GetBytes(s));
        static byte[] Field(int number, long v) => Varint((ulong)(number << 3)).Concat(Varint((ulong)v)).ToArray();
        static byte[] Cat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        /// <summary>
        /// Fields: dimensions (1), data type 1 meaning float (2), packed float bytes (4), name (8).
        /// </summary>
        static byte[] Tensor(string name, long[] dims, float[] values) =>
            Cat(dims.Select(d => Field(1, d)).Concat(new[] { Field(2, 1), Field(4, values.SelectMany(BitConverter.GetBytes).ToArray()), Field(8, name) }).ToArray());

        static byte[] ValueInfo(string name, params long[] dims) =>
            Cat(Field(1, name), Field(2, Field(1, Cat(Field(1, 1), Field(2, Cat(dims.Select(d => Field(1, Field(1, d))).ToArray()))))));

        static byte[] Node(string op, string[] inputs, string output, params byte[][] attributes) =>
            Cat(inputs.Select(i => Field(1, i)).Concat(new[] { Field(2, output), Field(4, op) }).Concat(attributes.Select(a => Field(5, a))).ToArray());

        public static byte[] Onnx(float[] offset)
        {
            var slope = new float[] { 0, 0, 0, 0, -1, 0, 0, 0, 0 };
            // An INTS attribute (type 7) listing axes 1, 2 and 3, so ReduceMean averages channels,
            // rows and columns into a [1,1,1,1] mean.
            var axes = Cat(Field(1, "axes"), Field(20, 7), Field(8, 1), Field(8, 2), Field(8, 3));
            // Shape is an INT64 tensor of 1, 1, 1, so Reshape gives [1,1,1], which broadcasts over
            // the nine entries; a mean of 0.25 changes only entry 4, to offset[4] - 0.25.
            var graph = Cat(
                Field(1, Node("ReduceMean", new[] { "images" }, "mean", axes)),
                Field(1, Node("Reshape", new[] { "mean", "shape" }, "m")),
                Field(1, Node("Mul", new[] { "m", "slope" }, "scaled")),
                Field(1, Node("Add", new[] { "scaled", "offset" }, "output")),
                Field(2, "tiny"),
                Field(5, Tensor("slope", new long[] { 1, 1, 9 }, slope)),
                Field(5, Tensor("offset", new long[] { 1, 1, 9 }, offset)),
                Field(5, Cat(Field(1, 3), Field(2, 7), Field(7, Cat(Varint(1), Varint(1), Varint(1))), Field(8, "shape"))),
                Field(11, ValueInfo("images", 1, 3, 32, 32)),
                Field(12, ValueInfo("output", 1, 1, 9)));
            // The model holds IR version 7 in field 1, the graph in field 7, and an opset import
            // of version 13.
            return Cat(Field(1, 7), Field(7, graph), Field(8, Field(2, 13)));
        }

        /// <summary>The model file: a serialised AT_Ai_Data holding the model between a 2-byte head and tail.</summary>
        public static string File(float[] offset)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".onnx");
            var data = new AT_Ai_Data { aiData = new byte[] { 0x41, 0x54 }.Concat(Onnx(offset)).Concat(new byte[] { 0x41, 0x54 }).ToArray() };
            using (var stream = System.IO.File.Create(path))
                new BinaryFormatter().Serialize(stream, data);
            return path;
        }
    }
}
