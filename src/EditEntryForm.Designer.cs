namespace VoodooTools {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public partial class EditEntryForm : System.Windows.Forms.Form {
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label FieldName;
	private System.Windows.Forms.ListBox SelectListBox;
	private System.Windows.Forms.Button OkButton;
	private System.Windows.Forms.Button CancelButton;

	protected override void Dispose(bool disposing) {
	    if (disposing && components != null)
		components.Dispose();
	    base.Dispose(disposing);
	}

	private void InitializeComponent() {
	    this.FieldName = new System.Windows.Forms.Label();
	    this.SelectListBox = new System.Windows.Forms.ListBox();
	    this.OkButton = new System.Windows.Forms.Button();
	    this.CancelButton = new System.Windows.Forms.Button();
	    this.SuspendLayout();

	    this.FieldName.AutoSize = true;
	    this.FieldName.Location = new System.Drawing.Point(13, 13);
	    this.FieldName.Name = "FieldName";
	    this.FieldName.Size = new System.Drawing.Size(57, 13);
	    this.FieldName.TabIndex = 0;
	    this.FieldName.Text = "FieldName";
	    
	    this.SelectListBox.FormattingEnabled = true;
	    this.SelectListBox.Location = new System.Drawing.Point(126, 13);
	    this.SelectListBox.Name = "SelectListBox";
	    this.SelectListBox.Size = new System.Drawing.Size(171, 17);
	    this.SelectListBox.TabIndex = 1;
	    
	    this.OkButton.Location = new System.Drawing.Point(62, 82);
	    this.OkButton.Name = "OkButton";
	    this.OkButton.Size = new System.Drawing.Size(75, 23);
	    this.OkButton.TabIndex = 2;
	    this.OkButton.Text = "Ok";
	    this.OkButton.UseVisualStyleBackColor = true;
	    this.OkButton.Click += new System.EventHandler(okClick);

	    this.CancelButton.Location = new System.Drawing.Point(195, 82);
	    this.CancelButton.Name = "CancelButton";
	    this.CancelButton.Size = new System.Drawing.Size(75, 23);
	    this.CancelButton.TabIndex = 3;
	    this.CancelButton.Text = "Cancel";
	    this.CancelButton.UseVisualStyleBackColor = true;
	    this.CancelButton.Click += new System.EventHandler(cancelClick);

	    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	    this.ClientSize = new System.Drawing.Size(334, 127);
	    this.Controls.Add(this.CancelButton);
	    this.Controls.Add(this.OkButton);
	    this.Controls.Add(this.SelectListBox);
	    this.Controls.Add(this.FieldName);
	    this.Name = "EditEntryForm";
	    this.Text = "Edit Registry Value";
	    
	    this.ResumeLayout(false);
	    this.PerformLayout();
	}
    }
}
