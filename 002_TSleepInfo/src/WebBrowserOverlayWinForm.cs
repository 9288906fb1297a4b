using System.Windows;
using System.Windows.Forms.Integration;

namespace TSleepInfo
{
    /// <summary>
    /// WebBrowserOverlay with a Windows Forms WebBrowser in place of the WPF one: the same owner
    /// tracking and placement, only the content differs.
    /// </summary>
    public class WebBrowserOverlayWinForm : WebBrowserOverlay
    {
        private readonly System.Windows.Forms.WebBrowser _wfWb = new System.Windows.Forms.WebBrowser();

        public WebBrowserOverlayWinForm(FrameworkElement placementTarget) : base(placementTarget)
        {
            this.Content = new WindowsFormsHost { Child = _wfWb };
        }

        public new System.Windows.Forms.WebBrowser WebBrowser
        {
            get
            {
                return _wfWb;
            }
        }
    }
}
