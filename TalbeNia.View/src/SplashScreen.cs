/*
 * ShowSplashScreen blocks its calling thread in a message loop of its own, showing a borderless,
 * centred form with the program name. CloseSplashScreen may be called from another thread at any
 * time. A request that arrives before the form has a handle is kept in _closeRequested and
 * honoured when the form is first shown. A later request is marshalled to the splash thread with
 * BeginInvoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalbeNia.Shared;

namespace TalbeNia.View
{
    /// <summary>Shows the splash on its own thread while the main window is built.</summary>
    public static class SplashScreen
    {
        private static SplashScreenForm _form;
        private static bool _closeRequested;

        public static void ShowSplashScreen()
        {
            _form = new SplashScreenForm();
            // Handles a close requested before the handle existed, when BeginInvoke could not yet
            // be used.
            _form.Shown += (s, e) => { if (_closeRequested) _form.Close(); };
            Application.Run(_form);
        }

        /// <summary>Closes the splash; safe before it has appeared and when called again.</summary>
        public static void CloseSplashScreen()
        {
            _closeRequested = true;
            // Reads the field once, so the checks and the call use the same form.
            SplashScreenForm form = _form;
            if (form != null && form.IsHandleCreated && !form.IsDisposed)
                form.BeginInvoke(new Action(form.Close));
        }
    }

    public class SplashScreenForm : Form
    {
        public SplashScreenForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(360, 160);
            BackColor = Color.FromArgb(191, 219, 255);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 16),
                Text = LocalText.GetInstance().GetAppText("Idiom_ProgramName")
            });
        }
    }
}
