/*
 * Runs the program's real entry point instead of building MasterForm directly. A timer on the same
 * thread waits for the first visible MasterForm, reads its tab and button texts, and closes it.
 * Closing the form lets Application.Run return, so the asserts after the call can run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VoodooTools.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramOpensMasterFormWithItsTabsAndButtons()
        {
            using (new AdapterStub("Voodoo5 5500 AGP"))
                Ui.Run(() =>
                {
                    string[] tabs = null, buttons = null;
                    // Ticks are handled inside the message loop that Application.Run starts, while
                    // the call below is still blocked.
                    Timer timer = new Timer();
                    timer.Tick += (s, e) =>
                    {
                        MasterForm form = Application.OpenForms.OfType<MasterForm>().FirstOrDefault(f => f.Visible);
                        if (form == null)
                            return;
                        timer.Stop();
                        tabs = Ui.Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
                        buttons = new[] { "okButton", "cancelButton", "ApplyButton" }.Select(b => Ui.Get<Button>(form, b).Text).ToArray();
                        form.Close();
                    };
                    timer.Start();
                    // Main gets no folder, so the output folder holding the shipped settings file
                    // becomes the working directory.
                    System.Environment.CurrentDirectory = Ui.Output;
                    // Main takes no parameters, so Invoke is given null for both the target and
                    // the arguments.
                    typeof(MasterForm).Assembly.EntryPoint.Invoke(null, null);
                    Assert.Equal(new[] { "Direct3D", "Glide" }, tabs);
                    Assert.Equal(new[] { "OK", "Cancel", "Apply" }, buttons);
                });
        }
    }
}
