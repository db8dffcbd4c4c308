/*
 * Describes a drawing sheet frame, which is either a standard paper size with an optionally
 * lengthened side or a custom size, and maps its item, title and number areas between fractions of
 * the frame and drawing coordinates. Standard frames derive their ID, names and millimetre size
 * from the size/extent pair. The nested FrameQuerier supplies those sizes from a static table and
 * the current calculation mode. Custom frames keep the name and size they were built with. The Set
 * methods store area rectangles after a clockwise turn, and the Get methods undo it with a
 * counter-clockwise turn before scaling onto a frame's outer rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Newtonsoft.Json;

using DormeLix.Presenter.Geometry;
using Rectangle = DormeLix.Presenter.Geometry.Rectangle;

namespace DormeLix.Presenter.Entity {
    public class Frame
    {
        /// <summary>
        /// The public properties are all JsonIgnore, so these attributed private fields are the
        /// whole serialized state and their JSON names must stay stable for saved data to load.
        /// </summary>
        [JsonProperty("ID")]
        private decimal _id;
        [JsonProperty("Name")]
        private string _name;
        [JsonProperty("Size")]
        private FrameSize _size = FrameSize.Custom;
        [JsonProperty("Extent")]
        private FrameExtent _extent = FrameExtent.Custom;
        [JsonProperty("Measurement")]
        private Size _measurement = System.Drawing.Size.Empty;
        [JsonProperty("ItemRect")]
        private Rectangle _relativeItemRect;
        [JsonProperty("TitleRect")]
        private Rectangle _relativeTitleRect;
        [JsonProperty("NumberRect")]
        private Rectangle _relativeNumberRect;
        [JsonProperty("DirectionMode")]
        private DirectionMode _directionMode;

        /// <summary>
        /// Clear means a standard frame's Measurement must be recomputed on the next read; only the
        /// standard constructor and the getter set it, so deserialized standard frames replace
        /// their stored measurement on first read.
        /// </summary>
        private bool _calcMeasurement;
        /// <summary>
        /// Lazy caches filled by MediaName and StandardMediaName on first read; they are not
        /// serialized and nothing clears them.
        /// </summary>
        private string _mediaName;
        private string _standardMediaName;

        /// <summary>
        /// Used only by Json.NET, which fills the JsonProperty fields after this empty constructor,
        /// leaving the caches null and _calcMeasurement false.
        /// </summary>
        [JsonConstructor]
        private Frame() { }

        public Frame(FrameSize size, FrameExtent extent, DirectionMode directionMode = DirectionMode.Normal)
        {
            ID = ComputeStandardFrameID(size, extent, directionMode);
            DisplayName = ComputeStandardDisplayFrameName(size, extent);

            Size = size;
            Extent = extent;
            int width, height;
            // The size is computed eagerly and the flag set, so the Measurement getter does not
            // query FrameQuerier again until ResetMeasurement.
            FrameQuerier.GetSize(Size, Extent, out width, out height);
            Measurement = new Size(width, height);

            _calcMeasurement = true;
            DirectionMode = directionMode;
        }

        public Frame(string name, Size measurement, DirectionMode directionMode = DirectionMode.Normal)
        {
            // Concatenates the direction number with width and height, each zero-padded to six
            // digits, parses that, and subtracts it from decimal.MaxValue. For direction value 1
            // and 420x297 the string is 1000420000297, so custom IDs lie just below
            // decimal.MaxValue.
            ID = decimal.MaxValue - decimal.Parse((int)directionMode + measurement.Width.ToString().PadLeft(6, '0') + measurement.Height.ToString().PadLeft(6, '0'));
            DisplayName = name;

            Size = FrameSize.Custom;
            Extent = FrameExtent.Custom;
            // _calcMeasurement is left false, which is harmless because the getter only recomputes
            // standard frames.
            Measurement = measurement;
            DirectionMode = directionMode;
        }

        [JsonIgnore]
        public decimal ID { get { return _id; } private set { _id = value; } }
        [JsonIgnore]
        public string DisplayName { get { return _name; } private set { _name = value; } }
        [JsonIgnore]
        public string MediaName
        {
            get
            {
                if (_mediaName == null)
                {
                    // Standard frames use the size name plus the decimal extent fraction: A3 with
                    // extent value 2 gives A3+0.25. Custom frames reuse DisplayName.
                    if (IsStandard)
                    {
                        _mediaName = ComputeStandardMediaFrameName(Size, Extent);
                    }
                    else
                    {
                        _mediaName = DisplayName;
                    }
                }
                return _mediaName;
            }
        }
        [JsonIgnore]
        public string StandardMediaName
        {
            get
            {
                if (_standardMediaName == null)
                {
                    if (IsStandard)
                    {
                        // Gives only the FrameSize enum name, so every extent of one paper size
                        // shares this name.
                        _standardMediaName = Size.ToString();
                    }
                    else
                    {
                        _standardMediaName = DisplayName;
                    }
                }
                return _standardMediaName;
            }
        }
        [JsonIgnore]
        public bool IsStandard { get { return Size < FrameSize.Custom; } }
        [JsonIgnore]
        public Size Measurement {
            get
            {
                // Recomputes a standard frame's size whenever the flag is clear, after
                // deserialization or ResetMeasurement, so it follows the current calculation mode.
                // Custom frames always return the stored value.
                if (IsStandard && !_calcMeasurement)
                {
                    int width, height;
                    FrameQuerier.GetSize(Size, Extent, out width, out height);
                    _measurement = new Size(width, height);
                    _calcMeasurement = true;
                }

                return _measurement;
            }
            private set
            {
                _measurement = value;
            }
        }
        [JsonIgnore]
        public Rectangle RelItemRect { get { return _relativeItemRect; } private set { _relativeItemRect = value; } }
        [JsonIgnore]
        public Rectangle RelTitleRect { get { return _relativeTitleRect; } private set { _relativeTitleRect = value; } }
        [JsonIgnore]
        public Rectangle RelNumberRect { get { return _relativeNumberRect; } private set { _relativeNumberRect = value; } }
        [JsonIgnore]
        private FrameSize Size { get { return _size; } set { _size = value; } }
        [JsonIgnore]
        private FrameExtent Extent { get { return _extent; } set { _extent = value; } }
        [JsonIgnore]
        public DirectionMode DirectionMode { get { return _directionMode; } private set { _directionMode = value; } }



        public void SetRelItemRect(Rectangle relRect, Rotation rotation)
        {
            // Turns both corners clockwise by rotation and re-sorts them into
            // lower-left/upper-right, storing the area in the frame's unrotated fraction space.
            // GetItemRect with the same rotation undoes this.
            RelItemRect = RotateRelativeRectangle(relRect, rotation);
        }

        public void SetRelTitleRect(Rectangle relRect, Rotation rotation)
        {
            RelTitleRect = RotateRelativeRectangle(relRect, rotation);
        }

        public void SetRelNumberRect(Rectangle relRect, Rotation rotation)
        {
            RelNumberRect = RotateRelativeRectangle(relRect, rotation);
        }

        /// <summary>
        /// 根据图框外边框矩形坐标计算订制区域图元外边框矩形
        /// </summary>
        /// <param name="frameRect"></param>
        /// <returns></returns>
        public Rectangle GetItemRect(Rectangle frameRect, Rotation rotation)
        {
            // Returns null while the area has not been set or when no frame rectangle is given.
            if (_relativeItemRect == null || frameRect == null)
            {
                return null;
            }
            // The rotation should be the one used when the area was set, because the
            // counter-clockwise turn in RelativeToWCS is the inverse of the clockwise turn in
            // SetRelItemRect.
            return RelativeToWCS(_relativeItemRect, frameRect, rotation);
        }

        /// <summary>
        /// 根据图框外边框矩形坐标计算订制标题图元外边框矩形区域
        /// </summary>
        /// <param name="frameRect"></param>
        /// <returns></returns>
        public Rectangle GetTitleRect(Rectangle frameRect, Rotation rotation)
        {
            if (_relativeTitleRect == null || frameRect == null)
            {
                return null;
            }
            return RelativeToWCS(_relativeTitleRect, frameRect, rotation);
        }

        /// <summary>
        /// 根据图框外边框矩形坐标计算订制图号图元外边框矩形
        /// </summary>
        /// <param name="frameRect"></param>
        /// <returns></returns>
        public Rectangle GetNumberRect(Rectangle frameRect, Rotation rotation)
        {
            if (_relativeNumberRect == null || frameRect == null)
            {
                return null;
            }
            return RelativeToWCS(_relativeNumberRect, frameRect, rotation);
        }

        public Rectangle GetLocalTitleRect(Rectangle frameRect, Rotation rotation)
        {
            if (_relativeTitleRect == null || frameRect == null)
            {
                return null;
            }
            // The result has its origin at zero and is scaled only by the frame's side lengths,
            // longer side on X and shorter on Y; it is not placed at the frame's position.
            return RelativeToLocal(_relativeTitleRect, frameRect);
        }

        public Rectangle GetLocalNumberRect(Rectangle frameRect, Rotation rotation)
        {
            if (_relativeNumberRect == null || frameRect == null)
            {
                return null;
            }
            return RelativeToLocal(_relativeNumberRect, frameRect);
        }

        public void ResetMeasurement()
        {
            if (IsStandard)
            {
                // Custom frames keep their stored measurement, so only standard frames are marked
                // for recomputation on the next Measurement read.
                _calcMeasurement = false;
            }
        }

        public override string ToString()
        {
            var dispsize = DisplayName;
            // Pads DisplayName with spaces up to 20 bytes in the system default encoding, so
            // multibyte characters use up more of the width each. Names of 20 bytes or more get no
            // padding.
            for (var tmp = 20 - System.Text.Encoding.Default.GetBytes(dispsize).Length; tmp > 0; tmp--)
            {
                dispsize += " ";
            }
            var directmode = string.Empty;
            // Normal direction adds no label, while Landscape and Portrait each append their own
            // label.
            if (DirectionMode == DirectionMode.Landscape)
            {
                directmode = "横向";
            }
            else if (DirectionMode == DirectionMode.Portrait)
            {
                directmode = "纵向";
            }
            return $"{dispsize} ({Measurement.Width}x{Measurement.Height})mm {directmode}";
        }
        #region Helper Method
        private decimal ComputeStandardFrameID(FrameSize frameSize, FrameExtent frameExtent, DirectionMode directionMode)
        {
            // With direction value 1, size value 3 and extent value 2 this gives 1*1000000 +
            // 3*1000 + 2 = 1003002. The parts stay separate only while size and extent values are
            // below 1000.
            return (int)directionMode * 1000000 + (int)frameSize * 1000 + (int)frameExtent;
        }

        private string ComputeStandardDisplayFrameName(FrameSize frameSize, FrameExtent frameExtent)
        {
            // multi is the extent as a fraction of eight, and 0 means the side is not lengthened.
            var multi = (int)frameExtent / 8f;
            var sideSize = string.Empty;
            if (multi == 0)
            {
                sideSize = System.Enum.GetName(typeof(FrameSize), frameSize);
            }
            else if (frameExtent == FrameExtent.Eight)
            {
                sideSize = $"{System.Enum.GetName(typeof(FrameSize), frameSize)}+1";
            }
            else
            {
                // Reduces extent/8 to lowest terms: extent value 6 gives divisor 2 and the suffix
                // +3/4, and extent value 4 gives +1/2.
                var divisor = GreatestCommonDivisor((int)frameExtent, 8);
                sideSize = $"{System.Enum.GetName(typeof(FrameSize), frameSize)}+{(int)frameExtent / divisor}/{8 / divisor}";
            }
            return sideSize;
        }

        /// <summary>
        /// Public and static because FrameQuerier builds its table keys with it. Keys and lookups
        /// both go through this method, so their float text formatting matches.
        /// </summary>
        public static string ComputeStandardMediaFrameName(FrameSize frameSize, FrameExtent frameExtent)
        {
            var multi = (int)frameExtent / 8f;
            var sideSize = string.Empty;
            if (multi == 0)
            {
                sideSize = System.Enum.GetName(typeof(FrameSize), frameSize);
            }
            else
            {
                // multi prints as a decimal: A2 with extent value 6 gives A2+0.75.
                sideSize = $"{System.Enum.GetName(typeof(FrameSize), frameSize)}+{multi}";
            }
            return sideSize;
        }

        /// <summary>
        /// Euclid's algorithm by repeated remainder; on its only path the extent value is non-zero
        /// and n is 8. Tracing 6 and 8: 6%8=6 makes the pair 8,6, then 8%6=2 makes it 6,2, and
        /// 6%2=0 returns 2.
        /// </summary>
        private int GreatestCommonDivisor(int m, int n)
        {
            var min = m;
            var max = n;
            while (true)
            {
                if (min % max == 0)
                {
                    return max;
                }
                else
                {
                    var mod = min % max;
                    min = max;
                    max = mod;
                }
            }
        }


        private Rectangle RelativeToLocal(Rectangle relRect, Rectangle frameRect)
        {
            // Absolute side lengths make the result independent of frameRect's corner order.
            var width = Math.Abs(frameRect.LeftBottom.X - frameRect.RightTop.X);
            var height = Math.Abs(frameRect.LeftBottom.Y - frameRect.RightTop.Y);
            // X always scales by the longer side and Y by the shorter: in a 297 by 420 frame,
            // relative X 0.5 maps to 210 and relative Y 0.5 maps to 148.5.
            var max = Math.Max(width, height);
            var min = Math.Min(width, height);
            return new Rectangle()
            {
                LeftBottom = new Point3D()
                {
                    X = relRect.LeftBottom.X * max,
                    Y = relRect.LeftBottom.Y * min,
                    Z = 0
                },
                RightTop = new Point3D()
                {
                    X = relRect.RightTop.X * max,
                    Y = relRect.RightTop.Y * min,
                    Z = 0
                }
            };
        }

        private Rectangle RelativeToWCS(Rectangle relRect, Rectangle frameRect, Rotation rotation)
        {
            // Undoes the clockwise turn applied when the area was stored. With Rotation90, corners
            // (0.2,0.1) and (0.4,0.3) become (0.9,0.2) and (0.7,0.4).
            var tmpLb = CounterClockRotation(relRect.LeftBottom, rotation);
            var tmpRt = CounterClockRotation(relRect.RightTop, rotation);
            // A quarter or half turn can swap which corner is lowest, so min/max re-sort them; the
            // example gives (0.7,0.2) and (0.9,0.4) before scaling onto frameRect.
            var lb = new Point3D(Math.Min(tmpLb.X, tmpRt.X), Math.Min(tmpLb.Y, tmpRt.Y), 0);
            var rt = new Point3D(Math.Max(tmpLb.X, tmpRt.X), Math.Max(tmpLb.Y, tmpRt.Y), 0);
            return new Rectangle()
            {
                LeftBottom = lb.RelativeToWCS(frameRect),
                RightTop = rt.RelativeToWCS(frameRect),
            };
        }

        private Rectangle RotateRelativeRectangle(Rectangle relRect, Rotation rotation)
        {
            // Same corner re-sort as RelativeToWCS, but turning clockwise, so the stored rectangle
            // is in the frame's unrotated fraction space.
            var tmpLb = ClockwiseRotation(relRect.LeftBottom, rotation);
            var tmpRt = ClockwiseRotation(relRect.RightTop, rotation);
            var lb = new Point3D(Math.Min(tmpLb.X, tmpRt.X), Math.Min(tmpLb.Y, tmpRt.Y), 0);
            var rt = new Point3D(Math.Max(tmpLb.X, tmpRt.X), Math.Max(tmpLb.Y, tmpRt.Y), 0);
            return new Rectangle()
            {
                LeftBottom = lb,
                RightTop = rt
            };
        }

        /// <summary>
        /// CAD逆时针旋转
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private Point3D CounterClockRotation(Point3D pt, Rotation rotation)
        {
            // Works in the unit square, so each case maps [0,1] fractions back into [0,1].
            // Rotation values not listed leave the point unchanged.
            var x = pt.X;
            var y = pt.Y;
            switch (rotation)
            {
                case Rotation.Rotation0:
                    x = pt.X;
                    y = pt.Y;
                    break;
                case Rotation.Rotation270:
                    x = pt.Y;
                    y = 1 - pt.X;
                    break;
                case Rotation.Rotation180:
                    x = 1 - pt.X;
                    y = 1 - pt.Y;
                    break;
                // Exact inverse of the Rotation90 case in ClockwiseRotation: (x,y) goes to (y,1-x)
                // there and back to (x,y) here. The 270 cases pair the same way and 180 undoes
                // itself.
                case Rotation.Rotation90:
                    x = 1 - pt.Y;
                    y = pt.X;
                    break;
            }
            return new Point3D(x, y, pt.Z);
        }

        /// <summary>
        /// CAD顺时针旋转
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private Point3D ClockwiseRotation(Point3D pt, Rotation rotation)
        {
            var x = pt.X;
            var y = pt.Y;
            switch (rotation)
            {
                case Rotation.Rotation0:
                    x = pt.X;
                    y = pt.Y;
                    break;
                case Rotation.Rotation90:
                    // Example: (0.2,0.1) becomes (0.1,0.8).
                    x = pt.Y;
                    y = 1 - pt.X;
                    break;
                case Rotation.Rotation180:
                    x = 1 - pt.X;
                    y = 1 - pt.Y;
                    break;
                case Rotation.Rotation270:
                    x = 1 - pt.Y;
                    y = pt.X;
                    break;
            }
            return new Point3D(x, y, pt.Z);
        }
        #endregion

        #region Nested Type
        // 图框信息查询器
        public class FrameQuerier
        {
            #region Property
            /// <summary>
            /// 标准图幅-延长边
            /// </summary>
            public static readonly Dictionary<FrameSize, List<FrameExtent>> InitialExtents;
            // 存储标准图幅宽和高的字典
            //key:A3+0.25，value：(525, 297)
            private static Dictionary<string, Size> _standardSize;
            #endregion
            #region Method
            /// <summary>
            /// 查询相应图幅的部标准尺寸
            /// </summary>
            /// <param name="size"></param>
            /// <param name="extent"></param>
            /// <param name="width">订制图幅的宽度</param>
            /// <param name="height">订制图幅的高度</param>
            public static void GetSize(FrameSize size, FrameExtent extent, out int width, out int height)
            {
                // The base entry is the unlengthened sheet. A size with no table entry, such as
                // Custom, throws KeyNotFoundException here.
                var baseSize = _standardSize[ComputeStandardMediaFrameName(size, FrameExtent.Zero)];
                // Read on every call, so a changed setting applies to the next size computed.
                var calcMode = NBSettings.Instance.StandardFrameSizeCalcMode;
                switch (calcMode)
                {
                    case FrameSizeCalcMode.Rounding:
                        // Width grows by extent/8 of the base width while height stays the same,
                        // and adding 0.5 before truncating rounds halves up. A1 base 841 with
                        // extent value 2 gives 1051.25: 1051 here, 1051 with RoundDown, and 1052
                        // with the ceiling of the default case.
                        width = (int)(baseSize.Width * (1 + (int)extent / 8f) + 0.5f);
                        height = baseSize.Height;
                        break;
                    case FrameSizeCalcMode.RoundDown:
                        width = Convert.ToInt32(Math.Floor(baseSize.Width * (1 + (int)extent / 8f)));
                        height = baseSize.Height;
                        break;
                    case FrameSizeCalcMode.Standard:
                        var key = ComputeStandardMediaFrameName(size, extent);
                        Size tmpSize;
                        // Uses the tabulated size when the pair is listed, e.g. A1 with extent
                        // value 2 gives 1051; unlisted pairs fall back to the ceiling formula.
                        if (_standardSize.TryGetValue(key, out tmpSize))
                        {
                            width = tmpSize.Width;
                            height = tmpSize.Height;
                        }
                        else
                        {
                            width = Convert.ToInt32(Math.Ceiling(baseSize.Width * (1 + (int)extent / 8f)));
                            height = baseSize.Height;
                        }
                        break;
                    default:
                        width = Convert.ToInt32(Math.Ceiling(baseSize.Width * (1 + (int)extent / 8f)));
                        height = baseSize.Height;
                        break;
                }
            }
            #endregion
            #region 构造器
            /// <summary>
            /// Runs once before the first use of FrameQuerier, so both tables are filled before any
            /// Frame constructor asks for a size.
            /// </summary>
            static FrameQuerier()
            {
                InitialExtents = new Dictionary<FrameSize, List<FrameExtent>>();
                _standardSize = new Dictionary<string, Size>();
                InitExtentDict();
            }
            #endregion

            #region 实用方法
            /// <summary>
            /// 初始化延长幅度字典
            /// </summary>
            private static void InitExtentDict()
            {
                // First creates empty lists for sizes 0 through 4. A0 then gets every extent cast
                // from 0 to 8, and the A1 to A4 lists are replaced by their allowed extents.
                for (var indx = 0; indx <= 4; indx++)
                {
                    InitialExtents.Add((FrameSize)indx, new List<FrameExtent>());
                }
                for (var indx = 0; indx <= 8; indx++)
                {
                    InitialExtents[FrameSize.A0].Add((FrameExtent)indx);
                }
                InitialExtents[FrameSize.A1] = new List<FrameExtent>()
                {
                    FrameExtent.Zero, FrameExtent.Two, FrameExtent.Four, FrameExtent.Six, FrameExtent.Eight
                };
                InitialExtents[FrameSize.A2] = new List<FrameExtent>()
                {
                    FrameExtent.Zero, FrameExtent.Two, FrameExtent.Four, FrameExtent.Six, FrameExtent.Eight
                };
                InitialExtents[FrameSize.A3] = new List<FrameExtent>()
                {
                    FrameExtent.Zero, FrameExtent.Two, FrameExtent.Four, FrameExtent.Six, FrameExtent.Eight
                };
                InitialExtents[FrameSize.A4] = new List<FrameExtent>()
                {
                    FrameExtent.Zero
                };

                // Widths in millimetres; within each paper size every extent keeps the base
                // sheet's height.
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Zero)] = new Size(1189, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.One)] = new Size(1338, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Two)] = new Size(1486, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Three)] = new Size(1635, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Four)] = new Size(1783, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Five)] = new Size(1932, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Six)] = new Size(2080, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Seven)] = new Size(2230, 841);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A0, FrameExtent.Eight)] = new Size(2378, 841);

                _standardSize[ComputeStandardMediaFrameName(FrameSize.A1, FrameExtent.Zero)] = new Size(841, 594);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A1, FrameExtent.Two)] = new Size(1051, 594);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A1, FrameExtent.Four)] = new Size(1261, 594);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A1, FrameExtent.Six)] = new Size(1471, 594);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A1, FrameExtent.Eight)] = new Size(1682, 594);

                _standardSize[ComputeStandardMediaFrameName(FrameSize.A2, FrameExtent.Zero)] = new Size(594, 420);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A2, FrameExtent.Two)] = new Size(743, 420);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A2, FrameExtent.Four)] = new Size(891, 420);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A2, FrameExtent.Six)] = new Size(1041, 420);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A2, FrameExtent.Eight)] = new Size(1189, 420);

                _standardSize[ComputeStandardMediaFrameName(FrameSize.A3, FrameExtent.Zero)] = new Size(420, 297);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A3, FrameExtent.Two)] = new Size(525, 297);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A3, FrameExtent.Four)] = new Size(630, 297);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A3, FrameExtent.Six)] = new Size(735, 297);
                _standardSize[ComputeStandardMediaFrameName(FrameSize.A3, FrameExtent.Eight)] = new Size(841, 297);

                _standardSize[ComputeStandardMediaFrameName(FrameSize.A4, FrameExtent.Zero)] = new Size(297, 210);
            }
            #endregion
            #region NestedType
            /// <summary>
            /// Shadows System.Drawing.Size inside FrameQuerier, so _standardSize and GetSize use
            /// this settable width/height pair; Frame receives plain ints through GetSize's out
            /// parameters.
            /// </summary>
            private class Size
            {
                public Size(int width, int height)
                {
                    Width = width;
                    Height = height;
                }

                public int Width { get; set; }
                public int Height { get; set; }
            }
            #endregion
        }
        #endregion
    }
}
