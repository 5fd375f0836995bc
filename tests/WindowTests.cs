/*
 * Checks the main window's ribbon and help tool, and that a chosen language holds for windows
 * opened later. All and CloseWhenShown also serve the other test classes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalbeNia.Controller;
using TalbeNia.Shared;
using TalbeNia.View;
using Xunit;

namespace TalbeNia.Tests
{
    public class WindowTests
    {
        /// <summary>Every control of a control tree.</summary>
        internal static IEnumerable<Control> All(Control control)
        {
            // Pre-order traversal: the control comes first, then each child's whole subtree.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        /// <summary>Runs the action, closing the first dialog of the given type it opens, and returns that dialog.</summary>
        internal static T CloseWhenShown<T>(System.Action action) where T : Form
        {
            T shown = null;
            // A Forms timer ticks only while a message loop runs, so it can close a modal dialog
            // the action opens. If none opens, null is returned.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (shown != null) { timer.Stop(); shown.Close(); }
            };
            timer.Start();
            action();
            timer.Stop();
            return shown;
        }

        [Fact]
        public void WindowStartsWithItsRibbonAndAToolClickOpensItsView()
        {
            RuleFiles.Install();
            MainFrame main = new MainFrame();
            MainController controller = new MainController(main, UserInfo.None);
            main.Show();

            Assert.Equal(new[] { "Home", "Trend Graph", "Replay", "Add-On", "Help" }, main._uiRibbonManager.Ribbon.Tabs.Select(t => t.Caption));

            Button about = All(main).OfType<Button>().First(b => b.Text == LocalText.GetInstance().GetAppText("MenuHelp_About_Program"));
            // PerformClick has no effect on a button that cannot be selected, so the tab page
            // holding it is selected first.
            Control page = about;
            while (!(page is TabPage)) page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            AboutBox shown = CloseWhenShown<AboutBox>(about.PerformClick);

            Assert.NotNull(shown);
            main.Dispose();
        }

        [Fact]
        public void ALanguageChosenInTheDialogIsInForceForWindowsOpenedAfter()
        {
            string table = Path.Combine(LocalText.TextFolder, "de.txt");
            try
            {
                // A one-entry table for de. Once de is chosen, the About box title is expected to
                // come from this table.
                File.WriteAllText(table, "AboutBoxQuavilor\tÜber TalbeNia");
                LanguageUpdateDialog dialog = new LanguageUpdateDialog();
                dialog.Show();
                All(dialog).OfType<ListBox>().Single().SelectedItem = "de";
                All(dialog).OfType<Button>().Single().PerformClick();
                dialog.Dispose();

                Assert.Equal("Über TalbeNia", new AboutBox(UserInfo.None, "1").Text);
            }
            finally
            {
                // Restores English and removes the table even when an assertion fails, so later
                // tests keep their texts.
                LocalText.SetLanguage("en");
                File.Delete(table);
            }
        }
    }
}
