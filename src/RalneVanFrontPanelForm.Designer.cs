namespace RaltaLia.Instruments.RalneVan {
    partial class RalneVanFrontPanelForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.pictureDiagram = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDiagram)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureDiagram
            // 
            this.pictureDiagram.BackColor = System.Drawing.SystemColors.Window;
            this.pictureDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureDiagram.Location = new System.Drawing.Point( 0, 0 );
            this.pictureDiagram.Name = "pictureDiagram";
            this.pictureDiagram.Size = new System.Drawing.Size( 800, 340 );
            this.pictureDiagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureDiagram.TabIndex = 0;
            this.pictureDiagram.TabStop = false;
            // 
            // RalneVanFrontPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 800, 340 );
            this.Controls.Add( this.pictureDiagram );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RalneVanFrontPanelForm";
            this.mHelpProvider.SetShowHelp( this, true );
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Front Panel";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureDiagram)).EndInit();
            this.ResumeLayout( false );

        }

        private System.Windows.Forms.PictureBox pictureDiagram;

    }
}
