// Does the platform's part: a flow whose camera output is the picture named on the command line,
// the 显示图像 module in it, and one window with the flow's image window, the message pane and two buttons.
using System.Windows.Forms;
using CHFImageObj;
using Kintai.VisionCore;
using ZenviNo;

static class Program
{
    static void Main(string[] args)
    {
        var flow = new Cthread();
        flow.Outputs["相机.输出图像"] = new HImageEX(args[0]);
        var tool = new ShowImageTool { Name = "显示图像", Flow = flow };
        var settings = new Button { Text = "设置", Dock = DockStyle.Top };
        var run = new Button { Text = "运行", Dock = DockStyle.Top };
        settings.Click += delegate { new UI_ShowImage(tool).Show(); };
        run.Click += delegate { tool.ExeModule(); };
        flow.Window.Dock = DockStyle.Fill;
        UI_Out.M_instance.Dock = DockStyle.Bottom;
        var form = new Form { Text = "显示图像", Width = 640, Height = 480 };
        form.Controls.AddRange(new Control[] { flow.Window, UI_Out.M_instance, run, settings });
        Application.Run(form);
    }
}
