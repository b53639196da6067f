/*
 * Checks how MasterForm finds adapters served by AdapterStub. With one adapter it fills both tabs
 * from that card. With two it asks through SelectForm and uses the chosen adapter's key. With
 * none, or when the choice is cancelled, it reports that no compatible adapter exists. Each test
 * builds the form on Ui.Run's STA thread and reads its private controls by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VoodooTools.Tests
{
    public class AdapterTests
    {
        [Fact]
        public void OneAdapterShowsItsNameAaChoicesAndChipSettings()
        {
            using (new AdapterStub("Voodoo5 5500 AGP"))
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    Assert.Equal("Voodoo5 5500 AGP", Ui.Get<Label>(form, "direct3DAdapterLabel").Text);
                    Assert.Equal("Voodoo5 5500 AGP", Ui.Get<Label>(form, "glideAdapterLabel").Text);
                    foreach (string box in new[] { "d3dAaListBox", "glideAaListBox" })
                    {
                        ListBox list = Ui.Get<ListBox>(form, box);
                        Assert.Equal(new[] { "Off", "Fastest", "Better", "Best" }, list.Items.Cast<string>());
                        // Both AA lists start on their second option, Fastest, not on Off.
                        Assert.Equal(1, list.SelectedIndex);
                    }
                    // Only Direct3D entries for this card appear in this tree; the Glide tree is
                    // not checked here.
                    Assert.Equal(new[] { "D3D\\Frame Sync", "D3D\\Sharp Text" }, Ui.Nodes(form, "direct3dTreeView"));
                    form.Close();
                });
        }

        [Fact]
        public void TwoAdaptersLetTheUserChooseWhoseKeyIsUsed()
        {
            using (new AdapterStub("Voodoo 3 3000", "Voodoo5 5500 AGP"))
                Ui.Run(() =>
                {
                    string[] offered = null;
                    // The handler has to be registered before Open, because the selection dialog
                    // appears while the form is being built.
                    Ui.OnModals(select =>
                    {
                        ListBox names = Ui.Get<ListBox>(select, "SelectListBox");
                        offered = names.Items.Cast<string>().ToArray();
                        // Row 1 is the second name offered, Voodoo5 5500 AGP.
                        names.SelectedIndex = 1;
                        Ui.Click(select, "OkButton");
                    });
                    MasterForm form = Ui.Open();
                    // The offered names carry a trailing space, matching the text before "Key:" in
                    // each pipe reply, while the label shows the bare name.
                    Assert.Equal(new[] { "Voodoo 3 3000 ", "Voodoo5 5500 AGP " }, offered);
                    // The second adapter's key is KeyPath plus 2, because the service numbers its
                    // keys from 1.
                    Assert.Equal(AdapterService.Program.KeyPath + 2, Ui.Get<string>(form, "BaseKey"));
                    Assert.Equal("Voodoo5 5500 AGP", Ui.Get<Label>(form, "direct3DAdapterLabel").Text);
                    form.Close();
                });
        }

        /// <summary>
        /// No service (null) or no adapter served, or several and the user cancels the choice.
        /// </summary>
        [Theory]
        [InlineData(new object[] { null })]
        [InlineData()]
        [InlineData("Voodoo 3 3000", "Voodoo5 5500 AGP")]
        public void NoAdapterChosenSaysNoCompatibleAdapter(params string[] adapters)
        {
            // A null adapters array runs with no service at all; a using statement with a null
            // resource disposes nothing.
            using (adapters == null ? null : new AdapterStub(adapters))
                Ui.Run(() =>
                {
                    List<string> texts = new List<string>();
                    // Only with several adapters does SelectForm come first. Its Cancel is handled
                    // before the error box is closed and its text recorded.
                    if (adapters != null && adapters.Length > 1)
                        Ui.OnModals(select => Ui.Click(select, "CancelButton"), Ui.CloseMessage(texts));
                    else
                        Ui.OnModals(Ui.CloseMessage(texts));
                    MasterForm form = Ui.Open();
                    Assert.Contains("Error No compatible Adapter", texts);
                    form.Close();
                });
        }
    }
}
