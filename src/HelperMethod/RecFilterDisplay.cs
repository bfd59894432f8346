namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    /// <summary>
    /// 定义接收滤波的显示方式
    /// </summary>
    public class RecFilterDisplay
    {
        /// <summary>
        /// 表格中的序号
        /// </summary>
        public int cId { get; set; }

        /// <summary>
        /// 在表格中显示的ID
        /// </summary>
        public string cShowId { get; set; }

        /// <summary>
        /// 滤波范围最小值
        /// </summary>
        public int cMinId { get; set; }

        /// <summary>
        /// 滤波范围最大值
        /// </summary>
        public int cMaxId { get; set; }

        /// <summary>
        /// 是否为扩展帧
        /// </summary>
        public string cEFrame { get; set; }

        /// <summary>
        /// 滤波类型
        /// </summary>
        public bool cType { get; set; }
    }
}
