// Stand-in for the maker's model file container (ATAiData), which can't be had here: a
// serialisable class whose aiData holds the ONNX model between a 2-byte head and a 2-byte tail.
using System;

namespace ATAiData
{
    [Serializable]
    public class AT_Ai_Data
    {
        public byte[] aiData;
    }
}
