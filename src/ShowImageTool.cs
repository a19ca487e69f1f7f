/*
 * Runs a display step in a flow: it fetches an image from another tool's output, shows it in the
 * image window and stores it in HImage. It then records a boolean run-status output. ExeModule
 * checks that the UI_ShowImage instance exists, calls GETIMAGE and then tests the fetched Image.
 * Image is not serialized, so GETIMAGE fetches it again on each run.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using HalconDotNet;
using ZenviNo;
using Kintai.VisionCore;
using CHFImageObj;
using halcon;

namespace ZenviNo
{
    /// <summary>
    /// 显示图像模块。
    /// </summary>
    [Serializable]
    [CategoryAttribute("模块列表")]
    [DisplayName("显示图像")]
    public class ShowImageTool : ToolBase
    {
        /// <summary>
        /// 图像
        /// </summary>
        [NonSerialized()]
        private HImageEX Image;//要显示的图像
        /// <summary>
        /// 链接的字符串
        /// </summary>
        internal string Linkstring = string.Empty;
        /// <summary>
        /// Holds the raw object returned by the flow lookup. GETIMAGE casts it to HImageEX; if the
        /// value is of another type, the cast throws and GETIMAGE's catch clears Image.
        /// </summary>
        [NonSerialized()]
        private object linkedOutput = new object();
        /// <summary>
        /// 模块执行方法。
        /// </summary>
        public override bool ExeModule()
        {
            try
            {
                // GETIMAGE reads its data type from UI_ShowImage.Instance.linkControls1, so
                // without this check it would fail on a null instance.
                if (UI_ShowImage.Instance == null)
                {
                    switch (Machine.language)
                    {
                        case (Language.English):
                            UI_Out.M_instance.OutputMsg("No Intance", System.Drawing.Color.Red);
                            break;
                        case (Language.Chinese):
                            UI_Out.M_instance.OutputMsg("未实例，需要重新配置参数", System.Drawing.Color.Red);
                            break;
                    }

                    // This path returns false without adding the run-status output.
                    return false;
                }
                GETIMAGE();
                // GETIMAGE swallows its own exceptions and leaves Image null or uninitialised, so
                // this check is what turns a failed fetch into a false result.
                if (Image == null || !Image.IsInitialized())
                {
                    switch (Machine.language)
                    {
                        case (Language.English):
                            UI_Out.M_instance.Output("No input image", System.Drawing.Color.Red);
                            break;
                        case (Language.Chinese):
                            UI_Out.M_instance.Output("无图像输入", System.Drawing.Color.Red);
                            break;
                    }
                    AddOutPutParam("模块运行状态", DataType.bool_data.ToString(), false);
                    return false;
                }
                // Success is reported only when the image exists and is initialized, even if the
                // display step or the HImage assignment inside GETIMAGE failed.
                AddOutPutParam("模块运行状态", DataType.bool_data.ToString(), true);
                return true;
            }
            catch (Exception err)
            {
                // Any exception thrown here, such as one from UI_Out, is logged and gives a false
                // status.
                AddOutPutParam("模块运行状态", DataType.bool_data.ToString(), false);
                Log.SaveError(err);
                return false;
            }
        }

        /// <summary>
        /// 释放内存方法
        /// </summary>
        /// <returns>完成状态</returns>
        public override bool Clearmemory()
        {
            try
            {
                // Nothing is released here, so this always returns true.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取图像
        /// </summary>
        public void GETIMAGE()
        {
            try
            {
                Showimimage = true;
                Cthread flow = GetJoeName();
                DataType datatype = UI_ShowImage.Instance.linkControls1.DataType;//获取配置参数
                // The translated text overwrites the Linkstring field itself, so each later run
                // translates the already-translated value.
                if(Linkstring != null)
                {
                    Linkstring = Machine.TranslationStr(Linkstring);
                }
                // The output is looked up by both name and data type, and the type is taken from
                // the configuration control.
                linkedOutput = flow.GeOutPutParamByName(Linkstring, datatype);
                Image = (HImageEX)linkedOutput;

                if (Image != null && Image.IsInitialized())
                {
                    // Drawing in the window is skipped while Operatoolrun is set, but HImage is
                    // still assigned.
                    if (!Operatoolrun)
                    {
                        GetImageWindowControl().hwc_imageWindow.HobjectToHimage(Image);
                    }
                    try
                    {
                        HImage = Image;
                    }
                    catch (Exception err)
                    {
                        Log.SaveError(err);
                    }
                }

            }
            catch
            {
                // Clearing Image makes ExeModule's null check report the failure.
                Image = null;
                switch (Machine.language)
                {
                    case (Language.English):
                        UI_Out.M_instance.Output("Fail to get image", System.Drawing.Color.Red);
                        break;
                    case (Language.Chinese):
                        UI_Out.M_instance.Output("获取图像失败", System.Drawing.Color.Red);
                        break;
                }
            }
        }
    }
}
