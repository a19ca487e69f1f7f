/*
 * Tests ShowImageTool through its settings window. Each case puts one value under 相机.输出图像 in a
 * fresh flow and sets the link. It then runs ExeModule and checks the result, the image window,
 * HImage, the 模块运行状态 output and the message pane.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CHFImageObj;
using Kintai.VisionCore;
using Xunit;
using ZenviNo;

public class ShowImageToolTests
{
    /// <summary>
    /// Saves a 4×4 bitmap to a temp file, because HImageEX loads its picture from a path.
    /// </summary>
    static HImageEX Picture()
    {
        string path = Path.GetTempFileName();
        new Bitmap(4, 4).Save(path);
        return new HImageEX(path);
    }

    static ShowImageTool Linked(object output, string link)
    {
        var flow = new Cthread();
        flow.Outputs["相机.输出图像"] = output;
        var tool = new ShowImageTool { Name = "显示图像", Flow = flow };
        // Setting Text raises TextChanged, which copies the link into tool.Linkstring. The window
        // itself is kept only through UI_ShowImage.Instance.
        new UI_ShowImage(tool).linkControls1.Text = link;
        return tool;
    }

    [Fact]
    public void ShowsLinkedImage()
    {
        var image = Picture();
        var tool = Linked(image, "");
        // With the link left empty, selecting index 0 picks the flow's only key, 相机.输出图像. The
        // resulting text change stores that key as the link.
        UI_ShowImage.Instance.linkControls1.SelectedIndex = 0;
        Assert.True(tool.ExeModule());
        Assert.Same(image.Bitmap, tool.Flow.Window.hwc_imageWindow.Image);
        Assert.Same(image, tool.HImage);
        Assert.Equal(true, tool.Flow.Outputs["显示图像.模块运行状态"]);
        tool.Flow.Outputs["相机.输出图像"] = "text";
        Assert.False(tool.ExeModule());
        Assert.Equal(false, tool.Flow.Outputs["显示图像.模块运行状态"]);
    }

    [Fact]
    public void ReportsWhatIsMissing()
    {
        UI_ShowImage.Instance = null;
        Assert.False(new ShowImageTool().ExeModule());
        Assert.Contains("未实例，需要重新配置参数", UI_Out.M_instance.Text);

        Assert.False(Linked("text", "相机.输出图像").ExeModule());
        Assert.Contains("获取图像失败", UI_Out.M_instance.Text);

        Machine.language = Language.English;
        // The link 相机.输出 names no output, so the lookup gives null. With English selected, the
        // pane reports "No input image".
        Assert.False(Linked(Picture(), "相机.输出").ExeModule());
        Assert.Contains("No input image", UI_Out.M_instance.Text);
        Machine.language = Language.Chinese;

        var tool = Linked(Picture(), "相机.输出图像");
        // With Operatoolrun set, the run still succeeds and fills HImage, but the window keeps no
        // image.
        tool.Operatoolrun = true;
        Assert.True(tool.ExeModule());
        Assert.NotNull(tool.HImage);
        Assert.Null(tool.Flow.Window.hwc_imageWindow.Image);

        var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, tool);
        stream.Position = 0;
        var loaded = (ShowImageTool)new BinaryFormatter().Deserialize(stream);
        // Flow and HImage are NonSerialized, so the copy needs its flow reattached. Running it
        // then reads the same output object from that flow.
        loaded.Flow = tool.Flow;
        Assert.True(loaded.ExeModule());
        Assert.Same(tool.HImage, loaded.HImage);
    }
}
