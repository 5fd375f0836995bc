/*
 * A fixed dialog with four masked boxes for an installation code. OK copies the four texts into
 * the public installCode fields and closes with DialogResult OK, but only when every box holds
 * exactly five hex digits. Until a valid OK, the fields stay null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Shared;

namespace TalbeNia.View
{
    /// <summary>Picks an installation option code: four groups of five hex digits, the first led by 2.</summary>
    public class InstallationCodeSelector : Form
    {
        public string installCode0, installCode1, installCode2, installCode3;
        private readonly MaskedTextBox[] _uiCodes = new MaskedTextBox[4];

        public InstallationCodeSelector()
        {
            Text = LocalText.GetInstance().GetDomainText("Indoor_InstallationOption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(330, 70);
            for (int i = 0; i < 4; i++)
            {
                // '>' upper-cases the input, '&' requires any character, and the 2 in the first
                // mask is a literal, so a full box always yields five characters (e.g. "2AB3F");
                // letters beyond F still get through here and are rejected at OK.
                _uiCodes[i] = new MaskedTextBox { Mask = i == 0 ? ">2&&&&" : ">&&&&&", Left = 10 + i * 80, Top = 10, Width = 70 };
                Controls.Add(_uiCodes[i]);
            }
            Button ok = new Button { Text = "OK", Left = 240, Top = 40 };
            ok.Click += (s, e) =>
            {
                string[] codes = _uiCodes.Select(c => c.Text).ToArray();
                // A short or non-hex box, such as "2ABCG", just leaves the dialog open, with no
                // message and no field changed.
                if (codes.Any(c => c.Length != 5 || !c.All(Uri.IsHexDigit))) return;
                installCode0 = codes[0]; installCode1 = codes[1]; installCode2 = codes[2]; installCode3 = codes[3];
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
