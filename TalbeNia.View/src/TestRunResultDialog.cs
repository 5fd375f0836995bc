/*
 * Shows test run results in a grid bound to the report service's result table. The title is
 * localized at construction; on Load the grid is bound, its caption and InspectFactor header are
 * localized, then sorted and its rows adjusted.
 */
using System;
using System.Windows.Forms;
using TalbeNia.Service;
using TalbeNia.Shared;
using Infragistics.Win.UltraWinGrid;

namespace TalbeNia.View
{
    public partial class TestRunResultDialog : Form
    {
        public TestRunResultGrid _testRunResultGrid;

        public TestRunResultDialog()
        {
            InitializeComponent();
            this.Text = LocalText.GetInstance().GetAppText("MenuAddOn_Tools_AutoStartUp");
        }

        private void TestRunResultDialog_Load(object sender, EventArgs e)
        {
            _testRunResultGrid._ultraGrid.DataSource = ServiceManager.ReportDataService.TestRunResultDataSet.TestRunResultTable;
            _testRunResultGrid._ultraGrid.Text = LocalText.GetInstance().GetAppText("Idiom_Result");
            // The InspectFactor column exists only after DataSource is set, so this line must
            // follow the binding.
            _testRunResultGrid._ultraGrid.DisplayLayout.Bands[0].Columns["InspectFactor"].Header.Caption = LocalText.GetInstance().GetAppText("TestRun_InspectFactor");

            _testRunResultGrid.SortColumn();
            _testRunResultGrid.AdjustRowDisplay();
        }
    }
}
