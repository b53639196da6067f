namespace VoodooTools {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public partial class SelectForm : System.Windows.Forms.Form {
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ListBox SelectListBox;
	private System.Windows.Forms.Button OkButton;
	private System.Windows.Forms.Button CancelButton;

	protected override void Dispose(bool disposing) {
	    if (disposing && components != null)
		components.Dispose();
	    base.Dispose(disposing);
	}

	private void InitializeComponent() {
	    this.SelectListBox = new System.Windows.Forms.ListBox();
	    this.OkButton = new System.Windows.Forms.Button();
	    this.CancelButton = new System.Windows.Forms.Button();
	    this.SuspendLayout();

	    this.SelectListBox.FormattingEnabled = true;
	    this.SelectListBox.Location = new System.Drawing.Point(13, 13);
	    this.SelectListBox.Name = "SelectListBox";
	    this.SelectListBox.Size = new System.Drawing.Size(308, 95);
	    this.SelectListBox.TabIndex = 0;

	    this.OkButton.Location = new System.Drawing.Point(62, 122);
	    this.OkButton.Name = "OkButton";
	    this.OkButton.Size = new System.Drawing.Size(75, 23);
	    this.OkButton.TabIndex = 1;
	    this.OkButton.Text = "Ok";
	    this.OkButton.UseVisualStyleBackColor = true;
	    this.OkButton.Click += new System.EventHandler(okClick);

	    this.CancelButton.Location = new System.Drawing.Point(195, 122);
	    this.CancelButton.Name = "CancelButton";
	    this.CancelButton.Size = new System.Drawing.Size(75, 23);
	    this.CancelButton.TabIndex = 2;
	    this.CancelButton.Text = "Cancel";
	    this.CancelButton.UseVisualStyleBackColor = true;
	    this.CancelButton.Click += new System.EventHandler(cancelClick);

	    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	    this.ClientSize = new System.Drawing.Size(334, 160);
	    this.Controls.Add(this.CancelButton);
	    this.Controls.Add(this.OkButton);
	    this.Controls.Add(this.SelectListBox);
	    this.Name = "SelectForm";
	    this.Text = "Select Adapter";

	    this.ResumeLayout(false);
	}
    }
}
