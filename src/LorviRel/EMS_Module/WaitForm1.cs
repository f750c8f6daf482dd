/*
 * Shows a fixed-size wait window with no control box and one centred label that fills it;
 * SetDescription puts the message in that label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolvoRio.LorviRel.EMS_Module
{
    /// <summary>
    /// The wait form that the menu actions show while a screen is being built.
    /// </summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        private Label labelDescription;

        public WaitForm1()
        {
            labelDescription = new Label();
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.TextAlign = ContentAlignment.MiddleCenter;
            labelDescription.Text = "Loading ...";
            Controls.Add(labelDescription);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ClientSize = new Size(260, 70);
            Text = "Please Wait";
        }

        /// <summary>
        /// Replaces the base behaviour, which writes the description into the caption. The message
        /// therefore shows in the body, and the caption stays "Please Wait".
        /// </summary>
        public override void SetDescription(string description)
        {
            labelDescription.Text = description;
        }
    }
}
