/*
 * Adds two separate static objects to FrmMain, shared by all its instances.
 */
using Sunny.UI;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        private static object tmWriteObject = new object();
        private static object pmWriteObject = new object();
    }

}
