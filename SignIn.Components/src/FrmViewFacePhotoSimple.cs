// FrmViewFacePhotoSimple: the "correct sample" face photo window (missing in the first commit); the sample art is
// missing too, so it shows a blank placeholder.
using SignIn.Framework.Resource;
using System.Drawing;

namespace SignIn.Components
{
    public class FrmViewFacePhotoSimple : FrmViewImage
    {
        public FrmViewFacePhotoSimple() : base(new Bitmap(300, 400))
        {
            Text = SR.GetResource("正确示例");
        }
    }
}
