/*
 * Records a yes/no choice: each button sets IsDirectCommOK and closes the form, so the caller
 * reads that field once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace TalbeNia.View
{
    public partial class OptionStartSelectDialog : Form
    {
        /// <summary>
        /// Stays false unless the direct-communication button is clicked.
        /// </summary>
        public bool IsDirectCommOK = false;   

        public OptionStartSelectDialog()
        {
            InitializeComponent();
        }

        private void _uiDirectCommButton_Click(object sender, EventArgs e)
        {
            IsDirectCommOK = true;
            Close();
        }

        private void _uiCancelButton_Click(object sender, EventArgs e)
        {
            IsDirectCommOK = false;
            Close();
        }
    }
}
