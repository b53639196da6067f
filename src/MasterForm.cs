/*
 * Edits graphics-driver registry values through a two-tab dialog, one tab for Direct3D entries and
 * one for Glide entries. LoadDataFromXML takes captions and entry definitions from the XML Prompts
 * block that matches the current culture, or LCID 1033, and tags a TreeNode with each
 * RegEntryData. GetAdapterInfo asks a local named-pipe server for the adapters, derives BaseKey
 * and builds the anti-aliasing entries from the static per-model tables. LoadRegValues drops
 * entries meant for other chips and reads current values; edits set Changed, and Ok or Apply write
 * those entries through SetRegValue. FormLoad runs these steps in order, since each one uses state
 * that the one before sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Threading;
using System.IO.Pipes;
using System.Security.Principal;
using Microsoft.Win32;
using System.Globalization;

namespace VoodooTools
{
    // Root class
    public class MasterForm : Form
    {
        /// <summary>
        /// Indexes into ChipStrings. BothChips selects the text that marks an entry as valid for
        /// every adapter; the other two are the values held in ChipId and AdapterData.ChipId.
        /// </summary>
        private const int BothChips = 0;
        private const int VSA100 = 1;
        private const int Voodoo3 = 2;

        /// <summary>
        /// Values of an entry's SubKeyId tag, also used to index TypeStrings. D3DKEY entries live
        /// directly under BaseKey; every other value is read and written under BaseKey plus the
        /// subkey name from TypeStrings, for example BaseKey\Glide for GLIDEKEY.
        /// </summary>
        private enum SubKeyIndex
        {
            D3DKEY = 0,
            D3D = 1,
            GLIDEKEY = 2,
            DEFAULT = 3
        }

        /// <summary>
        /// Values of an entry's KeyType tag. They pick the registry value kind in both GetRegValue
        /// and SetRegValue: Dword is a DWORD, String a string, and Boolean a 4-byte little-endian
        /// binary value.
        /// </summary>
        private enum KeyType
        {
            Dword = 0,
            String = 1,
            Boolean = 2
        }

        /// <summary>
        /// Briefly holds the pipe reply while the adapter count is parsed. After that it holds the
        /// selected adapter's path under HKEY_LOCAL_MACHINE, and every registry read and write is
        /// relative to it.
        /// </summary>
        private string BaseKey;
        /// <summary>
        /// Set by GetAdapterInfo when the selected adapter's description contains " 64Bit"; that
        /// marker and anything after it are cut from the key path.
        /// </summary>
        private bool is64Bit;
        /// <summary>
        /// Anti-aliasing captions from the matched Prompts block. GetAdapterInfo copies them into
        /// AdapterTable, so LoadXml has to run first or the AA list gets null captions.
        /// </summary>
        private string AAPrompt1;
        private string AAPrompt2;
        private string AAPrompt3;
        private string AAPrompt4;
        private string AAPrompt5;
        /// <summary>
        /// Tag of the node last selected in the Direct3D tree; the double-click editor works on
        /// this entry.
        /// </summary>
        private RegEntryData d3dSelectedData;
        private RegEntryData glideSelectedData;
        /// <summary>
        /// Button captions from the XML, also passed to SelectForm and EditEntryForm. They stay
        /// null if no Prompts block matched.
        /// </summary>
        private string OkText;
        private string CancelText;
        private string ApplyText;
        /// <summary>
        /// Anti-aliasing entries, built in code instead of from the XML; their option lists depend
        /// on the adapter model that GetAdapterInfo finds.
        /// </summary>
        private RegEntryData d3dAaData;
        private RegEntryData glideAaData;
        /// <summary>
        /// One row per adapter model, filled by GetAdapterInfo from the parallel static arrays
        /// below.
        /// </summary>
        private AdapterData[] AdapterTable;
        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage Direct3d;
        private TabPage Glide;
        private Button okButton;
        private Button cancelButton;
        private Panel direct3dSettingsPanel;
        private TreeView direct3dTreeView;
        private Panel d3dAaPanel;
        private ListBox d3dAaListBox;
        private Label d3dAaLabel;
        private Panel glideSettingsPanel;
        private TreeView glideTreeView;
        private Panel glideAaPanel;
        private ListBox glideAaListBox;
        private Label glideAaLabel;
        private Label direct3DAdapterLabel;
        private Label glideAdapterLabel;
        private ListView Direct3dListView;
        private ListView GlideListView;
        private Splitter splitter1;
        private Splitter splitter2;
        private Button ApplyButton;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Row of AdapterTable whose IdString occurs in the adapter's description, or -1 when none
        /// does. With -1, LoadRegValues keeps only the entries marked for every chip.
        /// </summary>
        private int CurrentAdapterTypeIndex = -1;
        /// <summary>
        /// Matched against each entry's ChipString text. The index is one of the three chip
        /// constants above, and element 0 keeps an entry for any adapter.
        /// </summary>
        private string[] ChipStrings = new string[] { "All", "VSA100", "Voodoo3" };

        /// <summary>
        /// Indexed by SubKeyIndex. The text prefixes tree labels and names the registry subkey, so
        /// D3DKEY and D3D entries share a label but differ in location.
        /// </summary>
        private static string[] TypeStrings = new string[] { "D3D", "D3D", "Glide", "Default" };
        /// <summary>
        /// IdString, ChipId, NumChips, DefaultAaMode and AaModeEntries are parallel arrays with one
        /// column per adapter model, and column i of each lands in AdapterTable[i]. A model is
        /// found by searching for its IdString inside the adapter description.
        /// </summary>
        private static string[] IdString = new string[] { "Velocity", "Voodoo 3", "Voodoo4 4000", "Voodoo4 4500", "Voodoo5 5000", "Voodoo5 5500", "Voodoo5 6000" };
        /// <summary>
        /// Chip constant per model; LoadRegValues turns it into ChipStrings text to filter entries.
        /// </summary>
        private static int[] ChipId = new int[] { Voodoo3, Voodoo3, VSA100, VSA100, VSA100, VSA100, VSA100 };
        private static int[] NumChips = new int[] { 1, 1, 1, 1, 2, 2, 4 };
        /// <summary>
        /// AA data value to preselect for each model; -1 matches no data string, so DefaultIndex
        /// stays -1.
        /// </summary>
        private static int[] DefaultAaMode = new int[] { -1, -1, 0, 0, 2, 2, 5 };
        /// <summary>
        /// Number of AA choices per model, which picks the case in GetAdapterInfo's switch; 0
        /// disables the AA list and its label.
        /// </summary>
        private static int[] AaModeEntries = new int[] { 0, 0, 2, 2, 4, 4, 5 };

        // Constructor
        public MasterForm()
        {
            InitializeComponent();

            // Reset here; GetAdapterInfo later sets BaseKey and is64Bit.
            is64Bit = false;
            BaseKey = null;
            
            d3dSelectedData = null;
            glideSelectedData = null;
            
            // Captions stay null until LoadDataFromXML finds a Prompts block for the language.
            OkText = null;
            CancelText = null;
            ApplyText = null;

            // The two AA entries name the same registry value but sit in different places:
            // SubKeyIndex D3D puts it under BaseKey\D3D and GLIDEKEY puts it under BaseKey\Glide.
            // Both are strings, and DefaultIndex -1 means there is no default until GetAdapterInfo
            // finds the model's default.
            d3dAaData = new RegEntryData();
            glideAaData = new RegEntryData();

            d3dAaData.RegKey = "SSTH3_SLI_AA_CONFIGURATION";
            d3dAaData.SubKeyIndex = (int)SubKeyIndex.D3D;
            d3dAaData.KeyType = (int)KeyType.String;
            d3dAaData.DefaultIndex = -1;
            
            glideAaData.RegKey = "SSTH3_SLI_AA_CONFIGURATION";
            glideAaData.SubKeyIndex = (int)SubKeyIndex.GLIDEKEY;
            glideAaData.KeyType = (int)KeyType.String;
            glideAaData.DefaultIndex = -1;

            // One slot per name in IdString. GetAdapterInfo fills each slot by index.
            AdapterTable = new AdapterData[IdString.Length];
        }

        // UI event handlers
        private void onOk(object sender, EventArgs e)
        {
            // Writes pending changes, then closes. A failed write shows a message in SetRegValue,
            // but the form still closes.
            saveChangedEntries();
            this.Close();
        }

        private void onCancel(object sender, EventArgs e)
        {
            // Closes without writing; every pending Changed flag is discarded with the form.
            this.Close();
        }

        private void FormLoad(object sender, EventArgs e)
        {
            // The steps run in a fixed order. The XML provides the tree entries, AA captions and
            // button texts that GetAdapterInfo and SelectForm use. GetAdapterInfo sets BaseKey and
            // CurrentAdapterTypeIndex, which LoadRegValues needs. A failed step only shows a
            // message, and loading goes on.
            if (LoadXml("VoodooTools.xml") == false)
            {
                MessageBox.Show("Error Loading VoodooTools.xml");
            }

            if (GetAdapterInfo() == false)
            {
                MessageBox.Show("Error No compatible Adapter");
            }

            LoadRegValues();

            // Selecting the first node up front fills the right-hand list and gives the
            // double-click editor an entry before the user clicks anything.
            if (this.direct3dTreeView.Nodes.Count > 0)
            {
                this.direct3dTreeView.SelectedNode = this.direct3dTreeView.Nodes[0];
                d3dSelectedData = (RegEntryData)this.direct3dTreeView.SelectedNode.Tag;
                updateD3dListView(d3dSelectedData);
            }
            if (this.glideTreeView.Nodes.Count > 0)
            {
                this.glideTreeView.SelectedNode = this.glideTreeView.Nodes[0];
                glideSelectedData = (RegEntryData)this.glideTreeView.SelectedNode.Tag;
                updateGlideListView(glideSelectedData);
            }
        }

        // Main methods
        // Try to load XML file for current locale then english
        private bool LoadXml(string FileName)
        {
            // Becomes true once a chunk in the first pass matches the current culture; it decides
            // whether the second pass runs.
            bool loaded = false;
            StreamReader sr = null;

            try
            {
                // First try to use localized Prompts
                sr = new StreamReader(FileName);
                // The validating reader wraps the text reader. Reading through the validator moves
                // the same underlying reader that ReadOuterXml uses below.
                XmlTextReader reader = new XmlTextReader(sr);
                XmlSchemaCollection sc = new XmlSchemaCollection();
            	// The schema path is relative, like the XML file name, so both are looked up from
            	// the process's current directory.
            	sc.Add(null, "VoodooToolsXML.xsd");
                XmlValidatingReader validator = new XmlValidatingReader(reader);
                // With no resolver, external references in the document are not fetched.
                validator.XmlResolver = null;
                validator.ValidationType = ValidationType.Schema;
                validator.Schemas.Add(sc);
                // With a handler attached, schema errors go to valHandler instead of throwing, so
                // an invalid file is still parsed.
                validator.ValidationEventHandler += new ValidationEventHandler(valHandler);

                // MoveToContent skips the declaration and whitespace, so reading starts at the
                // root element.
                reader.MoveToContent();              
                while (validator.Read())
                {
                    // ReadOuterXml consumes the current element whole. LoadDataFromXML then finds
                    // tags in that text by string position instead of walking XML nodes.
                    string xmlString = reader.ReadOuterXml();
                    if (LoadDataFromXML(xmlString, false) == true)
                    {
                        loaded = true;
                    }
                }
                // The validator and readers are closed before the file is reopened for the second
                // pass.
                validator.Close();
                reader.Close();
                sr.Close();

                // Then fall back to US English Prompts
                if (!loaded)
                {
            		// Same reading steps as the first pass, but useUS makes LoadDataFromXML
            		// compare against LCID 1033.
            		sr = new StreamReader(FileName);
            		reader = new XmlTextReader(sr);
                    sc = new XmlSchemaCollection();
                    sc.Add(null, "VoodooToolsXML.xsd");
            		validator = new XmlValidatingReader(reader);
                    validator.XmlResolver = null;
                    validator.ValidationType = ValidationType.Schema;
                    validator.Schemas.Add(sc);
                    validator.ValidationEventHandler += new ValidationEventHandler(valHandler);

            		reader.MoveToContent();
            		while(validator.Read())
            		{
                		string xmlString = reader.ReadOuterXml();
                        // The result is not checked here.
                        LoadDataFromXML(xmlString, true);
                        // Even if no errors when using US prompt, fall through
            		}
            		validator.Close();
            		reader.Close();
            		sr.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception in either pass ends loading: the stream is closed, the error is
                // shown, and false is returned so that FormLoad reports it too.
                if (sr != null)
                {
                    sr.Close();
                }
                MessageBox.Show("Error in Load Xml", e.Message);
                return false;
            }

            // Returns true even when no Prompts block matched in either pass. In that case the
            // trees stay empty and the designer captions remain.
            return true;
        }

        // In order to make this routine simpler to use the following Asumptions exist
        //
        // <RegEntries> will not cross language boundaries
        // <LanguageCode> will always be at the top of the <PROMPTS> block
        private bool LoadDataFromXML(string XmlString, bool useUS)
        {
            // An empty chunk has no Prompts block to offer.
            if (XmlString.Equals(""))
            {
                return false;
            }

            // search_start is where the next search for a Prompts block begins; the other two hold
            // the current block's bounds.
            int search_start = 0;
            int start_prompts = -1;
            int end_prompts = -1;

            // Each pass handles one Prompts block, and search_start moves past its closing tag. The
            // loop ends when no opening or closing tag is left.
            do
            {
                // Both tags are searched from search_start to the end of the string, and a block
                // is used only when both are found.
                start_prompts = XmlString.IndexOf("<Prompts>", search_start, XmlString.Length - search_start);
                end_prompts = XmlString.IndexOf("</Prompts>", search_start, XmlString.Length - search_start);

                if (start_prompts != -1 && end_prompts != -1)
                {
                    try
                    {
                        // Tags for this block are searched between search_start and the closing
                        // Prompts tag, so each tag must appear once per block, before that closing
                        // tag.
                        int start_lc = XmlString.IndexOf("<LanguageCode>", search_start, end_prompts - search_start);
                        int end_lc = XmlString.IndexOf("</LanguageCode>", search_start, end_prompts - search_start);
                        // The culture's LCID is compared with the block's code; useUS swaps in
                        // 1033, the US English LCID, for the second pass.
                        int currentLcId = Thread.CurrentThread.CurrentCulture.LCID;

                        if (useUS)
                        {
                            currentLcId = 1033;
                        }

                        // 14 is the length of "<LanguageCode>". For
                        // "<LanguageCode>0x0409</LanguageCode>", Lc is "0x0409", Xi is 0,
                        // LcIdString is "0409", and hex parsing gives 1033. The length Lc.Length -
                        // 2 only fits when "0x" starts the text.
                        string Lc = XmlString.Substring(start_lc + 14, end_lc - start_lc - 14);
                        int Xi = Lc.IndexOf("0x", 0, Lc.Length);
                        string LcIdString = Lc.Substring(Xi + 2, Lc.Length - 2);

                        // Only a block whose code equals the LCID is used. The method returns
                        // after the first such block, so later blocks with the same code are
                        // ignored.
                        if (int.Parse(LcIdString, NumberStyles.HexNumber) == currentLcId)
                        {
                            // Each caption is the text between its opening and closing tags, and
                            // the number added is the opening tag's length, 13 here for
                            // "<D3DTabTitle>". Tab page 0 is Direct3D and page 1 is Glide, as set
                            // in InitializeComponent.
                            int start_tabtitle = XmlString.IndexOf("<D3DTabTitle>", search_start, end_prompts - search_start);
                            int end_tabtitle = XmlString.IndexOf("</D3DTabTitle>", search_start, end_prompts - search_start);
                            tabControl.TabPages[0].Text = XmlString.Substring(start_tabtitle + 13, end_tabtitle - start_tabtitle -13);

                            start_tabtitle = XmlString.IndexOf("<GlideTabTitle>", search_start, end_prompts - search_start);
                            end_tabtitle = XmlString.IndexOf("</GlideTabTitle>", search_start, end_prompts - search_start);
                            tabControl.TabPages[1].Text = XmlString.Substring(start_tabtitle + 15, end_tabtitle - start_tabtitle - 15);

                            int start_d3d_aa_label = XmlString.IndexOf("<D3DAALabel>", search_start, end_prompts - search_start);
                            int end_d3d_aa_label = XmlString.IndexOf("</D3DAALabel>", search_start, end_prompts - search_start);
                            d3dAaLabel.Text = XmlString.Substring(start_d3d_aa_label + 12, end_d3d_aa_label - start_d3d_aa_label - 12);

                            int start_glide_aa_label = XmlString.IndexOf("<GlideAALabel>", search_start, end_prompts - search_start);
                            int end_glide_aa_label = XmlString.IndexOf("</GlideAALabel>", search_start, end_prompts - search_start);
                            glideAaLabel.Text = XmlString.Substring(start_glide_aa_label + 14, end_glide_aa_label - start_glide_aa_label - 14);


                            // The five AA captions are only stored here; GetAdapterInfo maps them
                            // to AA modes for each model.
                            int start_aa_prompt = XmlString.IndexOf("<AAPrompt1>", search_start, end_prompts - search_start);
                            int end_aa_prompt = XmlString.IndexOf("</AAPrompt1>", search_start, end_prompts - search_start);
                            AAPrompt1 = XmlString.Substring(start_aa_prompt + 11, end_aa_prompt - start_aa_prompt - 11);

                            start_aa_prompt = XmlString.IndexOf("<AAPrompt2>", search_start, end_prompts - search_start);
                            end_aa_prompt = XmlString.IndexOf("</AAPrompt2>", search_start, end_prompts - search_start);
                            AAPrompt2 = XmlString.Substring(start_aa_prompt + 11, end_aa_prompt - start_aa_prompt - 11);

                            start_aa_prompt = XmlString.IndexOf("<AAPrompt3>", search_start, end_prompts - search_start);
                            end_aa_prompt = XmlString.IndexOf("</AAPrompt3>", search_start, end_prompts - search_start);
                            AAPrompt3 = XmlString.Substring(start_aa_prompt + 11, end_aa_prompt - start_aa_prompt - 11);

                            start_aa_prompt = XmlString.IndexOf("<AAPrompt4>", search_start, end_prompts - search_start);
                            end_aa_prompt = XmlString.IndexOf("</AAPrompt4>", search_start, end_prompts - search_start);
                            AAPrompt4 = XmlString.Substring(start_aa_prompt + 11, end_aa_prompt - start_aa_prompt - 11);

                            start_aa_prompt = XmlString.IndexOf("<AAPrompt5>", search_start, end_prompts - search_start);
                            end_aa_prompt = XmlString.IndexOf("</AAPrompt5>", search_start, end_prompts - search_start);
                            AAPrompt5 = XmlString.Substring(start_aa_prompt + 11, end_aa_prompt - start_aa_prompt - 11);


                            // The title also becomes SelectForm's caption in GetAdapterInfo.
                            int start_ws = XmlString.IndexOf("<Title>", search_start, end_prompts - search_start);
                            int end_ws = XmlString.IndexOf("</Title>", search_start, end_prompts - search_start);
                            this.Text = XmlString.Substring(start_ws + 7, end_ws - start_ws - 7);
                    

                            // The texts are kept in fields as well as put on the buttons, because
                            // the dialogs opened later take them as arguments.
                            start_ws = XmlString.IndexOf("<OkText>", search_start, end_prompts - search_start);
                            end_ws = XmlString.IndexOf("</OkText>", search_start, end_prompts - search_start);
                            OkText = XmlString.Substring(start_ws + 8, end_ws - start_ws - 8);
                            this.okButton.Text = OkText;

                            start_ws = XmlString.IndexOf("<CancelText>", search_start, end_prompts - search_start);
                            end_ws = XmlString.IndexOf("</CancelText>", search_start, end_prompts - search_start);
                            CancelText = XmlString.Substring(start_ws + 12, end_ws - start_ws - 12);
                            this.cancelButton.Text = CancelText;

                            start_ws = XmlString.IndexOf("<ApplyText>", search_start, end_prompts - search_start);
                            end_ws = XmlString.IndexOf("</ApplyText>", search_start, end_prompts - search_start);
                            ApplyText = XmlString.Substring(start_ws + 11, end_ws - start_ws - 11);
                            this.ApplyButton.Text = ApplyText;

                            // Counts the closing RegEntries tags inside the block, stepping one
                            // character past each hit so the next search moves on. The count only
                            // decides whether any entry is parsed.
                            int entry_count = 0;
                            int tempIndex = search_start;
                            while (tempIndex != -1)
                            {
                                tempIndex = XmlString.IndexOf("</RegEntries>", tempIndex, end_prompts - tempIndex);
                                if (tempIndex != -1)
                                {
                                    tempIndex++;
                                    entry_count++;
                                }
                            }

                            if (entry_count > 0)
                            {
                                int end_entry = 0;
                                tempIndex = search_start;
                                if (tempIndex != -1)
                                {
                                    while (tempIndex != -1)
                                    {
                                        // Each pass finds the next opening RegEntries tag;
                                        // tempIndex moves one character past it at the bottom of
                                        // the loop.
                                        tempIndex = XmlString.IndexOf("<RegEntries>", tempIndex, end_prompts - tempIndex);
                                        if (tempIndex != -1)
                                        {
                                            // end_entry is only checked for presence. The child
                                            // tags are searched from the entry's start to the end
                                            // of the Prompts block, so every entry needs all of
                                            // its child tags, or the search picks up the next
                                            // entry's tag.
                                            end_entry = XmlString.IndexOf("</RegEntries>", tempIndex, end_prompts - tempIndex);

                                            if ((end_entry != -1) && (tempIndex != -1))
                                            {
                                                RegEntryData tempRegEntry = new RegEntryData();

                                                int start_regkey = XmlString.IndexOf("<RegKey>", tempIndex, end_prompts - tempIndex);
                                                int end_regkey = XmlString.IndexOf("</RegKey>", tempIndex, end_prompts - tempIndex);
                                                // Each number added is the opening tag's length, for
                                                // example 8 for "<RegKey>".
                                                tempRegEntry.RegKey = XmlString.Substring(start_regkey + 8, end_regkey - start_regkey - 8);

                                                int start_subkeyindex = XmlString.IndexOf("<SubKeyId>", tempIndex, end_prompts - tempIndex);
                                                int end_subkeyindex = XmlString.IndexOf("</SubKeyId>", tempIndex, end_prompts - tempIndex);
                                                // SubKeyId must be 0 to 3, because it indexes
                                                // TypeStrings when the node label is built. Any
                                                // other value throws, and the catch below ends this
                                                // block.
                                                tempRegEntry.SubKeyIndex = int.Parse(XmlString.Substring(start_subkeyindex + 10, end_subkeyindex - start_subkeyindex - 10));

                                                int start_keytype = XmlString.IndexOf("<KeyType>", tempIndex, end_prompts - tempIndex);
                                                int end_keytype = XmlString.IndexOf("</KeyType>", tempIndex, end_prompts - tempIndex);
                                                tempRegEntry.KeyType = int.Parse(XmlString.Substring(start_keytype + 9, end_keytype - start_keytype - 9));

                                                int start_numentries = XmlString.IndexOf("<NumEntries>", tempIndex, end_prompts - tempIndex);
                                                int end_numentries = XmlString.IndexOf("</NumEntries>", tempIndex, end_prompts - tempIndex);
                                                // NumEntries fixes the size of both Prompts and
                                                // Data; items past that count in the comma lists are
                                                // ignored.
                                                tempRegEntry.NumberOfOptions = int.Parse(XmlString.Substring(start_numentries + 12, end_numentries - start_numentries - 12));

                                                string tempString;

                                                int start_string = XmlString.IndexOf("<OptionString>", tempIndex, end_prompts - tempIndex);
                                                int end_string = XmlString.IndexOf("</OptionString>", tempIndex, end_prompts - tempIndex);
                                                tempString = XmlString.Substring(start_string + 14, end_string - start_string - 14);

                                                int iSubstr = 0;
                                                int iSubstrEnd = 0;
                                                int itempDataIndex = 0;

                                                // With NumEntries 0 both lists stay empty and
                                                // neither split loop runs.
                                                tempRegEntry.Prompts = new string[tempRegEntry.NumberOfOptions];

                                                // Splits OptionString on commas, with no trimming.
                                                // For "Off,*On" and NumEntries 2, the first pass
                                                // gives "Off" and moves iSubstr to 4; the second
                                                // finds no comma, takes "*On" to the end, and the
                                                // count stops the loop. If there are fewer items
                                                // than NumEntries, iSubstrEnd never becomes -1, so
                                                // the last item is repeated into the remaining
                                                // slots.
                                                while (iSubstrEnd != -1 && itempDataIndex < tempRegEntry.NumberOfOptions)
                                                {
                                                    iSubstrEnd = tempString.IndexOf(",", iSubstr, tempString.Length - iSubstr);
                                                    if (iSubstrEnd != -1)
                                                    {
                                                        tempRegEntry.Prompts[itempDataIndex++] = tempString.Substring(iSubstr, iSubstrEnd - iSubstr);
                                                        iSubstr = iSubstrEnd + 1;
                                                    }
                                                    else
                                                    {
                                                    	// With no comma left, the rest of the string is the
                                                    	// last item.
                                                    	iSubstrEnd = tempString.Length;
                                                        tempRegEntry.Prompts[itempDataIndex++] = tempString.Substring(iSubstr, iSubstrEnd - iSubstr);
                                                    }
                                                }

                                                int itemp, ifind;
                                                // A leading '*' marks the default option and is
                                                // stripped: "*On" at index 1 sets DefaultIndex to 1
                                                // and the prompt to "On". When several options carry
                                                // it, the last one wins.
                                                for (itemp = 0; itemp < itempDataIndex; itemp++)
                                                {
                                                    ifind = tempRegEntry.Prompts[itemp].IndexOf('*');
                                                    if (ifind == 0)
                                                    {
                                                        tempRegEntry.DefaultIndex = itemp;
                                                        tempRegEntry.Prompts[itemp] = tempRegEntry.Prompts[itemp].Substring(ifind + 1);
                                                    }
                                                }

                                                // OptionValues is split the same way and lines up
                                                // with Prompts by position. These strings are
                                                // compared with the registry text in GetRegValue,
                                                // and the value "*" makes SetRegValue delete the
                                                // registry value.
                                                int start_datastring = XmlString.IndexOf("<OptionValues>", tempIndex, end_prompts - tempIndex);
                                                int end_datastring = XmlString.IndexOf("</OptionValues>", tempIndex, end_prompts - tempIndex);
                                                tempString = XmlString.Substring(start_datastring + 14, end_datastring - start_datastring - 14);

                                                iSubstr = 0;
                                                iSubstrEnd = 0;
                                                tempRegEntry.Data = new string[tempRegEntry.NumberOfOptions];
                                                itempDataIndex = 0;
                                                while (iSubstrEnd != -1 && itempDataIndex < tempRegEntry.NumberOfOptions)
                                                {
                                                    iSubstrEnd = tempString.IndexOf(",", iSubstr, tempString.Length - iSubstr);
                                                    if (iSubstrEnd != -1)
                                                    {
                                                        tempRegEntry.Data[itempDataIndex++] = tempString.Substring(iSubstr, iSubstrEnd - iSubstr);
                                                        iSubstr = iSubstrEnd + 1;
                                                    }
                                                    else
                                                    {
                                                        iSubstrEnd = tempString.Length;
                                                        tempRegEntry.Data[itempDataIndex++] = tempString.Substring(iSubstr, iSubstrEnd - iSubstr);
                                                    }
                                                }

                                                // ChipString text is matched against ChipStrings in
                                                // LoadRegValues to keep or drop the entry.
                                                int start_ChipString = XmlString.IndexOf("<ChipString>", tempIndex, end_prompts - tempIndex);
                                                int end_ChipString = XmlString.IndexOf("</ChipString>", tempIndex, end_prompts - tempIndex);
                                                tempRegEntry.ChipType = XmlString.Substring(start_ChipString + 12, end_ChipString - start_ChipString - 12);

                                                int start_KeyString = XmlString.IndexOf("<KeyTitle>", tempIndex, end_prompts - tempIndex);
                                                int end_KeyString = XmlString.IndexOf("</KeyTitle>", tempIndex, end_prompts - tempIndex);
                                                tempRegEntry.KeyTitle = XmlString.Substring(start_KeyString + 10, end_KeyString - start_KeyString - 10);

                                                // The label joins the subkey text and the title; for
                                                // example, SubKeyId 2 with KeyTitle "Gamma" gives
                                                // "Glide\Gamma".
                                                string nodeString = TypeStrings[tempRegEntry.SubKeyIndex] + "\\" + tempRegEntry.KeyTitle;
                                                TreeNode tn = new TreeNode(nodeString, -1, -1);
                                                tn.Tag = tempRegEntry;

                                                // Entries with SubKeyId 0, 1 or 3 go to the Direct3D
                                                // tree and 2 goes to the Glide tree. The tag carries
                                                // the RegEntryData to every later step.
                                                switch (tempRegEntry.SubKeyIndex)
                                                {
                                                    case (int)SubKeyIndex.D3DKEY:
                                                    case (int)SubKeyIndex.D3D:
                                                    case (int)SubKeyIndex.DEFAULT:
                                                        direct3dTreeView.Nodes.Add(tn);
                                                        break;
                                                    case (int)SubKeyIndex.GLIDEKEY:
                                                        glideTreeView.Nodes.Add(tn);
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                        // Stepping past the found tag keeps the next search from
                                        // finding the same entry again.
                                        if (tempIndex != -1)
                                        {
                                            tempIndex++;
                                        }
                                    }
                                }
                            }
                            // Successfully parsed all registry entries in XML file
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        // A parse error shows a message and abandons the rest of this block. Nodes
                        // already added stay, and the loop goes on to the next Prompts block.
                        MessageBox.Show("Error Paring Xml Data", e.Message);
                    }
                }
                search_start = end_prompts + 1;
            }
            while (start_prompts != -1 && end_prompts != -1);


            // Did not find any prompts with the requested language code
            return false;
        }

        private void LoadRegValues()
        {
            // A node can't be removed while foreach walks the collection, so each pass removes at
            // most one node and restarts, until a pass removes nothing.
            bool removed;
            // Clean out trees that don't apply to this adapter and reg keys we've already used
            do
            {
                removed = false;
                // Handle Direct3d entries
                foreach (TreeNode tn in direct3dTreeView.Nodes)
                {
                    RegEntryData data = (RegEntryData)tn.Tag;

                    // A node stays if its ChipType is the any-chip text or the chip text of the
                    // matched model. For example, model row 4 has ChipId 1, so entries tagged
                    // ChipStrings[1] or ChipStrings[0] stay. With no matched model, only any-chip
                    // entries stay.
                    if ((data.ChipType != ChipStrings[BothChips]) &&
                        ((CurrentAdapterTypeIndex == -1) || (data.ChipType != ChipStrings[AdapterTable[CurrentAdapterTypeIndex].ChipId])))
                    {
                        direct3dTreeView.Nodes.Remove(tn);
                        removed = true;
                        break;
                    }
                }
            }
            while (removed);

            // Registry values are read only after filtering, so dropped entries never touch the
            // registry.
            foreach (TreeNode tn in direct3dTreeView.Nodes)
            {
                RegEntryData data = (RegEntryData)tn.Tag;
                GetRegValue(data);
            }

            // Same filter for the Glide tree.
            do
            {
                removed = false;
                // Handle Glide entries
                foreach (TreeNode tn in glideTreeView.Nodes)
                {
                    RegEntryData data = (RegEntryData)tn.Tag;

                    if ((data.ChipType != ChipStrings[BothChips]) &&
                        ((CurrentAdapterTypeIndex == -1) || (data.ChipType != ChipStrings[AdapterTable[CurrentAdapterTypeIndex].ChipId])))
                    {
                        glideTreeView.Nodes.Remove(tn);
                        removed = true;
                        break;
                    }
                }
            }
            while (removed);

            foreach (TreeNode tn in glideTreeView.Nodes)
            {
                RegEntryData data = (RegEntryData)tn.Tag;
                GetRegValue(data);
            }

            // Get values for anti-aliasing
            GetRegValue(d3dAaData);
            // Items are added in Prompts order, so a list index is also an index into Data;
            // d3dOnSelectionChanged relies on this.
            for (int i = 0; i < d3dAaData.NumberOfOptions; i++)
            {
                d3dAaListBox.Items.Add(d3dAaData.Prompts[i]);
            }
            // Preselects the registry's current option, else the model's default, else the first
            // option. SetSelected raises SelectedIndexChanged, so d3dOnSelectionChanged marks the
            // entry Changed and the next Ok or Apply writes it.
            if (d3dAaData.NumberOfOptions > 0)
            {
                if (d3dAaData.currentIndex != -1)
                {
                    d3dAaListBox.SetSelected(d3dAaData.currentIndex, true);
                }
                else
                {
                    if (d3dAaData.DefaultIndex != -1)
                    {
                        d3dAaListBox.SetSelected(d3dAaData.DefaultIndex, true);
                    }
                    else
                    {
                        d3dAaListBox.SetSelected(0, true);
                    }
                }
            }

            // The Glide AA entry gets the same read, fill and preselect steps.
            GetRegValue(glideAaData);
            for (int i = 0; i < glideAaData.NumberOfOptions; i++)
            {
                glideAaListBox.Items.Add(glideAaData.Prompts[i]);
            }
            if (glideAaData.NumberOfOptions > 0)
            {
                if (glideAaData.currentIndex != -1)
                {
                    glideAaListBox.SetSelected(glideAaData.currentIndex, true);
                }
                else
                {
                    if (glideAaData.DefaultIndex != -1)
                    {
                        glideAaListBox.SetSelected(glideAaData.DefaultIndex, true);
                    }
                    else
                    {
                        glideAaListBox.SetSelected(0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the validating reader for each schema problem; reading continues after it
        /// returns. It shows a box only when the sender's type name is exactly "MasterForm".
        /// </summary>
        private static void valHandler(Object sender, ValidationEventArgs e)
        {
            if (sender.GetType().ToString() == "MasterForm")
            {
                MessageBox.Show((MasterForm)sender, "XML file Validation failed: " + e.Message);
            }
        }

        // Query Adapter for Info
        private bool GetAdapterInfo()
		{
			// Talks to a local pipe server in two stages: the base pipe reports how many adapters
			// there are, and pipe N, counted from 1, describes adapter N. The chosen description
			// yields BaseKey, and the adapter's registry string picks the model row that drives
			// the AA entries. SelectIndex stays 0 when only one adapter is reported.
			int AdapterCount = 0;
            int SelectIndex = 0;

            // Connects to a pipe on the local machine (".") and allows the server to impersonate
            // the client.
            NamedPipeClientStream npcs = new NamedPipeClientStream(".", "TeltevoAdapterDataPipe", PipeDirection.InOut, System.IO.Pipes.PipeOptions.None, TokenImpersonationLevel.Impersonation);
            StreamWriter sw = new StreamWriter(npcs);
            StreamReader sr = new StreamReader(npcs);

            // Connect to the pipe, or give up when the service does not answer within 5 seconds.
            try
            {
                // A timeout returns false, which FormLoad reports before loading goes on without a
                // BaseKey.
                npcs.Connect(5000);
            }
            catch (TimeoutException)
            {
                return false;
            }
            // AutoFlush pushes each WriteLine onto the pipe at once instead of holding it in the
            // writer's buffer.
            sw.AutoFlush = true;

            // Read from server the number of TELTEVO enabled Cards in the system
            if (sr.ReadLine() == "TeltevoAdapterServer")
            {
                // The server must open with its expected greeting line; only then does the client
                // answer and read the reply. Any other first line leaves AdapterCount at 0.
                sw.WriteLine("\r\n");
                char[] reply = new char[512];
                // One Read of at most 512 characters is taken as the whole reply.
                int count = sr.Read(reply, 0, reply.Length);
                BaseKey = new string(reply, 0, count);
                // The count sits between ": " and the first line break. For a reply such as
                // "Count: 2\r\n", the substring is "2" and AdapterCount becomes 2.
                int countStart = BaseKey.IndexOf(": ");
                int countEnd = BaseKey.IndexOf("\r\n");
                if (countStart != -1)
                {
                    BaseKey = BaseKey.Substring(countStart + 2, countEnd - countStart - 2);
                    AdapterCount = int.Parse(BaseKey);
                }
            }
            // The count pipe is closed before the per-adapter pipes are opened.
            npcs.Close();

            // For each adapter, fullText keeps the whole description and shortText keeps the part
            // shown in SelectForm.
            string[] fullText = new string[AdapterCount];
            string[] shortText = new string[AdapterCount];
            int keyIndex = -1;

            // Read from server information on each TELTEVO enabled Cards in the system
            for (int i = 0; i < AdapterCount; i++)
            {
                // Adapter pipes are numbered from 1, so adapter i is read from the base pipe name
                // plus i + 1.
                string pipeName = "TeltevoAdapterDataPipe" + (i + 1);
                npcs = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, System.IO.Pipes.PipeOptions.None, TokenImpersonationLevel.Impersonation);
                sw = new StreamWriter(npcs);
                sr = new StreamReader(npcs);

                try
                {
                    // A timeout on any adapter pipe ends the method with false, and the replies
                    // already read are discarded.
                    npcs.Connect(5000);
                }
                catch (TimeoutException)
                {
                    return false;
                }
                sw.AutoFlush = true;

                if (sr.ReadLine() == "TeltevoAdapterServer")
                {
                    sw.WriteLine("\r\n");
                    char[] reply = new char[512];
                    int count = sr.Read(reply, 0, reply.Length);
                    // The last two characters of the reply, its line break, are dropped.
                    fullText[i] = new string(reply, 0, count - 2);

                    // The description must contain "Key:"; the text before it is what the user
                    // chooses from.
                    keyIndex = fullText[i].IndexOf("Key:");
                    shortText[i] = fullText[i].Substring(0, keyIndex);
                }
                npcs.Close();
            }

            // No adapter was reported, so there is no key to work with.
            if (AdapterCount == 0)
            {
                return false;
            }

            // With several adapters the user picks one by its short text; cancelling ends the
            // method with false.
            if (AdapterCount > 1)
            {
                SelectForm sf = new SelectForm(this.Text, OkText, CancelText, shortText);
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    SelectIndex = sf.GetSelected();
                }
                else
                {
                    return false;
                }
            }
            // The key path follows the machine-hive prefix, which is accepted in either of two
            // spellings.
            keyIndex = fullText[SelectIndex].IndexOf("\\REGISTRY\\Machine\\");
            if (keyIndex == -1)
            {
                keyIndex = fullText[SelectIndex].IndexOf("\\Registry\\Machine\\");
            }
            
            // A " 64Bit" marker ends the key path; without it, the path runs to the end of the
            // text. For "...Key: \Registry\Machine\System\Cfg\0000 64Bit", keyIndex points at the
            // prefix's first backslash, index64 at the space, and BaseKey becomes
            // "System\Cfg\0000".
            int index64 = fullText[SelectIndex].IndexOf(" 64Bit");
            if (index64 != -1)
            {
                is64Bit = true;
                
            }
            else
            {
                index64 = fullText[SelectIndex].Length;
            }

            // Get subkey path from driver info string
            BaseKey = fullText[SelectIndex].Substring(keyIndex + 18, index64 - keyIndex - 18); // Length of "\Registry\Machine\"
            if (BaseKey == null)
            {
                return false;
            }

            // Get information on the adapter from registry
            RegistryKey cKey = null;
            // The key is opened for writing, so a user without write access ends up in the catch
            // below.
            try
            {
                string AdapterString = "";
                cKey = Registry.LocalMachine.OpenSubKey(BaseKey,true);
                // The adapter description is used only when it is stored as binary. Any other kind
                // leaves the labels, AdapterTable and CurrentAdapterTypeIndex untouched.
                object o = cKey.GetValue("HardwareInformation.AdapterString", "Error");
                RegistryValueKind rvk = cKey.GetValueKind("HardwareInformation.AdapterString");
                if (rvk == RegistryValueKind.Binary)
                {
                    // The binary value holds 2-byte characters ending in a 2-byte null. Each even
                    // byte, the low byte, is kept and the last two bytes are skipped: bytes 41 00
                    // 42 00 00 00 give 2 characters, "AB". Characters wider than one byte lose
                    // their high byte.
                    char[] tempChar = new char[((byte[])o).Length / 2 - 1];

                    // Strip off NULL characters
                    for (byte i = 0; i < ((byte[])o).Length - 2; i++)
                    {

                        if (i % 2 == 0)
                        {
                            tempChar[i / 2] = (char)((byte[])o)[i];
                        }
                    }

                    // Convert to string
                    AdapterString = new string(tempChar);
            
                    direct3DAdapterLabel.Text = AdapterString;
                    glideAdapterLabel.Text = AdapterString;

                    // Initialize the adapter lookup table
                    for (int i = 0; i < IdString.Length; i++)
                    {
                        AdapterTable[i].IdString = IdString[i];
                        AdapterTable[i].ChipId = ChipId[i];
                        AdapterTable[i].NumChips = NumChips[i];
                        AdapterTable[i].DefaultAaMode = DefaultAaMode[i];
                        AdapterTable[i].AaModeEntries = AaModeEntries[i];

                        // AaModeEntries picks the caption and data pairs, and the data strings are
                        // what gets written to the registry. With 4, the pairs are AAPrompt2/"0",
                        // AAPrompt1/"2", AAPrompt3/"3" and AAPrompt4/"4". With 2, they are
                        // AAPrompt1/"0" and AAPrompt3/"1". With 5, the data run
                        // "0","5","6","7","8".
                        switch (AaModeEntries[i])
                        {
                            case 0:
                                AdapterTable[i].AaModeString1 = "";
                                AdapterTable[i].AaModeData1 = "";
                                AdapterTable[i].AaModeString2 = "";
                                AdapterTable[i].AaModeData2 = "";
                                AdapterTable[i].AaModeString3 = "";
                                AdapterTable[i].AaModeData3 = "";
                                AdapterTable[i].AaModeString4 = "";
                                AdapterTable[i].AaModeData4 = "";
                                AdapterTable[i].AaModeString5 = "";
                                AdapterTable[i].AaModeData5 = "";
                                break;
                            case 2:
                                AdapterTable[i].AaModeString1 = AAPrompt1;
                                AdapterTable[i].AaModeData1 = "0";
                                AdapterTable[i].AaModeString2 = AAPrompt3;
                                AdapterTable[i].AaModeData2 = "1";
                                AdapterTable[i].AaModeString3 = "";
                                AdapterTable[i].AaModeData3 = "";
                                AdapterTable[i].AaModeString4 = "";
                                AdapterTable[i].AaModeData4 = "";
                                AdapterTable[i].AaModeString5 = "";
                                AdapterTable[i].AaModeData5 = "";
                                break;
                            case 4:
                                AdapterTable[i].AaModeString1 = AAPrompt2;
                                AdapterTable[i].AaModeData1 = "0";
                                AdapterTable[i].AaModeString2 = AAPrompt1;
                                AdapterTable[i].AaModeData2 = "2";
                                AdapterTable[i].AaModeString3 = AAPrompt3;
                                AdapterTable[i].AaModeData3 = "3";
                                AdapterTable[i].AaModeString4 = AAPrompt4;
                                AdapterTable[i].AaModeData4 = "4";
                                AdapterTable[i].AaModeString5 = "";
                                AdapterTable[i].AaModeData5 = "";
                                break;
                            case 5:
                                AdapterTable[i].AaModeString1 = AAPrompt2;
                                AdapterTable[i].AaModeData1 = "0";
                                AdapterTable[i].AaModeString2 = AAPrompt1;
                                AdapterTable[i].AaModeData2 = "5";
                                AdapterTable[i].AaModeString3 = AAPrompt3;
                                AdapterTable[i].AaModeData3 = "6";
                                AdapterTable[i].AaModeString4 = AAPrompt4;
                                AdapterTable[i].AaModeData4 = "7";
                                AdapterTable[i].AaModeString5 = AAPrompt5;
                                AdapterTable[i].AaModeData5 = "8";
                                break;
                            default:
                                break;
                        }

                    }

                    // Every row is tested and there is no break, so if several IdStrings occur in
                    // the description, the last matching row wins.
                    for (int i = 0; i < IdString.Length; i++)
                    {
                        if (AdapterString.IndexOf(AdapterTable[i].IdString, 0) != -1)
                        {
                            CurrentAdapterTypeIndex = i;

                            // Update d3d aa settings
                            d3dAaData.NumberOfOptions = AdapterTable[i].AaModeEntries;

                            // A model with no AA modes disables the list and its label.
                            if (d3dAaData.NumberOfOptions == 0)
                            {
                                d3dAaListBox.Enabled = false;
                                d3dAaLabel.Enabled = false;
                            }

                            // Copies the row's first N pairs into Prompts and Data; counts 0 and 1
                            // leave both arrays as they were.
                            switch (d3dAaData.NumberOfOptions)
                            {
                                case 2: 
                                    d3dAaData.Prompts = new string[2]; 
                                    d3dAaData.Data = new string[2];
                                    d3dAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    d3dAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    d3dAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    d3dAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    break;
                                case 4: 
                                    d3dAaData.Prompts = new string[4]; 
                                    d3dAaData.Data = new string[4];
                                    d3dAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    d3dAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    d3dAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    d3dAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    d3dAaData.Prompts[2] = AdapterTable[i].AaModeString3;
                                    d3dAaData.Data[2] = AdapterTable[i].AaModeData3;
                                    d3dAaData.Prompts[3] = AdapterTable[i].AaModeString4;
                                    d3dAaData.Data[3] = AdapterTable[i].AaModeData4;
                                    break;
                                case 5: 
                                    d3dAaData.Prompts = new string[5]; 
                                    d3dAaData.Data = new string[5];
                                    d3dAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    d3dAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    d3dAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    d3dAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    d3dAaData.Prompts[2] = AdapterTable[i].AaModeString3;
                                    d3dAaData.Data[2] = AdapterTable[i].AaModeData3;
                                    d3dAaData.Prompts[3] = AdapterTable[i].AaModeString4;
                                    d3dAaData.Data[3] = AdapterTable[i].AaModeData4;
                                    d3dAaData.Prompts[4] = AdapterTable[i].AaModeString5;
                                    d3dAaData.Data[4] = AdapterTable[i].AaModeData5;
                                    break;
                                case 0: break;
                                case 1: break;
                            }

                            // The default is the option whose data equals DefaultAaMode as text.
                            // Row 6 has DefaultAaMode 5 and data "0","5","6","7","8", which gives
                            // DefaultIndex 1; row 2 has 0 with data "0","1", which gives 0.
                            for (int j = 0; j < d3dAaData.NumberOfOptions; j++)
                            {
                                if (d3dAaData.Data[j] == AdapterTable[i].DefaultAaMode.ToString())
                                {
                                    d3dAaData.DefaultIndex = j;
                                }
                            }

                            // Update glide aa settings
                            glideAaData.NumberOfOptions = AdapterTable[i].AaModeEntries;

                            // The Glide AA entry is built the same way from the same row.
                            if (glideAaData.NumberOfOptions == 0)
                            {
                                glideAaListBox.Enabled = false;
                                glideAaLabel.Enabled = false;
                            }

                            switch (glideAaData.NumberOfOptions)
                            {
                                case 2: 
                                    glideAaData.Prompts = new string[2]; 
                                    glideAaData.Data = new string[2];
                                    glideAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    glideAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    glideAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    glideAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    break;
                                case 4: 
                                    glideAaData.Prompts = new string[4]; 
                                    glideAaData.Data = new string[4];
                                    glideAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    glideAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    glideAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    glideAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    glideAaData.Prompts[2] = AdapterTable[i].AaModeString3;
                                    glideAaData.Data[2] = AdapterTable[i].AaModeData3;
                                    glideAaData.Prompts[3] = AdapterTable[i].AaModeString4;
                                    glideAaData.Data[3] = AdapterTable[i].AaModeData4;
                                    break;
                                case 5: 
                                    glideAaData.Prompts = new string[5]; 
                                    glideAaData.Data = new string[5];
                                    glideAaData.Prompts[0] = AdapterTable[i].AaModeString1;
                                    glideAaData.Data[0] = AdapterTable[i].AaModeData1;
                                    glideAaData.Prompts[1] = AdapterTable[i].AaModeString2;
                                    glideAaData.Data[1] = AdapterTable[i].AaModeData2;
                                    glideAaData.Prompts[2] = AdapterTable[i].AaModeString3;
                                    glideAaData.Data[2] = AdapterTable[i].AaModeData3;
                                    glideAaData.Prompts[3] = AdapterTable[i].AaModeString4;
                                    glideAaData.Data[3] = AdapterTable[i].AaModeData4;
                                    glideAaData.Prompts[4] = AdapterTable[i].AaModeString5;
                                    glideAaData.Data[4] = AdapterTable[i].AaModeData5;
                                    break;
                                case 0: break;
                                case 1: break;
                            }

                            for (int j = 0; j < glideAaData.NumberOfOptions; j++)
                            {
                                if (glideAaData.Data[j] == AdapterTable[i].DefaultAaMode.ToString())
                                {
                                    glideAaData.DefaultIndex = j;
                                }
                            }

                        }

                    }
                }
                cKey.Close();
            }
            catch (Exception e)
            {
                // A registry failure shows a message, but the method still returns true, so
                // LoadRegValues runs with BaseKey set.
                if (cKey != null)
                {
                    cKey.Close();
                }
                MessageBox.Show("Error in GetAdapterInfo Insufficient Access rights to modify registry", e.Message);
            }

            // Returns true once a BaseKey is derived, even if the registry read failed or no model
            // matched.
            return true;
        }

        // GUI routines
        private void d3dAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the selected entry for the double-click editor and shows its current option.
            d3dSelectedData = (RegEntryData)e.Node.Tag;
            updateD3dListView(d3dSelectedData);
        }

        private void d3dEditForm(object sender, EventArgs e)
        {
            // EditEntryForm lets the user pick one of the entry's options. On OK the index is
            // stored and Changed is set, but nothing is written until Ok or Apply.
            EditEntryForm eef = new EditEntryForm(d3dSelectedData,OkText,CancelText);

            if (eef.ShowDialog() == DialogResult.OK)
            {
                d3dSelectedData.currentIndex = eef.GetSelected();
                d3dSelectedData.Changed = true;
                updateD3dListView(d3dSelectedData);
            }
        }

        private void glideAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Same as d3dAfterSelect, for the Glide tree.
            glideSelectedData = (RegEntryData)e.Node.Tag;
            updateGlideListView(glideSelectedData);
        }

        private void glideEditForm(object sender, EventArgs e)
        {
            // Same edit flow as d3dEditForm, on the Glide tree's selected entry.
            EditEntryForm eef = new EditEntryForm(glideSelectedData,OkText,CancelText);

            if (eef.ShowDialog() == DialogResult.OK)
            {
                glideSelectedData.currentIndex = eef.GetSelected();
                glideSelectedData.Changed = true;
                updateGlideListView(glideSelectedData);
            }
        }

        private void applyClick(object sender, EventArgs e)
        {
             // Writes pending changes and leaves the dialog open.
             saveChangedEntries();
        }

        /// <summary>
        /// Writes each entry flagged Changed and clears the flag once it is written, so pressing
        /// Apply again rewrites only what failed. It always returns true.
        /// </summary>
        private bool saveChangedEntries()
        {
            // Only entries that survived LoadRegValues' chip filter are in the trees, so only they
            // can be written.
            foreach (TreeNode tn in direct3dTreeView.Nodes)
            {
                RegEntryData data = (RegEntryData)tn.Tag;

                if (data.Changed == true)
                {
                    data.Changed = !SetRegValue(data);
                }
            }

            foreach (TreeNode tn in glideTreeView.Nodes)
            {
                RegEntryData data = (RegEntryData)tn.Tag;

                if (data.Changed == true)
                {
                    data.Changed = !SetRegValue(data);
                }
            }

            // The AA entries aren't tree nodes, so they are checked on their own.
            if (d3dAaData.Changed == true)
            {
                d3dAaData.Changed = !SetRegValue(d3dAaData);
            }

            if (glideAaData.Changed == true)
            {
                glideAaData.Changed = !SetRegValue(glideAaData);
            }

            return true;
        }

        // Registry routines
        private void GetRegValue(RegEntryData data)
        {
            // Fills ValueInReg from the registry and sets currentIndex to the matching option.
            // Nothing is written, since the key is opened read-only.
            RegistryKey regKey = null;

            try
            {
                object o;

                // D3DKEY entries are read from BaseKey itself, and other entries from BaseKey plus
                // the TypeStrings subkey, as in SetRegValue.
                switch (data.SubKeyIndex)
                {
                    case (int)SubKeyIndex.D3DKEY:
                        regKey = Registry.LocalMachine.OpenSubKey(BaseKey, false);
                        o = regKey.GetValue(data.RegKey);
                        RegistryValueKind rvk = regKey.GetValueKind(data.RegKey);               
                        // The stored kind must agree with KeyType; on a mismatch, ValueInReg is
                        // left as it was.
                        switch (rvk)
                        {
                            case RegistryValueKind.Binary:
                                if (data.KeyType == (int)KeyType.Boolean)
                                {	
                                    // A 4-byte binary value is read as a little-endian unsigned
                                    // number in decimal: bytes 01 01 00 00 give 1 + 256 = "257".
                                    // Other lengths are ignored.
                                    if (((byte[])o).Length == 4)
                                    {
                                        uint u;
                                        u = ((byte[])o)[0];
                                        u += (((uint)((byte[])o)[1]) << 8);
                                        u += (((uint)((byte[])o)[2]) << 16);
                                        u += (((uint)((byte[])o)[3]) << 24);
                                        data.ValueInReg = u.ToString();
                                    }
                                }
                                break;
                            case RegistryValueKind.String:
                                if (data.KeyType == (int)KeyType.String)
                                {
                                    data.ValueInReg = (string)o;
                                }
                                break;
                            case RegistryValueKind.DWord:
                                if (data.KeyType == (int)KeyType.Dword)
                                {
                                    // A DWORD comes back boxed as int, so its text is signed
                                    // decimal.
                                    data.ValueInReg = ((int)o).ToString();
                                }
                                break;
                        }
                        regKey.Close();
                        break;
                    default:
                        // Same conversions as above, for entries stored in a subkey.
                        regKey = Registry.LocalMachine.OpenSubKey(BaseKey + "\\" + TypeStrings[data.SubKeyIndex], false);
                        o = regKey.GetValue(data.RegKey);
                        switch (regKey.GetValueKind(data.RegKey))
                        {
                            case RegistryValueKind.Binary:
                                if (data.KeyType == (int)KeyType.Boolean)
                                {
                                    if (((byte[])o).Length == 4)
                                    {
                                        uint u;
                                        u = ((byte[])o)[0];
                                        u += (((uint)((byte[])o)[1]) << 8);
                                        u += (((uint)((byte[])o)[2]) << 16);
                                        u += (((uint)((byte[])o)[3]) << 24);
                                        data.ValueInReg = u.ToString();
                                    }
                                }
                                break;
                            case RegistryValueKind.String:
                                if (data.KeyType == (int)KeyType.String)
                                {
                                    data.ValueInReg = (string)o;
                                }
                                break;
                            case RegistryValueKind.DWord:
                                if (data.KeyType == (int)KeyType.Dword)
                                {
                                    data.ValueInReg = ((int)o).ToString();
                                }
                                break;
                        }
                        regKey.Close();
                        break;
                }

                // The option whose Data text equals the registry text becomes current. The compare
                // is exact, and with no match currentIndex keeps its value, so the display falls
                // back to the default.
                for (int i = 0; i < data.NumberOfOptions; i++)
                {
                    if (data.ValueInReg == data.Data[i])
                    {
                        data.currentIndex = i;
                    }
                }

            }
            catch (Exception)
            {
                // A missing key or value lands here: OpenSubKey returns null for a missing key,
                // and GetValueKind throws for a missing value. The entry keeps its previous state
                // and no message is shown.
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Writes the selected option as the kind the KeyType implies. The option "*" deletes the
        /// value instead, if there is one. A failed write is shown and returns false, so the
        /// caller keeps the entry Changed.
        /// </summary>
        private bool SetRegValue(RegEntryData data)
        {
            uint u;
            RegistryKey regKey = null;

            try
            {
                object o = null;
                RegistryValueKind rvk;
                // Same location rule as GetRegValue, with the key opened for writing.
                switch (data.SubKeyIndex)
                {
                    case (int)SubKeyIndex.D3DKEY:
                        rvk = RegistryValueKind.String;
                        regKey = Registry.LocalMachine.OpenSubKey(BaseKey, true);

                        switch (data.KeyType)
                        {
                            case (int)KeyType.Boolean:
                                // "*" stands for 0 in ValueInReg, but the value itself is deleted
                                // below. The number is stored as 4 little-endian bytes: "258"
                                // gives 02 01 00 00.
                                u = data.Data[data.currentIndex] == "*" ? 0 : uint.Parse(data.Data[data.currentIndex]);
                                byte[] data_array = new byte[4];
                                data.ValueInReg = u.ToString();
                                data_array[0] = (byte)(u & 0x000000FF);
                                data_array[1] = (byte)((u >> 8) & 0x000000FF);
                                data_array[2] = (byte)((u >> 16) & 0x000000FF);
                                data_array[3] = (byte)((u >> 24) & 0x000000FF);
                                o = data_array;
                                rvk = RegistryValueKind.Binary;
                                break;
                            // String options are written as their Data text.
                            case (int)KeyType.String:
                                data.ValueInReg = data.Data[data.currentIndex];
                                o = data.ValueInReg;
                                rvk = RegistryValueKind.String;
                                break;
                            case (int)KeyType.Dword:
                                // DWORD options must parse as unsigned integers; a parse failure
                                // reaches the catch.
                                u = data.Data[data.currentIndex] == "*" ? 0 : uint.Parse(data.Data[data.currentIndex]);
                                data.ValueInReg = u.ToString();
                                o = u;
                                rvk = RegistryValueKind.DWord;
                                break;
                        }
                            // Deleting with throwOnMissingValue set to false means an absent value
                            // is not an error.
                            if (data.Data[data.currentIndex] == "*")
                            {
                                regKey.DeleteValue(data.RegKey, false);
                            }
                            else
                            {
                                regKey.SetValue(data.RegKey, o, rvk);
                            }
                            regKey.Close();
                            break;
                    default:
                        rvk = RegistryValueKind.String;
                        // Same steps for entries in a subkey below BaseKey.
                        regKey = Registry.LocalMachine.OpenSubKey(BaseKey + "\\" + TypeStrings[data.SubKeyIndex], true);

                        switch (data.KeyType)
                        {
                            case (int)KeyType.Boolean:
                                u = data.Data[data.currentIndex] == "*" ? 0 : uint.Parse(data.Data[data.currentIndex]);
                                byte[] data_array = new byte[4];
                                data.ValueInReg = u.ToString();
                                data_array[0] = (byte)(u & 0x000000FF);
                                data_array[1] = (byte)((u >> 8) & 0x000000FF);
                                data_array[2] = (byte)((u >> 16) & 0x000000FF);
                                data_array[3] = (byte)((u >> 24) & 0x000000FF);
                                o = data_array;
                                rvk = RegistryValueKind.Binary;
                                break;
                            case (int)KeyType.String:
                                data.ValueInReg = data.Data[data.currentIndex];
                                o = data.ValueInReg;
                                rvk = RegistryValueKind.String;
                                break;
                            case (int)KeyType.Dword:
                                u = data.Data[data.currentIndex] == "*" ? 0 : uint.Parse(data.Data[data.currentIndex]);
                                data.ValueInReg = u.ToString();
                                o = u;
                                rvk = RegistryValueKind.DWord;
                                break;
                        }
                            if (data.Data[data.currentIndex] == "*")
                            {
                                regKey.DeleteValue(data.RegKey, false);
                            }
                            else
                            {
                                regKey.SetValue(data.RegKey, o, rvk);
                            }
                            regKey.Close();
                            break;
                    }
            }
            catch (Exception e)
            {
                // A failure closes the key, names the value in a message and returns false.
                if (regKey != null)
                {
                    regKey.Close();
                }
                MessageBox.Show("Error Writing " + data.RegKey, e.Message);
                return false;
            }
            return true;
        }

        // Helper routines
        private void updateD3dListView(RegEntryData data)
        {
            // The list shows one line: the current option, else the default, else the first. With
            // currentIndex -1 and DefaultIndex 1, it shows Prompts[1].
            int index = 0;
            Direct3dListView.Clear();

            if (data.currentIndex != -1)
            {
                index = data.currentIndex;
            }
            else if (data.DefaultIndex != -1)
            {
                index = data.DefaultIndex;
            }
            else
            {
                index = 0;
            }
            ListViewItem lvi = new ListViewItem(data.Prompts[index], -1);
            Direct3dListView.Items.Add(lvi);
        }

        private void updateGlideListView(RegEntryData data)
        {
            // Same choice as updateD3dListView, for the Glide list.
            int index = 0;

            GlideListView.Clear();
            
            if (data.currentIndex != -1)
            {
                index = data.currentIndex;
            }
            else if (data.DefaultIndex != -1)
            {
                index = data.DefaultIndex;
            }
            else
            {
                index = 0;
            }
            ListViewItem lvi = new ListViewItem(data.Prompts[index], -1);
            GlideListView.Items.Add(lvi);
        }

        private void d3dOnSelectionChanged(object sender, EventArgs e)
        {
            // The list index equals the position in Prompts and Data because LoadRegValues added
            // the items in that order. Any change marks the entry for writing.
            d3dAaData.currentIndex = d3dAaListBox.SelectedIndex;
            d3dAaData.Changed = true;
        }

        private void glideOnSelectionChanged(object sender, EventArgs e)
        {
            // Same as d3dOnSelectionChanged, for the Glide AA list.
            glideAaData.currentIndex = glideAaListBox.SelectedIndex;
            glideAaData.Changed = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. Each tree's AfterSelect and
        /// DoubleClick go to the select and edit handlers, and each AA list's SelectedIndexChanged
        /// to its handler. The three buttons go to onOk, onCancel and applyClick, and Load goes to
        /// FormLoad. The texts set here are placeholders that the matched Prompts block replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.Direct3d = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.direct3DAdapterLabel = new System.Windows.Forms.Label();
            this.direct3dSettingsPanel = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.Direct3dListView = new System.Windows.Forms.ListView();
            this.direct3dTreeView = new System.Windows.Forms.TreeView();
            this.d3dAaPanel = new System.Windows.Forms.Panel();
            this.d3dAaListBox = new System.Windows.Forms.ListBox();
            this.d3dAaLabel = new System.Windows.Forms.Label();
            this.Glide = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.glideAdapterLabel = new System.Windows.Forms.Label();
            this.glideSettingsPanel = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.GlideListView = new System.Windows.Forms.ListView();
            this.glideTreeView = new System.Windows.Forms.TreeView();
            this.glideAaPanel = new System.Windows.Forms.Panel();
            this.glideAaListBox = new System.Windows.Forms.ListBox();
            this.glideAaLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.Direct3d.SuspendLayout();
            this.direct3dSettingsPanel.SuspendLayout();
            this.d3dAaPanel.SuspendLayout();
            this.Glide.SuspendLayout();
            this.glideSettingsPanel.SuspendLayout();
            this.glideAaPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl.Controls.Add(this.Direct3d);
            this.tabControl.Controls.Add(this.Glide);
            this.tabControl.Location = new System.Drawing.Point(0, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(439, 406);
            this.tabControl.TabIndex = 0;
            // 
            // Direct3d
            // 
            this.Direct3d.Controls.Add(this.label1);
            this.Direct3d.Controls.Add(this.direct3DAdapterLabel);
            this.Direct3d.Controls.Add(this.direct3dSettingsPanel);
            this.Direct3d.Controls.Add(this.d3dAaPanel);
            this.Direct3d.Location = new System.Drawing.Point(4, 25);
            this.Direct3d.Name = "Direct3d";
            this.Direct3d.Padding = new System.Windows.Forms.Padding(3);
            this.Direct3d.Size = new System.Drawing.Size(431, 377);
            this.Direct3d.TabIndex = 0;
            this.Direct3d.Text = "From XML Direct3D";
            this.Direct3d.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(231, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 4;
            // 
            // direct3DAdapterLabel
            // 
            this.direct3DAdapterLabel.Location = new System.Drawing.Point(25, 21);
            this.direct3DAdapterLabel.Name = "direct3DAdapterLabel";
            this.direct3DAdapterLabel.Size = new System.Drawing.Size(209, 23);
            this.direct3DAdapterLabel.TabIndex = 3;
            this.direct3DAdapterLabel.Text = "direct3DAdapterLabel";
            // 
            // direct3dSettingsPanel
            // 
            this.direct3dSettingsPanel.Controls.Add(this.splitter2);
            this.direct3dSettingsPanel.Controls.Add(this.Direct3dListView);
            this.direct3dSettingsPanel.Controls.Add(this.direct3dTreeView);
            this.direct3dSettingsPanel.Location = new System.Drawing.Point(28, 151);
            this.direct3dSettingsPanel.Name = "direct3dSettingsPanel";
            this.direct3dSettingsPanel.Size = new System.Drawing.Size(375, 209);
            this.direct3dSettingsPanel.TabIndex = 2;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(206, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 209);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // Direct3dListView
            // 
            this.Direct3dListView.BackColor = System.Drawing.SystemColors.Control;
            this.Direct3dListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Direct3dListView.Location = new System.Drawing.Point(206, 0);
            this.Direct3dListView.Name = "Direct3dListView";
            this.Direct3dListView.Size = new System.Drawing.Size(169, 209);
            this.Direct3dListView.TabIndex = 1;
            this.Direct3dListView.UseCompatibleStateImageBehavior = false;
            this.Direct3dListView.View = System.Windows.Forms.View.List;
            // 
            // direct3dTreeView
            // 
            this.direct3dTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.direct3dTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.direct3dTreeView.Location = new System.Drawing.Point(0, 0);
            this.direct3dTreeView.Name = "direct3dTreeView";
            this.direct3dTreeView.Size = new System.Drawing.Size(206, 209);
            this.direct3dTreeView.TabIndex = 0;
            this.direct3dTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.d3dAfterSelect);
            this.direct3dTreeView.DoubleClick += new System.EventHandler(this.d3dEditForm);
            // 
            // d3dAaPanel
            // 
            this.d3dAaPanel.Controls.Add(this.d3dAaListBox);
            this.d3dAaPanel.Controls.Add(this.d3dAaLabel);
            this.d3dAaPanel.Location = new System.Drawing.Point(28, 58);
            this.d3dAaPanel.Name = "d3dAaPanel";
            this.d3dAaPanel.Size = new System.Drawing.Size(377, 72);
            this.d3dAaPanel.TabIndex = 0;
            // 
            // d3dAaListBox
            // 
            this.d3dAaListBox.FormattingEnabled = true;
            this.d3dAaListBox.Location = new System.Drawing.Point(206, 18);
            this.d3dAaListBox.Name = "d3dAaListBox";
            this.d3dAaListBox.Size = new System.Drawing.Size(120, 17);
            this.d3dAaListBox.TabIndex = 1;
            this.d3dAaListBox.SelectedIndexChanged += new System.EventHandler(this.d3dOnSelectionChanged);
            // 
            // d3dAaLabel
            // 
            this.d3dAaLabel.AutoSize = true;
            this.d3dAaLabel.Location = new System.Drawing.Point(19, 18);
            this.d3dAaLabel.Name = "d3dAaLabel";
            this.d3dAaLabel.Size = new System.Drawing.Size(118, 13);
            this.d3dAaLabel.TabIndex = 0;
            this.d3dAaLabel.Text = "From XML D3dAALabel";
            // 
            // Glide
            // 
            this.Glide.BackColor = System.Drawing.Color.Transparent;
            this.Glide.Controls.Add(this.label2);
            this.Glide.Controls.Add(this.glideAdapterLabel);
            this.Glide.Controls.Add(this.glideSettingsPanel);
            this.Glide.Controls.Add(this.glideAaPanel);
            this.Glide.Location = new System.Drawing.Point(4, 25);
            this.Glide.Name = "Glide";
            this.Glide.Padding = new System.Windows.Forms.Padding(3);
            this.Glide.Size = new System.Drawing.Size(431, 377);
            this.Glide.TabIndex = 1;
            this.Glide.Text = "From XML Glide";
            // 
            // label2
            // 
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(231, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 4;
            // 
            // glideAdapterLabel
            // 
            this.glideAdapterLabel.Location = new System.Drawing.Point(25, 21);
            this.glideAdapterLabel.Name = "glideAdapterLabel";
            this.glideAdapterLabel.Size = new System.Drawing.Size(209, 23);
            this.glideAdapterLabel.TabIndex = 3;
            this.glideAdapterLabel.Text = "glideAdapterLabel\r\n";
            // 
            // glideSettingsPanel
            // 
            this.glideSettingsPanel.Controls.Add(this.splitter1);
            this.glideSettingsPanel.Controls.Add(this.GlideListView);
            this.glideSettingsPanel.Controls.Add(this.glideTreeView);
            this.glideSettingsPanel.Location = new System.Drawing.Point(28, 149);
            this.glideSettingsPanel.Name = "glideSettingsPanel";
            this.glideSettingsPanel.Size = new System.Drawing.Size(375, 212);
            this.glideSettingsPanel.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(206, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 212);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // GlideListView
            // 
            this.GlideListView.BackColor = System.Drawing.SystemColors.Control;
            this.GlideListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GlideListView.Location = new System.Drawing.Point(206, 0);
            this.GlideListView.Name = "GlideListView";
            this.GlideListView.Size = new System.Drawing.Size(169, 212);
            this.GlideListView.TabIndex = 1;
            this.GlideListView.UseCompatibleStateImageBehavior = false;
            this.GlideListView.View = System.Windows.Forms.View.List;
            // 
            // glideTreeView
            // 
            this.glideTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.glideTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.glideTreeView.Location = new System.Drawing.Point(0, 0);
            this.glideTreeView.Name = "glideTreeView";
            this.glideTreeView.Size = new System.Drawing.Size(206, 212);
            this.glideTreeView.TabIndex = 0;
            this.glideTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.glideAfterSelect);
            this.glideTreeView.DoubleClick += new System.EventHandler(this.glideEditForm);
            // 
            // glideAaPanel
            // 
            this.glideAaPanel.Controls.Add(this.glideAaListBox);
            this.glideAaPanel.Controls.Add(this.glideAaLabel);
            this.glideAaPanel.Location = new System.Drawing.Point(28, 58);
            this.glideAaPanel.Name = "glideAaPanel";
            this.glideAaPanel.Size = new System.Drawing.Size(377, 72);
            this.glideAaPanel.TabIndex = 0;
            // 
            // glideAaListBox
            // 
            this.glideAaListBox.FormattingEnabled = true;
            this.glideAaListBox.Location = new System.Drawing.Point(206, 18);
            this.glideAaListBox.Name = "glideAaListBox";
            this.glideAaListBox.Size = new System.Drawing.Size(120, 17);
            this.glideAaListBox.TabIndex = 1;
            this.glideAaListBox.SelectedIndexChanged += new System.EventHandler(this.glideOnSelectionChanged);
            // 
            // glideAaLabel
            // 
            this.glideAaLabel.AutoSize = true;
            this.glideAaLabel.Location = new System.Drawing.Point(19, 18);
            this.glideAaLabel.Name = "glideAaLabel";
            this.glideAaLabel.Size = new System.Drawing.Size(126, 13);
            this.glideAaLabel.TabIndex = 0;
            this.glideAaLabel.Text = "From XML glide AA Label";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(54, 437);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.onOk);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(191, 437);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.onCancel);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(319, 437);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.ApplyButton.TabIndex = 3;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.applyClick);
            // 
            // MasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 479);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl);
            this.Name = "MasterForm";
            this.Text = "Read from XML";
            this.Load += new System.EventHandler(this.FormLoad);
            this.tabControl.ResumeLayout(false);
            this.Direct3d.ResumeLayout(false);
            this.direct3dSettingsPanel.ResumeLayout(false);
            this.d3dAaPanel.ResumeLayout(false);
            this.d3dAaPanel.PerformLayout();
            this.Glide.ResumeLayout(false);
            this.glideSettingsPanel.ResumeLayout(false);
            this.glideAaPanel.ResumeLayout(false);
            this.glideAaPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
