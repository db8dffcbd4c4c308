/*
 * Holds the outcome of analysing a drawing's frame: a success or failure flag with error message,
 * identifying details of the drawing file, the frame name, and the lines, texts and attribute
 * tag/text pairs collected.
 */
using System.Collections.Generic;

using DormeLix.Presenter.Geometry;

namespace DormeLix.Presenter.Entity
{
    public class FrameAnalysisData
    {
        public enum AnalysisResult
        {
            Success,
            Fail
        }

        public AnalysisResult Result { get; set; }
        public string ErrorMsg { get; set; }
        public string DwgName { get; set; }
        public string ACADVer { get; set; }
        public string MD5 { get; set; }
        public string FrameName { get; set; }
        public List<Line3D> Lines { get; set; }
        public List<TextData> Texts { get; set; }
        public List<AttributeData> Attributes { get; set; }
    }

    public class AttributeData
    {
        public string Tag { get; set; }
        public string Text { get; set; }
    }
}
