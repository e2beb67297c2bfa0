// Stand-in for the CSkin skin library (CCWin), which no registry serves: plain WinForms controls with
// only the members that JianyingHelper's forms set or read. Skin images and watermark text are kept but not drawn.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal
    }
}

namespace CCWin
{
    public class Skin_Mac : Form
    {
    }
}

namespace CCWin.SkinControl
{
    public class SkinButton : Button
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinLabel : Label
    {
        public Color BorderColor { get; set; }
    }

    public class SkinCheckBox : CheckBox
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
        public Image SelectedDownBack { get; set; }
        public Image SelectedMouseBack { get; set; }
        public Image SelectedNormlBack { get; set; }
    }

    // The inner text box of SkinTextBox.
    public class WaterTextBox : TextBox
    {
        public Color WaterColor { get; set; }
        public string WaterText { get; set; }
    }

    public class SkinTextBox : Panel
    {
        public SkinTextBox()
        {
            SkinTxt = new WaterTextBox();
            Controls.Add(SkinTxt);
        }

        public WaterTextBox SkinTxt { get; }

        public override string Text
        {
            get { return SkinTxt.Text; }
            set { SkinTxt.Text = value; }
        }

        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
        public Image Icon { get; set; }
        public bool IconIsButton { get; set; }
        public ControlState IconMouseState { get; set; }
        public ControlState MouseState { get; set; }

        public char IsPasswordChat
        {
            get { return SkinTxt.PasswordChar; }
            set { SkinTxt.PasswordChar = value; }
        }

        public bool IsSystemPasswordChar
        {
            get { return SkinTxt.UseSystemPasswordChar; }
            set { SkinTxt.UseSystemPasswordChar = value; }
        }

        public string[] Lines
        {
            get { return SkinTxt.Lines; }
            set { SkinTxt.Lines = value; }
        }

        public int MaxLength
        {
            get { return SkinTxt.MaxLength; }
            set { SkinTxt.MaxLength = value; }
        }

        public bool Multiline
        {
            get { return SkinTxt.Multiline; }
            set { SkinTxt.Multiline = value; }
        }

        public bool ReadOnly
        {
            get { return SkinTxt.ReadOnly; }
            set { SkinTxt.ReadOnly = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return SkinTxt.ScrollBars; }
            set { SkinTxt.ScrollBars = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return SkinTxt.TextAlign; }
            set { SkinTxt.TextAlign = value; }
        }

        public bool WordWrap
        {
            get { return SkinTxt.WordWrap; }
            set { SkinTxt.WordWrap = value; }
        }

        public Color WaterColor
        {
            get { return SkinTxt.WaterColor; }
            set { SkinTxt.WaterColor = value; }
        }

        public string WaterText
        {
            get { return SkinTxt.WaterText; }
            set { SkinTxt.WaterText = value; }
        }
    }

    public class SkinListBoxItem
    {
        public SkinListBoxItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class SkinListBox : ListBox
    {
        public Image Back { get; set; }
        public bool RightSelect { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
