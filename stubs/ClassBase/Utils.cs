// Stand-in for the inspection host's helpers (ClassBase): logging, display and disposal.
using System;
using System.IO;
using HalconDotNet;

namespace ClassBase
{
    /// <summary>Writes log lines to AtvisionInspection.log in the working folder and to the console.</summary>
    public static class LogUtil
    {
        static string path;
        public static void Init() { path = Path.Combine(Environment.CurrentDirectory, "AtvisionInspection.log"); }
        public static void LogError(string message) => Write("ERROR", message);
        public static void LogResult(string message) => Write("RESULT", message);

        static void Write(string level, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message;
            lock (typeof(LogUtil))
            {
                Console.WriteLine(line);
                if (path != null) File.AppendAllText(path, line + Environment.NewLine);
            }
        }
    }

    public static class HalconUtil
    {
        /// <summary>Shows an object in the window in the given colour (a colour HALCON doesn't know keeps the current one).</summary>
        public static void DispObj(HTuple window, HObject obj, string color)
        {
            if (System.Drawing.Color.FromName(color).IsKnownColor) HOperatorSet.SetColor(window, color);
            HOperatorSet.DispObj(obj, window);
        }

        public static bool IsHObjValid(HObject obj) => obj != null && obj.IsInitialized() && obj.CountObj() > 0;

        /// <summary>HDevelop's disp_message; text isn't drawn by the off-screen window stand-in.</summary>
        public static void disp_message(HTuple window, HTuple text, HTuple coordSystem, HTuple row, HTuple column, HTuple color, HTuple box) { }
    }

    public static class IDisposableUtils
    {
        public static void Dispose<T>(T obj) where T : class, IDisposable => obj?.Dispose();
        public static void Dispose<T>(ref T obj) where T : class, IDisposable { obj?.Dispose(); obj = null; }
    }
}
