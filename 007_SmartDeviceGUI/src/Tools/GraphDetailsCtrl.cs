using System.Windows.Forms;
using SmartDeviceGUI.Controls;
using Localization;

namespace SmartDeviceGUI.Tools
{
    public partial class GraphDetailsCtrl : UserControl
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public GraphDetailsCtrl()
        {
            InitializeComponent();
            // MenuHeader is still its field default here, since Localize has not run yet; the
            // shown header only changes once SetControlTexts is called.
            graphMenuHeader.Text = MenuHeader;
        }

        /// <summary>
        /// Localize the texts
        /// </summary>
        /// <param name="lng">Language localizer class</param>
        public void Localize(Localizer lng)
        {
            // Only stores the text; the label keeps its old text until SetControlTexts copies it
            // over.
            this.MenuHeader = lng.GetText("MF_GRAPH_MENU_HEADER_LBL", "Live Values");
        }  

        /// <summary>
        /// Set the control texts for resume operation
        /// </summary>
        public void SetControlTexts()
        {
            this.graphMenuHeader.Text = this.MenuHeader;
        }

                /// <summary>
        /// Display the headline
        /// </summary>
        public string MenuHeader = "Live Values";
    }
}
