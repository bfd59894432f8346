namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    /// <summary>
    /// 定义CAN帧的收发信息方式
    /// </summary>
    public class PMSendReceiveInfos
    {
        /// <summary>
        /// 表格中的序号
        /// </summary>
        public int pId { get; set; }

        /// <summary>
        /// 发送、接收
        /// </summary>
        public string pType { get; set; }

        /// <summary>
        /// 报文的时间
        /// </summary>
        public string pTime { get; set; }

        /// <summary>
        /// 帧ID的HEX显示方式
        /// </summary>
        public string pFrameID { get; set; }

        /// <summary>
        /// 扩展帧
        /// </summary>
        public string pEFrameFlag { get; set; }

        /// <summary>
        /// 远程帧
        /// </summary>
        public string pRFrameFlag { get; set; }

        /// <summary>
        /// 是否为CANFD
        /// </summary>
        public bool pIsCanFd { get; set; }

        /// <summary>
        /// 是否为CANFD的BRS
        /// </summary>
        public bool pIsCanBrs { get; set; }

        /// <summary>
        /// 数据长度
        /// </summary>
        public string pDataLength { get; set; }

        /// <summary>
        /// 接收到的HEX报文
        /// </summary>
        public string pDataHEX { get; set; }

        /// <summary>
        /// 接收到的ASCII报文
        /// </summary>
        public string pDataASCII { get; set; }
    }
}
