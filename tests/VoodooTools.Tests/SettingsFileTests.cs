/*
 * Checks how MasterForm takes its texts and entries from VoodooTools.xml in the working directory.
 * The tests cover the window title and AA labels, the tab each entry lands on, and the choice of
 * text block by thread culture. They also cover the error shown when no settings file is found.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VoodooTools.Tests
{
    public class SettingsFileTests
    {
        [Fact]
        public void TextsReachTheWindowAndEachEntryLandsOnItsTab()
        {
            using (new AdapterStub("Voodoo 3 3000"))
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    Assert.Equal("Adapter Settings", form.Text);
                    Assert.Equal("Direct3D anti-aliasing", Ui.Get<Label>(form, "d3dAaLabel").Text);
                    Assert.Equal("Glide anti-aliasing", Ui.Get<Label>(form, "glideAaLabel").Text);
                    // This card's Direct3D tab lists Default\Gamma Level, while the Voodoo5 shows
                    // Sharp Text, so the entries depend on the card.
                    Assert.Equal(new[] { "D3D\\Frame Sync", "Default\\Gamma Level" }, Ui.Nodes(form, "direct3dTreeView"));
                    // Only the Glide entry lands on the Glide tab.
                    Assert.Equal(new[] { "Glide\\Texture Filter" }, Ui.Nodes(form, "glideTreeView"));
                    form.Close();
                });
        }

        /// <summary>
        /// A German block stands before the US English one: it is taken where the culture is
        /// German, and elsewhere only the US English block's texts and entries are.
        /// </summary>
        [Theory]
        [InlineData("de-DE", "Adaptereinstellungen", "D3D\\Bildsynchronisation")]
        [InlineData("en-GB", "Adapter Settings", "D3D\\Frame Sync")]
        public void TakesTheCulturesBlockElseUsEnglish(string culture, string title, string firstEntry)
        {
            string folder = Ui.Settings(culture, shipped =>
            {
                // Adding 10, the length of "</Prompts>", makes the copy span the whole first
                // Prompts block.
                int start = shipped.IndexOf("<Prompts>"), end = shipped.IndexOf("</Prompts>") + 10;
                // 0x0409 becomes 0x0407 to mark the copy as German, and two texts are renamed so
                // the result shows which block was used.
                string german = shipped.Substring(start, end - start).Replace("0x0409", "0x0407")
                    .Replace("Adapter Settings", "Adaptereinstellungen").Replace("Frame Sync", "Bildsynchronisation");
                // Inserting at start puts the German block before the US English one.
                return shipped.Insert(start, german);
            });

            using (new AdapterStub("Voodoo5 5500 AGP"))
                Ui.Run(() =>
                {
                    // The culture is set on the same thread, before Open builds the form.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                    MasterForm form = Ui.Open(folder);
                    Assert.Equal(title, form.Text);
                    // Sharp Text is left untranslated, so it reads the same in both runs.
                    Assert.Equal(new[] { firstEntry, "D3D\\Sharp Text" }, Ui.Nodes(form, "direct3dTreeView"));
                    form.Close();
                });
        }

        [Fact]
        public void MissingSettingsFileSaysSo()
        {
            // A folder of its own with no settings file written to it.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VoodooToolsNoSettings")).FullName;
            using (new AdapterStub("Voodoo5 5500 AGP"))
                Ui.Run(() =>
                {
                    List<string> texts = new List<string>();
                    // Up to two message boxes are recorded and closed, so opening does not stay
                    // blocked on them.
                    Ui.OnModals(Ui.CloseMessage(texts), Ui.CloseMessage(texts));
                    MasterForm form = Ui.Open(folder);
                    Assert.Contains("Error Loading VoodooTools.xml", texts);
                    form.Close();
                });
        }
    }
}
