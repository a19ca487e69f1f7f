// Stand-in for MVTec HALCON's HalconDotNet, whose licensed runtime can't be had here: an image is a Bitmap read from a file.
using System.Drawing;

namespace HalconDotNet
{
    public class HObject
    {
        public Bitmap Bitmap;

        public bool IsInitialized() { return Bitmap != null; }
    }

    public class HImage : HObject
    {
        public HImage() { }

        public HImage(string fileName) { Bitmap = new Bitmap(fileName); }
    }
}
