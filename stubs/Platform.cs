// Stand-in for the vision platform that loads this module: module base, flow, image window,
// message pane, log and link picker, in their plainest working form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HalconDotNet;
using halcon;

namespace CHFImageObj
{
    public class HImageEX : HImage
    {
        public HImageEX() { }

        public HImageEX(string fileName) : base(fileName) { }
    }
}

namespace halcon
{
    public class ImageDisplay : PictureBox
    {
        public void HobjectToHimage(HImage image) { Image = image.Bitmap; }
    }
}

namespace Kintai.VisionCore
{
    public enum DataType { bool_data, image_data }

    public enum Language { English, Chinese }

    [Serializable]
    public abstract class ToolBase
    {
        public string Name;
        [NonSerialized] public Cthread Flow;
        [NonSerialized] public HImage HImage;
        public bool Showimimage, Operatoolrun;

        public abstract bool ExeModule();

        public abstract bool Clearmemory();

        public void AddOutPutParam(string name, string typeName, object value) { Flow.Outputs[Name + "." + name] = value; }

        public Cthread GetJoeName() { return Flow; }

        public ImageWindow GetImageWindowControl() { return Flow.Window; }
    }

    public class Cthread
    {
        public Dictionary<string, object> Outputs = new Dictionary<string, object>();
        public ImageWindow Window = new ImageWindow();

        public object GeOutPutParamByName(string name, DataType dataType)
        {
            object value;
            Outputs.TryGetValue(name, out value);
            return value;
        }
    }

    public class ImageWindow : Panel
    {
        public ImageDisplay hwc_imageWindow = new ImageDisplay { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ImageWindow() { Controls.Add(hwc_imageWindow); }
    }

    public static class Machine
    {
        public static Language language = Language.Chinese;

        public static string TranslationStr(string text)
        {
            return text.Replace("Show image", "显示图像").Replace("Module run status", "模块运行状态");
        }
    }

    public class UI_Out : RichTextBox
    {
        public static UI_Out M_instance = new UI_Out();

        public void Output(string text, Color color)
        {
            SelectionStart = TextLength;
            SelectionColor = color;
            AppendText(text + "\n");
        }

        public void OutputMsg(string text, Color color) { Output(text, color); }
    }

    public static class Log
    {
        public static void SaveError(Exception err) { File.AppendAllText("error.log", DateTime.Now + " " + err + Environment.NewLine); }
    }

    public class LinkControls : ComboBox
    {
        public DataType DataType { get; set; }
    }
}
