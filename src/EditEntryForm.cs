/*
 * Lets the user pick one option for a RegEntryData entry: the constructor fills the list from its
 * prompts and preselects the current index, else the default, else the first. Ok or Cancel sets
 * DialogResult and closes, and GetSelected then gives the chosen index.
 */
using System;
using System.Windows.Forms;


namespace VoodooTools {
    public partial class EditEntryForm : Form {
        private static string[] TypeStrings = { 
	    "D3D", "D3D", "Glide", "Default"
        };

	public EditEntryForm(RegEntryData data, string OkText, string CancelText) {
	    InitializeComponent();
	    // SubKeyIndex must be 0 to 3, the range of TypeStrings.
	    Text = TypeStrings[data.SubKeyIndex] + "\\" + data.KeyTitle;
	    FieldName.Text = data.KeyTitle;
	    for (int i = 0; i < data.NumberOfOptions; i++) 
		SelectListBox.Items.Add(data.Prompts[i]);
	    if (data.currentIndex != -1) 
		SelectListBox.SetSelected(data.currentIndex, true);
	    else if (data.DefaultIndex != -1) 
		SelectListBox.SetSelected(data.DefaultIndex, true);
	    else
	        SelectListBox.SetSelected(0, true);

	    OkButton.Text = OkText;
	    CancelButton.Text = CancelText;

	    // Three 13-pixel items give 43; five would give 69, capped to 60.
	    int height = SelectListBox.ItemHeight * data.NumberOfOptions + 4;
	    if (height > 60)
		height = 60;
	    SelectListBox.Height = height;
	}

	private void cancelClick(Object sender, EventArgs e) {
	    this.DialogResult = DialogResult.Cancel;
	    Close();
	}

	private void okClick(Object sender, EventArgs e)  {
	    this.DialogResult = DialogResult.OK;
	    Close();
	}

	public int GetSelected() {
	    return SelectListBox.SelectedIndex;
	}
    }
}
