using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TalbeNia.View
{
    /// <summary>The grid of the auto start-up (test run) results.</summary>
    public class TestRunResultGrid : UserControl
    {
        public UltraGrid _ultraGrid;

        public TestRunResultGrid()
        {
            _ultraGrid = new UltraGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            Controls.Add(_ultraGrid);
        }

        /// <summary>Orders the rows by inspection factor.</summary>
        public void SortColumn()
        {
            if (_ultraGrid.Columns.Contains("InspectFactor"))
                _ultraGrid.Sort(_ultraGrid.Columns["InspectFactor"], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>Fits the columns to their contents.</summary>
        public void AdjustRowDisplay()
        {
            _ultraGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
