/*
 * Lists the .txt files found in LocalText.TextFolder by name without extension, preselects
 * LocalText.Language, and on OK passes the chosen name to LocalText.SetLanguage before the dialog
 * closes with OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Shared;

namespace TalbeNia.View
{
    /// <summary>Chooses one of the text tables shipped with the program.</summary>
    public class LanguageUpdateDialog : Form
    {
        private readonly ListBox _uiLanguageList = new ListBox { Dock = DockStyle.Fill };

        public LanguageUpdateDialog()
        {
            Text = "Language";
            ClientSize = new System.Drawing.Size(240, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) =>
            {
                // With nothing selected, OK still closes the dialog with OK but leaves the
                // language unchanged.
                if (_uiLanguageList.SelectedItem != null) LocalText.SetLanguage((string)_uiLanguageList.SelectedItem);
            };
            Controls.Add(_uiLanguageList);
            Controls.Add(ok);
            AcceptButton = ok;
            // A missing folder leaves the list empty rather than throwing.
            if (Directory.Exists(LocalText.TextFolder))
                _uiLanguageList.Items.AddRange(Directory.GetFiles(LocalText.TextFolder, "*.txt").Select(Path.GetFileNameWithoutExtension).ToArray());
            _uiLanguageList.SelectedItem = LocalText.Language;
        }
    }
}
