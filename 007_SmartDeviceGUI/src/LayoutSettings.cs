/*
 * Holds screen geometry, fonts and colours as static members shared by the GUI forms, sized for an
 * 800 by 480 panel. Static fields are set in textual order on first use of the class, so a derived
 * field reads the values set above it. The colour properties are getters over private static
 * fields, so each read returns whatever those fields hold at that moment. Several public names map
 * onto one private colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI
{
    public class LayoutSettings
    {
        /// <summary>
        /// The panel size in pixels. As const values they are compiled into the code that reads
        /// them, and they seed effective_screensize below.
        /// </summary>
        public const int lcd_width = 800;
        public const int lcd_height = 480;

        /// <summary>
        /// Both start at zero, since nothing in this class assigns them.
        /// </summary>
        public static int menuField_height;
        public static int measureField_height;

        // windows.form screensize

        public static System.Drawing.Size effective_screensize = new System.Drawing.Size(lcd_width, lcd_height);
        /// <summary>
        /// Copied once from effective_screensize when the type is set up. Reassigning
        /// effective_screensize later does not change these two, so with the defaults they stay 800
        /// and 480.
        /// </summary>
        public static int effective_screenwidth = effective_screensize.Width;
        public static int effective_screenheight = effective_screensize.Height;

        public static System.Drawing.Color Output_Active_Background = System.Drawing.Color.LightGreen;

        /// <summary>
        /// Each font takes its family name from a newly built TextBox, so all of these use the
        /// default text box face and differ only in size and style. font_text_, font_text_table and
        /// font_text_18 are identical at 18 point regular.
        /// </summary>
        public static System.Drawing.Font font_text_ = new System.Drawing.Font(new TextBox().Font.Name, 18f, System.Drawing.FontStyle.Regular);
        public static Font font_text_table = new System.Drawing.Font(new TextBox().Font.Name, 18f, System.Drawing.FontStyle.Regular);
        public static Font font_text_18 = new System.Drawing.Font(new TextBox().Font.Name, 18f, System.Drawing.FontStyle.Regular);

        //Battery Viewer Form
        public static Font font_text_10B = new System.Drawing.Font(new TextBox().Font.Name, 10f, System.Drawing.FontStyle.Bold);
        public static Font font_text_12B = new System.Drawing.Font(new TextBox().Font.Name, 12f, System.Drawing.FontStyle.Bold);
        public static Font font_text_14B = new System.Drawing.Font(new TextBox().Font.Name, 14f, System.Drawing.FontStyle.Bold);
        public static Font font_text_16B = new System.Drawing.Font(new TextBox().Font.Name, 16f, System.Drawing.FontStyle.Bold);
        public static Font font_text_field = new System.Drawing.Font(new TextBox().Font.Name, 26f, System.Drawing.FontStyle.Regular);
        public static Font font_text_label = new System.Drawing.Font(new TextBox().Font.Name, 14f, System.Drawing.FontStyle.Regular);
        public static Font font_text_diag = new System.Drawing.Font(new TextBox().Font.Name, 8f, System.Drawing.FontStyle.Regular);
        public static Font font_extra_feat = new System.Drawing.Font(new TextBox().Font.Name, 20, System.Drawing.FontStyle.Bold);

        /// <summary>
        /// A verbatim string, so the backslashes are literal path separators. The path is rooted
        /// but has no drive letter.
        /// </summary>
        public static string LANGUAGE_DIR = @"\SDMemory\Eltatix900\Translations";

        //  Colour Codes for Generator and Battery - Traffic Light Style
        public static Color StartCol
        { get { return TRAFFIC_WHITE; } }
        /// <summary>
        /// The end-state colours share private values with WarningCol and StopCol, so changing
        /// EltatixViewer_Red or EltatixViewer_Yellow recolours both groups.
        /// </summary>
        public static Color EndStopCol
        { get { return EltatixViewer_Red; } }
        public static Color EndWarningCol
        { get { return EltatixViewer_Yellow; } }
        public static Color EndNormalCol
        { get { return EltatixViewer_Green; } }

        //  Colour Codes for Battery
        public static Color BatteryVoltageCol
        { get { return EltatixViewer_Blue; } }
        /// <summary>
        /// BatteryVoltageCol and FloatVoltageCol both return EltatixViewer_Blue, which is set to
        /// Color.Black, so these two values draw in the same colour.
        /// </summary>
        public static Color DischargeCurrentCol
        { get { return EltatixViewer_Lilac; } }
        public static Color AccumulatedCapacityCol
        { get { return EltatixViewer_Orange; } }
       
        //  Colour Codes for Generator
        public static Color LoadCol
        { get { return EltatixViewer_Brown; } }
        public static Color ResistanceCol
        { get { return EltatixViewer_Cerise; } }

        public static Color WarningCol
        { get { return EltatixViewer_Yellow; } }
        public static Color StopCol
        { get { return EltatixViewer_Red; } }

        //  Colour Codes for Battery Voltage Monitor
        public static Color FloatVoltageCol
        { get { return EltatixViewer_Blue; } }

        /// <summary>
        /// These private values are read only through the getters above. Because the getters run on
        /// each access, assigning one of these before drawing recolours every property that returns
        /// it.
        /// </summary>
        private static Color EltatixViewer_Blue = Color.Black;
        private static Color EltatixViewer_Yellow = Color.FromArgb(243, 178, 0);
        private static Color EltatixViewer_Orange = Color.FromArgb(254, 124, 34);
        private static Color EltatixViewer_Cerise = Color.FromArgb(255, 29, 119);
        private static Color EltatixViewer_Green = Color.FromArgb(25, 153, 0);
        private static Color EltatixViewer_Lilac = Color.FromArgb(170, 64, 255);
        private static Color EltatixViewer_Brown = Color.FromArgb(99, 47, 0);
        private static Color EltatixViewer_Red = Color.FromArgb(255, 46, 18);

        /// <summary>
        /// HIGHLIGHT_COLOR, TRAFFIC_BLACK and EltatixViewer_Blue all hold Color.Black. These public
        /// fields are not readonly, so they can be reassigned at run time, and code that copied
        /// them earlier keeps the old value.
        /// </summary>
        public static Color HIGHLIGHT_COLOR = Color.Black;
        public static Color TRAFFIC_WHITE = Color.FromArgb(255, 255, 255);
        public static Color LIGHT_BLUE = Color.FromArgb(197, 211, 215);
        public static System.Drawing.Color WINDOW_GREY = System.Drawing.Color.FromArgb(165, 172, 176);

        /// <summary>
        /// Each light variant pairs with the base colour above it. For example, TRAFFIC_RED is
        /// 255,0,0 and TRAFFIC_RED_LIGHT is 255,160,160: red stays at 255 while green and blue
        /// rise.
        /// </summary>
        public static Color TRAFFIC_YELLOW = Color.FromArgb(255, 200, 46);
        public static Color TRAFFIC_YELLOW_LIGHT = Color.FromArgb(255, 227, 153);

        public static Color TRAFFIC_BLUE = Color.FromArgb(0, 114, 207);
        public static Color TRAFFIC_BLUE_LIGHT = Color.FromArgb(87, 180, 255);

        public static Color TRAFFIC_GREEN = Color.FromArgb(0, 154, 61);

        public static Color TRAFFIC_RED = Color.FromArgb(255, 0, 0);
        public static Color TRAFFIC_RED_LIGHT = Color.FromArgb(255, 160, 160);

        public static Color TRAFFIC_BLACK = Color.Black;

        public static Color SKY_BLUE = Color.FromArgb(153, 209, 255);
    }
}
