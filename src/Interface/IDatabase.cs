/*
 * Abstraction over the host drawing: mapping screen points to WCS points, reading texts in a view
 * box, and listing style sheets and plot devices. It also extracts frame blocks with progress
 * callbacks, focuses objects, keeps keyed string data per frame, and inserts a frame table.
 */
using System.Collections.Generic;
using System.Drawing;
using DormeLix.Presenter.Geometry;
using DormeLix.Presenter.Interface;
using DormeLix.Presenter.Entity;

namespace DormeLix.Presenter.Interface
{
    public interface IDatabase
    {
        Point3D ScreenToWCS(Point pt);

        IEnumerable<TextData> SelectTextsInView(Point3D leftBottom, Point3D rightTop);

        IEnumerable<string> GetStyleSheets();

        IEnumerable<string> GetPlotDevices();

        IEnumerable<FrameBlock> ExtractFrameBlocks(FrameCollection frameCollection, FrameReadProgress frameReadProgress);

        IUserInteraction CreateUserInteraction(System.Windows.Forms.Control control);

        void FocusOnObject(long id);

        string GetFrameExData(long frameObjID, string dataKey);

        void SetFrameExData(long frameObjID, string dataKey, string dataVal);

        void InsertFrameTable(FrameBlock[] frameBlocks);
    }
}
