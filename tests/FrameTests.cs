/*
 * Tests frames: names, IDs and millimetre sizes of standard and custom frames, and sizes
 * recomputed under each calculation mode. They also cover regions placed under rotation, rotated
 * frame block bounds, joining text pieces, relative coordinate mapping, and saving a user's frame
 * list. The Rectangle alias picks the geometry type over the System.Drawing one, while Size still
 * comes from System.Drawing. Dispose drops the settings singleton so that a changed calculation
 * mode does not carry into the next test.
 */
using System;
using System.Drawing;
using System.Linq;

using DormeLix.Presenter.Entity;
using DormeLix.Presenter.Geometry;
using Xunit;
using Rectangle = DormeLix.Presenter.Geometry.Rectangle;

namespace DormeLix.Presenter.Tests
{
    public class FrameTests : DataFolderTest, IDisposable
    {
        public void Dispose()
        {
            NBSettings.Instance.KillInstance();
        }

        private static Rectangle Rect(double x1, double y1, double x2, double y2)
        {
            return new Rectangle { LeftBottom = new Point3D(x1, y1, 0), RightTop = new Point3D(x2, y2, 0) };
        }

        private static void AssertRect(Rectangle expected, Rectangle actual)
        {
            // Z is not compared; precision 6 rounds both values to six decimals before comparing
            // them.
            Assert.Equal(expected.LeftBottom.X, actual.LeftBottom.X, 6);
            Assert.Equal(expected.LeftBottom.Y, actual.LeftBottom.Y, 6);
            Assert.Equal(expected.RightTop.X, actual.RightTop.X, 6);
            Assert.Equal(expected.RightTop.Y, actual.RightTop.Y, 6);
        }

        [Fact]
        public void StandardFrameTakesItsNamesAndMeasurementFromTheTable()
        {
            var frame = new Frame(FrameSize.A1, FrameExtent.Two, DirectionMode.Landscape);

            Assert.Equal(1001002m, frame.ID);
            // Extents count in eighths of the long side: Two shows as 1/4 here and as 0.25 in the
            // media name, and StandardMediaName drops the extent.
            Assert.Equal("A1+1/4", frame.DisplayName);
            Assert.Equal("A1+0.25", frame.MediaName);
            Assert.Equal("A1", frame.StandardMediaName);
            Assert.True(frame.IsStandard);
            // A1 is 841 × 594 mm; a quarter more on the long side gives 841 × 1.25 = 1051.25,
            // taken as 1051, and landscape puts the long side first.
            Assert.Equal(new Size(1051, 594), frame.Measurement);
            // The display name is padded to 20 characters before the size and the orientation
            // label.
            Assert.Equal("A1+1/4".PadRight(20) + " (1051x594)mm 横向", frame.ToString());
        }

        [Theory]
        [InlineData(FrameSize.A4, FrameExtent.Zero, "A4")]
        [InlineData(FrameSize.A1, FrameExtent.Eight, "A1+1")]
        [InlineData(FrameSize.A0, FrameExtent.Six, "A0+3/4")]
        public void StandardDisplayNameReducesTheExtent(FrameSize size, FrameExtent extent, string name)
        {
            // The fraction is reduced: Eight becomes a whole 1, Six becomes 3/4, and Zero adds
            // nothing.
            Assert.Equal(name, new Frame(size, extent).DisplayName);
        }

        [Theory]
        [InlineData(FrameSize.A2, FrameExtent.Six, FrameSizeCalcMode.Standard, 1041)]
        [InlineData(FrameSize.A1, FrameExtent.One, FrameSizeCalcMode.Standard, 947)]
        [InlineData(FrameSize.A2, FrameExtent.Six, FrameSizeCalcMode.Rounding, 1040)]
        [InlineData(FrameSize.A1, FrameExtent.Two, FrameSizeCalcMode.RoundUp, 1052)]
        [InlineData(FrameSize.A2, FrameExtent.Six, FrameSizeCalcMode.RoundDown, 1039)]
        public void ResetMeasurementRecomputesUnderTheCalcMode(FrameSize size, FrameExtent extent, FrameSizeCalcMode mode, int width)
        {
            var frame = new Frame(size, extent);

            // Standard takes the table value, while the other modes round the computed length. For
            // A2 with Six, 594 × 1.75 = 1039.5 gives 1041 from the table, 1040 under Rounding and
            // 1039 under RoundDown. For A1 with One, 946.125 gives 947 from the table. For A1 with
            // Two, 1051.25 rounds up to 1052.
            NBSettings.Instance.StandardFrameSizeCalcMode = mode;
            frame.ResetMeasurement();

            Assert.Equal(width, frame.Measurement.Width);
        }

