using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace HDD_Monitor
{
    public partial class swLineGraph : UserControl
    {
        private IContainer components;
        private ToolTip ttGraphPoint;

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttGraphPoint = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // swLineGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "swLineGraph";
            this.Size = new System.Drawing.Size(360, 198);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
