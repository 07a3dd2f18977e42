//------------------------------------------------------------------------------
// Strongly typed access to the strings in Resource1.resx.
//------------------------------------------------------------------------------
namespace AtvisionInspection
{
    using System.Globalization;
    using System.Resources;

    internal class Resource1
    {
        static ResourceManager resourceMan;
        static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("AtvisionInspection.Resource1", typeof(Resource1).Assembly));

        internal static CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static string SolorDetect_TALRADOR_AiRegionName => ResourceManager.GetString("SolorDetect_TALRADOR_AiRegionName", resourceCulture);
        internal static string SolorDetect_TALRADOR_AiRegionColor => ResourceManager.GetString("SolorDetect_TALRADOR_AiRegionColor", resourceCulture);
        internal static string SolorDetect_TALRADOR_AiRegionColor2 => ResourceManager.GetString("SolorDetect_TALRADOR_AiRegionColor2", resourceCulture);
        internal static string SolorDetect_TALRADOR_AiRegionDraw => ResourceManager.GetString("SolorDetect_TALRADOR_AiRegionDraw", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiIni => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiIni", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiIni_Caption => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiIni_Caption", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiIni__ => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiIni__", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiIni__AI参数调用成功_ => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiIni__AI参数调用成功_", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiIni__onnx => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiIni__onnx", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiimageDetect_AlgWri1 => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiimageDetect_AlgWri1", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiimageDetect_AlgWri2 => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiimageDetect_AlgWri2", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiimageDetect_AlgWri3 => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiimageDetect_AlgWri3", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiimageDetect_AlgWri4 => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiimageDetect_AlgWri4", resourceCulture);
        internal static string SolorDetect_TALRADOR_AtAiimageDetect____ => ResourceManager.GetString("SolorDetect_TALRADOR_AtAiimageDetect____", resourceCulture);
        internal static string SolorDetect_TALRADOR_IniAtAial__ => ResourceManager.GetString("SolorDetect_TALRADOR_IniAtAial__", resourceCulture);
        internal static string SolorDetect_TALRADOR_IniAtAial___AI初始化__ => ResourceManager.GetString("SolorDetect_TALRADOR_IniAtAial___AI初始化__", resourceCulture);
        internal static string SolorDetect_TALRADOR_IniAtAial__检测错误__ => ResourceManager.GetString("SolorDetect_TALRADOR_IniAtAial__检测错误__", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain__SolorDetect_ZPYL总耗时 => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain__SolorDetect_ZPYL总耗时", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain__TestMain两者耗时__ => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain__TestMain两者耗时__", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain__TestMain传统__ => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain__TestMain传统__", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain__TestMain异常__ => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain__TestMain异常__", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain_异常__ => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain_异常__", resourceCulture);
        internal static string SolorDetect_TALRADOR_TestMain_检测错误__ => ResourceManager.GetString("SolorDetect_TALRADOR_TestMain_检测错误__", resourceCulture);
        internal static string 断面 => ResourceManager.GetString("断面", resourceCulture);
        internal static string 缺角 => ResourceManager.GetString("缺角", resourceCulture);
        internal static string 脏污 => ResourceManager.GetString("脏污", resourceCulture);
        internal static string 裂纹 => ResourceManager.GetString("裂纹", resourceCulture);
    }
}
