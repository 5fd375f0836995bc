namespace TalbeNia.View
{
    partial class TestRunResultDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestRunResultDialog));
            this._testRunResultGrid = new TalbeNia.View.TestRunResultGrid();
            this.SuspendLayout();
            // 
            // _testRunResultGrid
            // 
            resources.ApplyResources(this._testRunResultGrid, "_testRunResultGrid");
            this._testRunResultGrid.Name = "_testRunResultGrid";
            // 
            // TestRunResultDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._testRunResultGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestRunResultDialog";
            this.Load += new System.EventHandler(this.TestRunResultDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
