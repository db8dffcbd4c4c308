/*
 * Print options; the padding defaults to 5 on every side.
 */
using System.Windows.Forms;

namespace DormeLix.Presenter.Entity
{
    public class PrintSettings
    {
        public Padding Padding { get; set; } = new Padding(5);

    }
}
