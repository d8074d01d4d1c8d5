using System.Windows.Forms;

namespace ThermoFisher.Xcalibur.ExternalAutoSamplerHost32
{
#pragma warning disable 1591
    partial class VialSelectionLauncher
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.launchButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // launchButton
            // 
            this.launchButton.AutoEllipsis = true;
            this.launchButton.Location = new System.Drawing.Point(0, 0);
            this.launchButton.Margin = new System.Windows.Forms.Padding(2);
            this.launchButton.Name = "launchButton";
            this.launchButton.Size = new System.Drawing.Size(150, 23);
            this.launchButton.TabIndex = 3;
            this.launchButton.Text = "Vial Selection Dialog Launcher";
            this.launchButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.launchButton.UseVisualStyleBackColor = true;
            this.launchButton.Click += new System.EventHandler(this.LaunchButtonClick);
            // 
            // VialSelectionLauncher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(150, 23);
            this.Controls.Add(this.launchButton);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VialSelectionLauncher";
            this.Opacity = 0.01;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "Vial Selection";
            this.ResumeLayout(false);

        }

        #endregion

        private Button launchButton;
    }
#pragma warning restore 1591
}
