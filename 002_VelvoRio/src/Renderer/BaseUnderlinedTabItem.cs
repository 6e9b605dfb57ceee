using System;
using Sharpnado.Tabs;

namespace VelvoRio.Renderer
{
    public class BaseUnderlinedTabItem : UnderlinedTabItem
    {
        /// <summary>
        /// The index this tab selects; it is handed on by Click.
        /// </summary>
        public int Tab { get; set; }

        /// <summary>
        /// Raised with Tab when the tab is tapped; the page then selects it.
        /// </summary>
        public event EventHandler<int> Click = delegate { };

        protected override void OnTapped()
        {
            Click(this, Tab);
        }
    }
}
