// Stand-in for the outside RibbonLib control library, which no package serves. It holds only what
// ControlLibs.BaseForm uses: a Ribbon control with Tabs, a tab's Text and Panels, a panel's Text and
// Items, and an item's Text. It draws nothing of a ribbon; the control is a plain empty Control.
using System.Collections.Generic;
using System.Windows.Forms;

namespace RibbonLib
{
    public class Ribbon : Control
    {
        private readonly List<RibbonTab> _Tabs = new List<RibbonTab>();
        public List<RibbonTab> Tabs
        {
            get { return _Tabs; }
        }
    }

    public class RibbonTab
    {
        public string Text { get; set; }

        private readonly List<RibbonPanel> _Panels = new List<RibbonPanel>();
        public List<RibbonPanel> Panels
        {
            get { return _Panels; }
        }
    }

    public class RibbonPanel
    {
        public string Text { get; set; }

        private readonly List<RibbonItem> _Items = new List<RibbonItem>();
        public List<RibbonItem> Items
        {
            get { return _Items; }
        }
    }

    public class RibbonItem
    {
        public string Text { get; set; }
    }
}
