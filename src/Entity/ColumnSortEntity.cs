/*
 * Pairs a column name with the sort order applied to it.
 */
using System.Windows.Forms;

namespace DormeLix.Presenter.Entity
{
    public class ColumnSortEntity
    {
        public string Name { get; set; }

        public SortOrder SortOrder { get; set; }
    }
}
