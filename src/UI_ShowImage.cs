/*
 * Builds the settings window for a ShowImageTool. A combo box lists every output key of the tool's
 * flow and shows the tool's current Linkstring. Each later text change is written back to
 * tool.Linkstring.
 */
using System.Windows.Forms;
using Kintai.VisionCore;

namespace ZenviNo
{
    /// <summary>
    /// 显示图像模块的参数设置窗口。
    /// </summary>
    public class UI_ShowImage : Form
    {
        /// <summary>
        /// 当前窗口实例
        /// </summary>
        public static UI_ShowImage Instance;
        /// <summary>
        /// 图像链接
        /// </summary>
        public LinkControls linkControls1 = new LinkControls { DataType = DataType.image_data, Dock = DockStyle.Top };

        public UI_ShowImage(ShowImageTool tool)
        {
            // Each new window replaces the static Instance, so Instance always points to the
            // latest window. The tests reach the link box through it.
            Instance = this;
            Text = "显示图像";
            foreach (string name in tool.GetJoeName().Outputs.Keys)
            {
                linkControls1.Items.Add(name);
            }
            linkControls1.Text = tool.Linkstring;
            // The handler is attached after the initial Text is set, so loading the current link
            // does not write it straight back.
            linkControls1.TextChanged += delegate { tool.Linkstring = linkControls1.Text; };
            Controls.Add(linkControls1);
        }
    }
}
