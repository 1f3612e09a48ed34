/*
 * WebBrowser subclass that adds only the stock WebBrowser toolbox bitmap.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ControlLibs.WebBrowserEx
{
    [ToolboxBitmap(typeof(WebBrowser))]
    public class WebBrowserEx : WebBrowser
    {
        public WebBrowserEx()
        {

        }
    }
}
