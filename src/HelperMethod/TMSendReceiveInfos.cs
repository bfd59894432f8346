namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    /// <summary>
    /// 定义透传模式下的收发信息方式
    /// </summary>
    public class TMSendReceiveInfos
    {
        /// <summary>
        /// 表格中的序号
        /// </summary>
        public int tId { get; set; }

        /// <summary>
        /// 发送、接收
        /// </summary>
        public string tType { get; set; }

        /// <summary>
        /// 报文的时间
        /// </summary>
        public string tTime { get; set; }

        /// <summary>
        /// 数据区的HEX显示方式
        /// </summary>
        public string tDataHEX { get; set; }

        /// <summary>
        /// 数据区的ASCII显示方式
        /// </summary>
        public string tDataASCII { get; set; }
    }
}
