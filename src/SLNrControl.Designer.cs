namespace PelnoTia
{
    partial class SLNrControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxSLNr = new PelnoTia.SLTextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxSLNr
            // 
            this.textBoxSLNr.IsValidSLNr = false;
            this.textBoxSLNr.Location = new System.Drawing.Point(0, 1);
            this.textBoxSLNr.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxSLNr.MaximumSize = new System.Drawing.Size(100, 20);
            this.textBoxSLNr.MinimumSize = new System.Drawing.Size(100, 20);
            this.textBoxSLNr.Name = "textBoxSLNr";
            this.textBoxSLNr.Size = new System.Drawing.Size(100, 20);
            this.textBoxSLNr.SLNrType = IDTypeValidation.EIDType.All;
            this.textBoxSLNr.TabIndex = 0;
            this.textBoxSLNr.WordWrap = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // SLNrControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.textBoxSLNr);
            this.MaximumSize = new System.Drawing.Size(116, 22);
            this.MinimumSize = new System.Drawing.Size(116, 22);
            this.Name = "SLNrControl";
            this.Size = new System.Drawing.Size(116, 22);
            this.Validated += new System.EventHandler(this.SLNrControl_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private SLTextBox textBoxSLNr;
    }
}
