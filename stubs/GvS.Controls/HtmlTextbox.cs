// Stand-in for GvS.Controls' HtmlTextbox (an HTML editing box): a plain multi-line TextBox that
// holds the HTML as text and keeps the settings the designer code gives it.
namespace GvS.Controls
{
    using System.Windows.Forms;

    public enum ToolbarStyles
    {
        AlwaysShow,
        AutoHide
    }

    public class HtmlTextbox : TextBox
    {
        public HtmlTextbox()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public string[] Fonts { get; set; }

        public string[] IllegalPatterns { get; set; }

        public bool ShowHtmlSource { get; set; }

        public ToolbarStyles ToolbarStyle { get; set; }
    }
}
