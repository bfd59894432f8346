using CanConfigSoftware.SunnyUI.HelperMethod;
using Sunny.UI;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Media;

namespace CanConfigSoftware.SunnyUI
{
    public partial class FrmMain : UIForm
    {
        /// <summary>
        /// Static, so locking on these serializes across all forms, not per instance.
        /// </summary>
        private static object tmWriteObject = new Object();
        private static object pmWriteObject = new Object();
    }

}
