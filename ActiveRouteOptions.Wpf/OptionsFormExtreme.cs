/*
 * A Windows Forms panel form filled by a single docked ElementHost, so a WPF element passed to
 * SetHostContent becomes the panel's entire content.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using DXP;

namespace ActiveRouteOptions.Wpf
{
    public class OptionsFormExtreme : ServerPanelForm
    {
        private System.Windows.Forms.Integration.ElementHost theHost;

        public OptionsFormExtreme()
        {
            InitializeComponent();
        }

        public void SetHostContent(System.Windows.UIElement content)
        {
            theHost.Child = content;
        }

        private void InitializeComponent()
        {
            this.theHost = new ElementHost();
            this.SuspendLayout();
            // 
            // theHost
            // 
            this.theHost.Dock = DockStyle.Fill;
            this.theHost.Location = new System.Drawing.Point(0, 0);
            this.theHost.Name = "theHost";
            this.theHost.Size = new System.Drawing.Size(300, 300);
            this.theHost.TabIndex = 0;
            this.theHost.Child = null;
            // 
            // OptionsFormExtreme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.theHost);
            this.KeyPreview = true;
            this.Name = "OptionsFormExtreme";
            this.Text = "PCB ActiveRoute";
            this.ResumeLayout(false);
        }
    }
}
