// Stand-in for DevExpress.XtraEditors (DevExpress is served by no registry): plain Windows Forms
// controls with only the members that this library calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public enum ImageLocation
    {
        TopCenter,
        MiddleLeft,
        MiddleCenter
    }

    /// <summary>Image settings of a SimpleButton; each change is shown on the button at once.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton owner;
        private Image image;
        private ImageLocation location = ImageLocation.MiddleLeft;

        internal SimpleButtonImageOptions(SimpleButton owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; owner.Image = value; }
        }

        /// <summary>Kept for the caller; a plain button has no way to draw SVG.</summary>
        public Utils.Svg.SvgImage SvgImage { get; set; }

        public ImageLocation Location
        {
            get { return location; }
            set
            {
                location = value;
                switch (value)
                {
                    case ImageLocation.TopCenter:
                        owner.ImageAlign = ContentAlignment.TopCenter;
                        owner.TextImageRelation = TextImageRelation.ImageAboveText;
                        break;
                    case ImageLocation.MiddleLeft:
                        owner.ImageAlign = ContentAlignment.MiddleLeft;
                        owner.TextImageRelation = TextImageRelation.ImageBeforeText;
                        break;
                    default:
                        owner.ImageAlign = ContentAlignment.MiddleCenter;
                        owner.TextImageRelation = TextImageRelation.Overlay;
                        break;
                }
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public SimpleButtonImageOptions ImageOptions { get; private set; }
    }

    /// <summary>A captioned container: the caption is the group box's Text.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The editor settings of a TextEdit, passed on to its text box.</summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextEdit owner;

        internal RepositoryItemTextEdit(TextEdit owner)
        {
            this.owner = owner;
        }

        public int MaxLength
        {
            get { return owner.MaxLength; }
            set { owner.MaxLength = value; }
        }

        public char PasswordChar
        {
            get { return owner.PasswordChar; }
            set { owner.PasswordChar = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        /// <summary>When true, Enter moves the focus to the next control in tab order.</summary>
        public bool EnterMoveNextControl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
