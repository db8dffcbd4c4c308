/*
 * Holds one frame found in a drawing, for listing in a grid and later output. ComponentModel
 * attributes set the visible, editable columns. Position, size, rotation and scale are fixed by
 * the constructor, and LeftBottom and RightTop turn them into world-space corners according to
 * Rot, which Bounds combines.
 */
using System;

using DormeLix.Presenter.Geometry;

namespace DormeLix.Presenter.Entity
{
    /// <summary>
    /// 将要生成的图框的数据
    /// </summary>
    public class FrameBlock
    {
        #region Property
        /// <summary>
        /// Starts selected, and the empty display name leaves this checkbox column's header blank.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("")]
        public bool Selected { get; set; } = true;
        [System.ComponentModel.Browsable(false)]
        public Frame Frame { get; set; }
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("序号")]
        public int Index { get; set; }
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("子项")]
        public string Item { get; set; }
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("图名")]
        public string Name { get; set; }
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("图号")]
        public string Number { get; set; }
        /// <summary>
        /// Reads Frame.DisplayName on every access, so Frame must be assigned before this column is
        /// shown.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("图幅")]
        public string SizeName { get { return Frame.DisplayName; } }
        [System.ComponentModel.ReadOnly(false)][System.ComponentModel.DisplayName("输出文件名")]
        public string FileName { get; set; }
        [System.ComponentModel.ReadOnly(true)][System.ComponentModel.DisplayName("打印状态")]
        public string PlotStatus { get; set; }
        [System.ComponentModel.Browsable(false)]
        public double Scale { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public Point3D Position { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public double Width { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public double Height { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public Rotation Rot { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public long ObjectID { get; private set; }
        [System.ComponentModel.Browsable(false)]
        public Rectangle Bounds { get { return new Rectangle() { LeftBottom = LeftBottom(), RightTop = RightTop() }; } }
        [System.ComponentModel.Browsable(false)]
        public bool IsAdjustRotation { get; set; }
        #endregion
        #region Method
        /// <summary>
        /// Position is the insertion corner, which turns with the block: for Rotation90 the width
        /// runs up Y and the height runs along negative X. With Position (100,50), Width 420 and
        /// Height 297, Rotation90 gives lower-left (-197,50) and upper-right (100,470).
        /// </summary>
        public Point3D LeftBottom()
        {
            switch (this.Rot)
            {
                case Rotation.Rotation0:
                    return this.Position;
                case Rotation.Rotation90:
                    return new Point3D(this.Position.X - this.Height, this.Position.Y, this.Position.Z);
                case Rotation.Rotation180:
                    return new Point3D(this.Position.X - this.Width, this.Position.Y - this.Height, this.Position.Z);
                case Rotation.Rotation270:
                    return new Point3D(this.Position.X, this.Position.Y - this.Width, this.Position.Z);
                default:
                    // Any value other than the four quarter turns throws.
                    throw new System.ArgumentOutOfRangeException("Invalid rotation");
            }
        }

        public Point3D RightTop()
        {
            switch (this.Rot)
            {
                case Rotation.Rotation0:
                    return new Point3D(this.Position.X + this.Width, this.Position.Y + this.Height, this.Position.Z);
                case Rotation.Rotation90:
                    return new Point3D(this.Position.X, this.Position.Y + this.Width, this.Position.Z);
                case Rotation.Rotation180:
                    // At 180 degrees the insertion corner is the upper-right, so Position is
                    // returned unchanged.
                    return this.Position;
                case Rotation.Rotation270:
                    return new Point3D(this.Position.X + this.Height, this.Position.Y, this.Position.Z);
                default:
                    throw new System.ArgumentOutOfRangeException("Invalid rotation");
            }
        }
        #endregion

        #region Constructor
        public FrameBlock(Point3D position, double width, double height, Rotation rotation, double scale, long id)
        {
            this.Position = position;
            this.Width = width;
            this.Height = height;
            this.Rot = rotation;
            this.Scale = scale;
            this.ObjectID = id;
        }
        #endregion
        // 列名称
        public const string COL_SELECTED = "选择";
        /// <summary>
        /// These names match the DisplayName headers above, except COL_SELECTED, since Selected's
        /// header is blank.
        /// </summary>
        public const string COL_INDEX = "序号";
        public const string COL_ITEM = "子项";
        public const string COL_NAME = "图名";
        public const string COL_NUMBER = "图号";
        public const string COL_FRAMESIZE = "图幅";
        public const string COL_FILENAME = "输出文件名";
        public const string COL_STATUS = "打印状态";
    }
}