        [Fact]
        public void CustomFrameKeepsItsNameAndMeasurement()
        {
            // A custom frame uses its given name as both media names and is not standard; Portrait
            // does not swap the 1000 × 700 size.
            var frame = new Frame("Custom 1000", new Size(1000, 700), DirectionMode.Portrait);

            Assert.Equal(decimal.MaxValue - 2001000000700m, frame.ID);
            Assert.Equal("Custom 1000", frame.MediaName);
            Assert.Equal("Custom 1000", frame.StandardMediaName);
            Assert.False(frame.IsStandard);
            Assert.Equal(new Size(1000, 700), frame.Measurement);
        }

        [Fact]
        public void RegionsAreStoredUnrotatedAndPlacedInTheFrameRectangle()
        {
            var frame = new Frame(FrameSize.A3, FrameExtent.Zero);
            var frameRect = Rect(100, 200, 500, 400);
            // With no region set, the title and local number getters return null rather than an
            // empty rectangle.
            Assert.Null(frame.GetTitleRect(frameRect, Rotation.Rotation0));
            Assert.Null(frame.GetLocalNumberRect(frameRect, Rotation.Rotation0));

            // Each region is given relative to the frame as seen under a rotation and is stored
            // turned back to rotation 0. For example, the title's x 0.5–1, y 0–0.25 seen at 90° is
            // stored as x 0–0.25, y 0–0.5.
            frame.SetRelTitleRect(Rect(0.5, 0, 1, 0.25), Rotation.Rotation90);
            frame.SetRelItemRect(Rect(0, 0, 0.5, 0.5), Rotation.Rotation180);
            frame.SetRelNumberRect(Rect(0.75, 0, 1, 0.1), Rotation.Rotation270);

            AssertRect(Rect(0, 0, 0.25, 0.5), frame.RelTitleRect);
            // The region is turned back to the requested rotation and scaled into the 400 × 200
            // rectangle: x runs from 100 + 0.5·400 = 300 to 500, and y from 200 to 200 + 0.25·200
            // = 250.
            AssertRect(Rect(300, 200, 500, 250), frame.GetTitleRect(frameRect, Rotation.Rotation90));
            AssertRect(Rect(100, 200, 300, 300), frame.GetItemRect(frameRect, Rotation.Rotation180));
            AssertRect(Rect(400, 200, 500, 220), frame.GetNumberRect(frameRect, Rotation.Rotation270));
            // The local rectangles fit the stored region scaled by the 400 width and 200 height
            // from the origin. The title gives 0.25·400 = 100 by 0.5·200 = 100. The number region,
            // stored as x 0.9–1, y 0.75–1, gives 360–400 by 150–200.
            AssertRect(Rect(0, 0, 100, 100), frame.GetLocalTitleRect(frameRect, Rotation.Rotation90));
            AssertRect(Rect(360, 150, 400, 200), frame.GetLocalNumberRect(frameRect, Rotation.Rotation270));
        }

        [Theory]
        [InlineData(Rotation.Rotation0, 10, 20, 110, 70)]
        [InlineData(Rotation.Rotation90, -40, 20, 10, 120)]
        [InlineData(Rotation.Rotation180, -90, -30, 10, 20)]
        [InlineData(Rotation.Rotation270, 10, -80, 60, 20)]
        public void FrameBlockBoundsFollowTheRotation(Rotation rotation, double x1, double y1, double x2, double y2)
        {
            // A 100 × 50 block at (10, 20) turns counterclockwise about its insertion point; at
            // 90° it spans x from 10 − 50 = −40 to 10 and y from 20 to 120.
            var block = new FrameBlock(new Point3D(10, 20, 0), 100, 50, rotation, 1, 7) { Frame = new Frame(FrameSize.A2, FrameExtent.Four) };

            AssertRect(Rect(x1, y1, x2, y2), block.Bounds);
            // SizeName follows the frame's display name, so A2 with Four gives A2+1/2.
            Assert.Equal("A2+1/2", block.SizeName);
        }

