namespace PelnoTia
{
    partial class SLNrAndButtonControl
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
            this.buttonAction = new System.Windows.Forms.Button();
            this.slNrControl = new PelnoTia.SLNrControl();
            this.SuspendLayout();
            // 
            // buttonAction
            // 
            this.buttonAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAction.Location = new System.Drawing.Point(106, 0);
            this.buttonAction.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAction.MaximumSize = new System.Drawing.Size(75, 22);
            this.buttonAction.MinimumSize = new System.Drawing.Size(75, 22);
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.Size = new System.Drawing.Size(75, 22);
            this.buttonAction.TabIndex = 1;
            this.buttonAction.Text = "Action";
            this.buttonAction.UseVisualStyleBackColor = true;
            // 
            // slNrControl
            // 
            this.slNrControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.slNrControl.Location = new System.Drawing.Point(0, 0);
            this.slNrControl.MaximumSize = new System.Drawing.Size(100, 22);
            this.slNrControl.MinimumSize = new System.Drawing.Size(100, 22);
            this.slNrControl.Name = "slNrControl";
            this.slNrControl.Size = new System.Drawing.Size(100, 22);
            this.slNrControl.TabIndex = 2;
            this.slNrControl.UseErrorProvider = false;
            // 
            // SLNrAndButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.slNrControl);
            this.Controls.Add(this.buttonAction);
            this.MaximumSize = new System.Drawing.Size(182, 22);
            this.MinimumSize = new System.Drawing.Size(182, 22);
            this.Name = "SLNrAndButtonControl";
            this.Size = new System.Drawing.Size(182, 22);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonAction;
        private SLNrControl slNrControl;

    }
}
