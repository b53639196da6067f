/*
 * Exercises how MasterForm reads adapter settings into its two tabs and writes them back. Each
 * test seeds values under the first adapter's key with Store and opens the form on Ui's STA
 * thread. It then drives the form by reflection, by selecting tree nodes, setting an entry's
 * currentIndex and Changed flag, or clicking private buttons. Finally it checks the registry with
 * Stored once the form is closed. Every helper addresses adapter 1, the only adapter each
 * AdapterStub here creates.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VoodooTools.Tests
{
    /// <summary>
    /// Reading and writing the settings of a Voodoo5 5500 (VSA100): Frame Sync (DWORD in the
    /// adapter's key, default On) and Sharp Text (Boolean in D3D) on the Direct3D tab, Texture
    /// Filter (string in Glide, "*" for its third option) on the Glide tab.
    /// </summary>
    public class RegistryTests
    {
        /// <summary>
        /// The single card served in every test, so its key is always adapter 1.
        /// </summary>
        private const string Card = "Voodoo5 5500 AGP";

        /// <summary>
        /// Opens adapter 1's key, or its named subkey when subKey is not null, for writing. It sets
        /// the value with an explicit kind so a test can plant DWORD, binary or string data.
        /// </summary>
        private static void Store(string subKey, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = AdapterStub.Open(1, subKey))
                key.SetValue(name, value, kind);
        }

        /// <summary>
        /// GetValue returns null for an absent value, which the tests use to see that Apply deleted
        /// a setting or wrote nothing.
        /// </summary>
        private static object Stored(string subKey, string name)
        {
            using (RegistryKey key = AdapterStub.Open(1, subKey))
                return key.GetValue(name);
        }

        /// <summary>
        /// Selects each node of a tab's tree and returns what the list view beside it shows.
        /// </summary>
        private static string[] Shown(MasterForm form, string tree, string list)
        {
            // The list view is read right after each node is selected, so this relies on the
            // selection refreshing it. Only the first item's text is compared.
            TreeView view = Ui.Get<TreeView>(form, tree);
            string[] shown = new string[view.Nodes.Count];
            for (int i = 0; i < shown.Length; i++)
            {
                view.SelectedNode = view.Nodes[i];
                shown[i] = Ui.Get<ListView>(form, list).Items[0].Text;
            }
            return shown;
        }

        private static RegEntryData Entry(MasterForm form, string tree, int node)
        {
            // Each tree node carries its RegEntryData in Tag, and the tests read and change that
            // object directly.
            return (RegEntryData)Ui.Get<TreeView>(form, tree).Nodes[node].Tag;
        }

        /// <summary>
        /// Stands in for a confirmed edit without the dialog: it sets the option index and marks
        /// the entry, so the next Apply writes it.
        /// </summary>
        private static void Choose(MasterForm form, string tree, int node, int option)
        {
            RegEntryData data = Entry(form, tree, node);
            data.currentIndex = option;
            data.Changed = true;
        }

        [Fact]
        public void ListViewShowsTheStoredOptionOfEachKind()
        {
            using (new AdapterStub(Card))
            {
                Store(null, "FrameSync", 0, RegistryValueKind.DWord);
                Store("D3D", "SharpText", new byte[] { 1, 0, 0, 0 }, RegistryValueKind.Binary);
                Store("Glide", "TextureFilter", "trilinear", RegistryValueKind.String);
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    // Frame Sync's DWORD 0 shows as Off and Sharp Text's bytes 1,0,0,0 as Yes.
                    Assert.Equal(new[] { "Off", "Yes" }, Shown(form, "direct3dTreeView", "Direct3dListView"));
                    // The stored lowercase "trilinear" is shown as the option text Trilinear.
                    Assert.Equal(new[] { "Trilinear" }, Shown(form, "glideTreeView", "GlideListView"));
                    form.Close();
                });
            }
        }

        /// <summary>
        /// A value of another kind gives the starred default; no value and no default, the first.
        /// </summary>
        [Fact]
        public void ListViewFallsBackToTheDefaultThenTheFirstOption()
        {
            using (new AdapterStub(Card))
            {
                // The string "0" is not read as the number 0.
                Store(null, "FrameSync", "0", RegistryValueKind.String);
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    // Frame Sync falls back to its default On. Sharp Text has no value and no
                    // default, so it shows its first option, No.
                    Assert.Equal(new[] { "On", "No" }, Shown(form, "direct3dTreeView", "Direct3dListView"));
                    form.Close();
                });
            }
        }

        [Fact]
        public void DoubleClickEditsTheSettingOnOkOnly()
        {
            using (new AdapterStub(Card))
            {
                // With 0 stored, the edit dialog should open on option 0.
                Store(null, "FrameSync", 0, RegistryValueKind.DWord);
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    TreeView tree = Ui.Get<TreeView>(form, "direct3dTreeView");
                    // OnDoubleClick is protected, so it is raised through reflection. The checks
                    // below show that it edits node 0, Frame Sync.
                    MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    int selectedAtOpen = -1;
                    // The first dialog picks option 1 and confirms; the second picks option 0 and
                    // cancels.
                    Ui.OnModals(edit =>
                    {
                        ListBox options = Ui.Get<ListBox>(edit, "SelectListBox");
                        selectedAtOpen = options.SelectedIndex;
                        options.SelectedIndex = 1;
                        Ui.Click(edit, "OkButton");
                    }, edit =>
                    {
                        Ui.Get<ListBox>(edit, "SelectListBox").SelectedIndex = 0;
                        Ui.Click(edit, "CancelButton");
                    });

                    doubleClick.Invoke(tree, new object[] { EventArgs.Empty });
                    Assert.Equal(0, selectedAtOpen);
                    Assert.Equal(1, Entry(form, "direct3dTreeView", 0).currentIndex);
                    Assert.True(Entry(form, "direct3dTreeView", 0).Changed);
                    // Option 1 is displayed as On, since the stored 0 showed as Off.
                    Assert.Equal("On", Ui.Get<ListView>(form, "Direct3dListView").Items[0].Text);

                    doubleClick.Invoke(tree, new object[] { EventArgs.Empty });
                    // Cancel leaves the earlier choice of 1 untouched even though row 0 was
                    // selected.
                    Assert.Equal(1, Entry(form, "direct3dTreeView", 0).currentIndex);
                    form.Close();
                });
                // The form closed without Apply or OK, so the registry still holds the seeded 0.
                Assert.Equal(0, Stored(null, "FrameSync"));
            }
        }

        [Fact]
        public void ApplyWritesTheAaModeChosenOnEachTab()
        {
            using (new AdapterStub(Card))
            {
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    // Row 2 in the Direct3D list and row 3 in the Glide list.
                    Ui.Get<ListBox>(form, "d3dAaListBox").SelectedIndex = 2;
                    Ui.Get<ListBox>(form, "glideAaListBox").SelectedIndex = 3;
                    Ui.Click(form, "ApplyButton");
                    form.Close();
                });
                // Row 2 is stored as "3" and row 3 as "4", each under its own tab's subkey, one
                // above the row index for this card.
                Assert.Equal("3", Stored("D3D", "SSTH3_SLI_AA_CONFIGURATION"));
                Assert.Equal("4", Stored("Glide", "SSTH3_SLI_AA_CONFIGURATION"));
            }
        }

        [Fact]
        public void ApplyWritesEachChangedSettingInItsKindAndClearsTheFlags()
        {
            using (new AdapterStub(Card))
            {
                Store("Glide", "TextureFilter", "bilinear", RegistryValueKind.String);
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    // Node 0 option 0, node 1 option 1 and Glide option 2 exercise the DWORD,
                    // Boolean and "*" cases in one Apply.
                    Choose(form, "direct3dTreeView", 0, 0);
                    Choose(form, "direct3dTreeView", 1, 1);
                    Choose(form, "glideTreeView", 0, 2);
                    Ui.Click(form, "ApplyButton");
                    Assert.False(Entry(form, "direct3dTreeView", 0).Changed);
                    Assert.False(Entry(form, "glideTreeView", 0).Changed);
                    form.Close();
                });
                using (RegistryKey key = AdapterStub.Open(1))
                    Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("FrameSync"));
                Assert.Equal(0, Stored(null, "FrameSync"));
                // Sharp Text's second option is stored as the four bytes 1,0,0,0.
                Assert.Equal(new byte[] { 1, 0, 0, 0 }, Stored("D3D", "SharpText"));
                // Texture Filter's option 2 is "*", so Apply removes the seeded "bilinear" instead
                // of writing a string.
                Assert.Null(Stored("Glide", "TextureFilter"));
            }
        }

        [Fact]
        public void ApplyDeletesANumberOrBooleanSettingWhoseOptionIsStar()
        {
            // Turns the option list "0,1" into "0,*", so option 1 of both entries that use it
            // means delete.
            string folder = Ui.Settings("Star", x => x.Replace("<OptionValues>0,1</OptionValues>", "<OptionValues>0,*</OptionValues>"));
            using (new AdapterStub(Card))
            {
                Store(null, "FrameSync", 0, RegistryValueKind.DWord);
                Store("D3D", "SharpText", new byte[] { 1, 0, 0, 0 }, RegistryValueKind.Binary);
                Ui.Run(() =>
                {
                    // Opens with the edited file from its own folder instead of the shipped one.
                    MasterForm form = Ui.Open(folder);
                    Choose(form, "direct3dTreeView", 0, 1);
                    Choose(form, "direct3dTreeView", 1, 1);
                    Ui.Click(form, "ApplyButton");
                    form.Close();
                });
                Assert.Null(Stored(null, "FrameSync"));
                Assert.Null(Stored("D3D", "SharpText"));
            }
        }

        /// <summary>
        /// With the Glide key gone, Apply says so and keeps the setting pending for the next one.
        /// </summary>
        [Fact]
        public void ApplyReportsAndKeepsASettingItCouldNotWrite()
        {
            using (new AdapterStub(Card))
            {
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    // The Glide subkey is removed only after loading, so reading succeeds and just
                    // the write fails.
                    using (RegistryKey key = AdapterStub.Open(1))
                        key.DeleteSubKey("Glide");
                    Choose(form, "glideTreeView", 0, 0);
                    List<string> texts = new List<string>();
                    // Up to two message boxes are closed and their texts kept; the write error
                    // must be among them.
                    Ui.OnModals(Ui.CloseMessage(texts), Ui.CloseMessage(texts));
                    Ui.Click(form, "ApplyButton");
                    Assert.Contains("Error Writing TextureFilter", texts);
                    Assert.True(Entry(form, "glideTreeView", 0).Changed);

                    using (RegistryKey key = AdapterStub.Open(1))
                        key.CreateSubKey("Glide").Close();
                    // With the subkey back, the next Apply writes the still pending entry and
                    // clears its flag.
                    Ui.Click(form, "ApplyButton");
                    Assert.False(Entry(form, "glideTreeView", 0).Changed);
                    form.Close();
                });
                // Texture Filter's option 0 is stored as "bilinear".
                Assert.Equal("bilinear", Stored("Glide", "TextureFilter"));
            }
        }

        /// <summary>
        /// The names are private field names, matched case for case by Ui.Get, hence okButton next
        /// to ApplyButton.
        /// </summary>
        [Theory]
        [InlineData("okButton", true)]
        [InlineData("cancelButton", false)]
        public void OkWritesAndClosesCancelClosesWithoutWriting(string button, bool written)
        {
            using (new AdapterStub(Card))
            {
                Ui.Run(() =>
                {
                    MasterForm form = Ui.Open();
                    Choose(form, "direct3dTreeView", 0, 0);
                    Ui.Click(form, button);
                    // Either button disposes the form, so no Close call follows.
                    Assert.True(form.IsDisposed);
                });
                // The service stores no FrameSync, so a non-null value means OK wrote it.
                Assert.Equal(written, Stored(null, "FrameSync") != null);
                // The AA choice made at load is pending as well.
                Assert.Equal(written, Stored("D3D", "SSTH3_SLI_AA_CONFIGURATION") != null);
            }
        }
    }
}