        [Theory]
        [InlineData(Rotation.Rotation0)]
        [InlineData(Rotation.Rotation90)]
        [InlineData(Rotation.Rotation180)]
        [InlineData(Rotation.Rotation270)]
        public void ConvertToOneStringReadsLinesTopDownAndLeftToRight(Rotation rotation)
        {
            // Lays the texts out as they would lie in a drawing turned counterclockwise by the
            // rotation, so the expected reading is the same at all four angles.
            Func<double, double, Point3D> rotated = (x, y) =>
                rotation == Rotation.Rotation90 ? new Point3D(-y, x, 0)
                : rotation == Rotation.Rotation180 ? new Point3D(-x, -y, 0)
                : rotation == Rotation.Rotation270 ? new Point3D(y, -x, 0)
                : new Point3D(x, y, 0);
            // A and B share the line at y 100, so A comes first and C on the lower line follows.
            // The second A, 0.5 right and 0.2 above the first, shows only once, and the entry with
            // null text adds nothing.
            var texts = new[]
            {
                new TextData { Text = "B", Position = rotated(50, 100), Height = 5, Width = 5 },
                new TextData { Text = "A", Position = rotated(0, 100), Height = 5, Width = 5 },
                new TextData { Text = "C", Position = rotated(0, 50), Height = 5, Width = 5 },
                new TextData { Text = "A", Position = rotated(0.5, 100.2), Height = 5, Width = 5 },
                new TextData { Text = null, Position = rotated(0, 0), Height = 5, Width = 5 },
            };

            Assert.Equal("ABC", TextDataHelper.ConvertToOneString(texts, rotation));

            // Texts without Height and Width set still read in line order.
            var readBack = new[]
            {
                new TextData { Text = "B", Position = rotated(50, 100) },
                new TextData { Text = "A", Position = rotated(0, 100) },
            };
            Assert.Equal("AB", TextDataHelper.ConvertToOneString(readBack, rotation));
        }

        [Fact]
        public void GeometryExtensionMapsBetweenDrawingAndRelativeCoordinates()
        {
            var rect = Rect(100, 200, 500, 400);

            // (300 − 100) / 400 = 0.5 and (250 − 200) / 200 = 0.25.
            var relative = new Point3D(300, 250, 0).WCSToRelative(rect);
            Assert.Equal(0.5, relative.X, 6);
            Assert.Equal(0.25, relative.Y, 6);

            // 100 + 0.25 · 400 = 200 and 200 + 0.5 · 200 = 300.
            var wcs = new Point3D(0.25, 0.5, 0).RelativeToWCS(rect);
            Assert.Equal(200, wcs.X, 6);
            Assert.Equal(300, wcs.Y, 6);
        }

        [Fact]
        public void FrameCollectionSavesAndReadsBackTheUsersFrames()
        {
            // A user name of its own keeps this frame file apart from those of other tests in the
            // shared folder.
            SignIn("frames-user");
            FrameCollection.Instance.ReadFromFile();
            // A user with no saved frames starts with the 25 built-in ones, A0 first.
            Assert.Equal(25, FrameCollection.Instance.Count);
            Assert.Equal("A0", FrameCollection.Instance[0].DisplayName);

            var custom = new Frame("Custom 1000", new Size(1000, 700));
            custom.SetRelTitleRect(Rect(0.5, 0, 1, 0.25), Rotation.Rotation0);
            FrameCollection.Instance.Add(custom);
            // Anonymous objects compare by value, so the list check covers each frame's ID and
            // text in order.
            var expected = FrameCollection.Instance.Select(f => new { f.ID, Text = f.ToString() }).ToList();
            FrameCollection.Instance.Save();
            // Dropping the singleton makes the next ReadFromFile run on a new instance that must
            // take everything from the file.
            FrameCollection.Instance.KillInstance();
            FrameCollection.Instance.ReadFromFile();

            Assert.Equal(expected, FrameCollection.Instance.Select(f => new { f.ID, Text = f.ToString() }));
            // The custom frame comes after the 25 built-ins, and its title region, set at rotation
            // 0, comes back unchanged.
            AssertRect(Rect(0.5, 0, 1, 0.25), FrameCollection.Instance[25].RelTitleRect);
        }
    }
}
