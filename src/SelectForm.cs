/*
 * Shows a list of adapter names with two buttons whose texts the caller sets. Each button sets the
 * matching DialogResult and closes the form. The caller then reads the picked row through
 * GetSelected.
 */
using System;
using System.Windows.Forms;


namespace VoodooTools {
    /// <summary>
    /// Lets the user pick one of several adapters by name.
    /// </summary>
    public partial class SelectForm : Form {
	public SelectForm(string title, string OkText, string CancelText, string[] names) {
	    InitializeComponent();
	    Text = title;
	    for (int i = 0; i < names.Length; i++)
		SelectListBox.Items.Add(names[i]);
	    // Preselects the first name, so GetSelected returns 0 unless the user picks another row.
	    // names must hold at least one entry, because selecting row 0 of an empty list throws.
	    SelectListBox.SetSelected(0, true);

	    OkButton.Text = OkText;
	    CancelButton.Text = CancelText;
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
