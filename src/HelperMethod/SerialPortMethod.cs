/*
 * Drives one serial port for request/response exchanges and for continuous background reception.
 * SetSerialPortParam must run first to create the port object; the other members read the shared
 * sPort field and return false, null or "" while it is null or closed. The background thread polls
 * BytesToRead, waits until the byte count stops growing, reads the batch and passes it to
 * DelegateMethod for counting, parsing and logging. ParameterConfig, AutoSendCmd and AutoSendBuf
 * each write a request and then collect the reply through SerialReceiveData, holding a static lock
 * so that concurrent callers do not interleave their exchanges.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

using System.Diagnostics;

namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class SerialPortMethod
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SerialPortMethod()
        {
        }

        /// <summary>
        /// 串口
        /// </summary>
        public SerialPort sPort = null;

        /// <summary>
        /// 用来获取当前串口状态；
        /// 主要用于接收数据线程，获取串口的异常关闭情况；
        /// </summary>
        public bool isManual = false;

        /// <summary>
        /// 数据接收线程
        /// </summary>
        public Thread cDataRecThread = null;

        /// <summary>
        /// 串口收发的锁对象
        /// </summary>
        private static object serialLockObj = new object();

        /// <summary>
        /// 配置串口的参数
        /// </summary>
        /// <param name="portName">串口号</param>
        /// <param name="portBaud">波特率</param>
        /// <param name="dataBit">数据位</param>
        /// <param name="stopBit">停止位</param>
        /// <param name="parity">检验位</param>
        public void SetSerialPortParam(string portName, int portBaud, int dataBit, StopBits stopBit, Parity parity)
        {
            // The port is only created here, not opened; a previous sPort object is replaced by
            // the new one.
            sPort = new SerialPort(portName, portBaud, parity, dataBit, stopBit);
            //设置串口读取超时时间
            sPort.ReadTimeout = 5;
        }

        #region 判断串口状态
        /// <summary>
        /// 判断串口状态
        /// </summary>
        /// <returns></returns>
        public bool GetIsOpen()
        {
            // A port that was never configured, or was cleared by CloseSerialPort, reports closed.
            if (sPort == null) return false;
            return sPort.IsOpen;
        }
        #endregion

        #region 关闭串口
        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns></returns>
        public bool CloseSerialPort()
        {
            // Returns false if there is no port or if Close throws; in the throwing case sPort is
            // left set.
            try
            {

                if (sPort == null) return false;
                if (sPort.IsOpen) sPort.Close();

                // Clearing the field makes GetIsOpen return false and the send methods refuse
                // until the port is configured again.
                sPort = null;

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 开启新线程进行数据的接收
        /// <summary>
        /// Only one receive thread is created while the field is set, so repeated calls do nothing
        /// until StopDataRecThread clears it.
        /// </summary>
        public void StartDataRecThread()
        {
            //开启接收数据线程
            if (cDataRecThread == null)
            {
                cDataRecThread = new Thread(DataReceiveThread);
                // As a background thread it does not keep the process alive when the forms close.
                cDataRecThread.IsBackground = true;
                cDataRecThread.Start();
            }
        }
        #endregion

        #region 关闭新线程 - 即停止数据的接收
        /// <summary>
        /// 关闭接收数据线程
        /// </summary>
        public void StopDataRecThread()
        {
            if (cDataRecThread == null) return;
            // The field is cleared before the abort, so StartDataRecThread can create a fresh
            // thread even when the receive thread aborts itself.
            Thread thread = cDataRecThread;
            cDataRecThread = null;
            thread.Abort();
        }
        #endregion

        #region 新线程接收数据
        /// <summary>
        /// 接收数据的处理线程
        /// </summary>
        private void DataReceiveThread()
        {
            //第一次串口消息长度
            int lent = 0;

            //第二次串口消息长度
            int lenp = 0;

            //循环变量，长度连续一致的次数
            int cnt = 0;

            while (true)
            {
                // Reset each pass; if sPort is null the division throws and the delay stays 0.
                double TimeoutDelay = 0;
                try
                {
                    // Integer division before the conversion to double: at 9600 baud 50000/9600
                    // gives 5 ms, and at 115200 baud it gives 0, so Sleep(0) only yields.
                    TimeoutDelay = 50000 / sPort.BaudRate;
                }
                catch (Exception ex)
                {
                    Debug.Print("异常位置：SerialPortMethod ----> DataReceiveThread，异常信息：" + ex.Message);
                }

                #region 等待串口接收数据

                if (true)
                {
                    //如果串口关闭，则提示并结束线程
                    try
                    {
                        //等待串口来数据
                        while (sPort.BytesToRead == 0)
                        {
                            // Sleeping between polls keeps the idle thread from spinning the CPU.
                            Thread.Sleep((int)TimeoutDelay);
                        }
                    }
                    catch (Exception ex)
                    {
                        //如果不是手动关闭串口，则提示串口异常断开
                        if (!isManual)
                        {
                            //显示提示信息
                            if (sPort != null) DelegateMethod.ShowTipsInfo?.Invoke(string.Format("{0} {1},{2},{3},{4},{5}", sPort.PortName, Languages.GetGlobalText("已断开"), sPort.BaudRate, sPort.DataBits
                                , DelegateMethod.GetStrStopBits(sPort.StopBits), DelegateMethod.GetStrParityBit(sPort.Parity)));

                            //结束数据监听线程
                            StopDataRecThread();
                        }

                        // isManual is cleared after any wait failure, so one manual close
                        // suppresses only one disconnect message.
                        isManual = false;
                        Debug.Print("异常位置：FrmMain --- >> DataReceiveThread，异常信息：{0}", ex.Message);

                        // Reached after a manual close, since StopDataRecThread aborts this thread
                        // in the other case; the next pass polls the port again.
                        continue; // 退出当前循环
                    }
                }
                #endregion

                #region 设置循环条件
                // lenp is not reset and still holds the previous batch's count, so the first
                // comparison in the loop below is against that value.
                cnt = 0;
                #endregion

                #region 接收数据，直到两次串口接收字节流长度一样，跳出循环
                // Polls about every 10 ms until two comparisons in a row match, meaning three
                // equal readings; e.g. readings 8, 16, 16, 16 give cnt 0, 0, 1, 2 and the loop
                // ends roughly 20 ms after the data stopped growing.
                do
                {
                    try
                    {
                        lent = lenp;
                        lenp = sPort.BytesToRead;
                    }
                    catch (Exception ex)
                    {
                        // If BytesToRead throws, the counters keep their old values, so a failing
                        // port still exits this loop after a few polls.
                        Debug.Print("异常位置：SerialPortMethod --- >> DataReceiveThread，异常信息：{0}", ex.Message);
                    }
                    Thread.Sleep(10);

                    if (lent == lenp)
                    {
                        cnt++; //如果两次结果一致，计数器加1
                    }
                    else
                    {
                        cnt = 0;
                    }
                }
                while (cnt < 2);
                #endregion

                #region 读取串口数据
                // cnt2 stays 0 when the read throws, which the check after the read treats as no
                // data.
                int cnt2 = 0;
                byte[] _recBuf = null;

                try
                {
                    //获取字节流长度
                    int BytesToRead = sPort.BytesToRead;

                    //定义接收字节流数组
                    _recBuf = new byte[BytesToRead];

                    //调用串口读取函数，返回读取到的字节数
                    cnt2 = sPort.Read(_recBuf, 0, BytesToRead);
                }
                catch (Exception ex)
                {
                    Debug.Print("异常位置：SerialPortMethod ---->>> cnt = this.sp.Read(_recBuf, 0, BytesToRead); 异常消息：{0}", ex.Message);
                }

                #endregion

                #region 如果没有数据，则继续收取
                // Nothing is counted, parsed or logged for an empty or failed read.
                if (cnt2 == 0) continue;
                #endregion
                // Called with (0, 1), the receive-side argument, once per batch and not once per
                // byte.
                DelegateMethod.ShowSendRecNums(0, 1);
                #region 数据解析
                //对接收到的数据进行解析
                DelegateMethod.ProcessReceiveInfo(_recBuf);
                #endregion

                #region 显示日志
                //数据转字符串格式
                string sAll = FrmMain.DECToHEX(_recBuf);
                //显示日志
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("接收："), sAll.Trim()));
                #endregion
            }
        }
        #endregion

        #region 通信的一些方法
        #region 参数配置方法
        /// <summary>
        /// 参数配置方法
        /// </summary>
        /// <param name="bytes">要发送的字节流</param>
        /// <returns></returns>
        public byte[] ParameterConfig(byte[] bytes)
        {
            // The lock is static, so exchanges through every instance of this class are serialized
            // against one another.
            byte[] bytesRec = null;
            lock (serialLockObj)
            {
                // A closed or missing port, or a failed write, returns null without waiting for a
                // reply.
                if (!AutoSendByte(bytes)) return null;

                // Waiting for the output buffer to drain makes the reply timeout in
                // SerialReceiveData start after the request has left the driver buffer.
                while (sPort.BytesToWrite > 0)
                {
                    Thread.Sleep(1);
                }

                bytesRec = SerialReceiveData();
            }
            return bytesRec;

        }
        #endregion

        #region 发送字节数组
        /// <summary>
        /// 发送字节数组
        /// </summary>
        /// <param name="bytes">要发送的字节流</param>
        /// <returns></returns>
        public bool AutoSendByte(byte[] bytes)
        {
            try
            {
                // Both checks return false before anything is counted or logged.
                if (sPort == null) return false;
                if (!sPort.IsOpen) return false;
                // This call and the log entry happen before Write, so they still occur when Write
                // then throws.
                DelegateMethod.ShowSendRecNums(1, 0);
                #region 记录日志
                string sAll = FrmMain.DECToHEX(bytes);
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("发送："), sAll.Trim()));
                #endregion



                sPort.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception ex)
            {
                Debug.Print("异常信息：{0}", ex.Message);
                return false;
            }
        }

        #endregion

        #region 发送指令，并接收结果
        /// <summary>
        /// 发送指令，等待回复，并解析
        /// </summary>
        /// <param name="sendBytes">要发送的字节流</param>
        /// <returns></returns>
        public string AutoSendCmd(byte[] sendBytes)
        {
            byte[] recBuf = null;
            lock (serialLockObj)
            {
                // Same request/reply sequence as ParameterConfig; only the decoding of the result
                // differs.
                if (!AutoSendByte(sendBytes)) return "";

                while (sPort.BytesToWrite > 0)
                {
                    Thread.Sleep(1);
                }

                recBuf = SerialReceiveData();
            }

            // An empty string stands for a failed send and for no reply alike.
            if (recBuf == null) return "";

            // The reply is decoded as GB2312 text and trimmed, so leading or trailing whitespace
            // and line breaks are not returned.
            string str = Encoding.GetEncoding("GB2312").GetString(recBuf);

            //返回接收到的结果
            return str.Trim();
        }
        #endregion

        #region 发送指令，并接收结果 - 直接返回结果
        /// <summary>
        /// 发送指令，等待回复，并解析
        /// </summary>
        /// <param name="sendBuf">要发送的字节流</param>
        /// <returns></returns>
        public byte[] AutoSendBuf(byte[] sendBuf)
        {
            // Same sequence as ParameterConfig, returning the raw reply bytes or null.
            byte[] recBuf = null;
            lock (serialLockObj)
            {
                if (!AutoSendByte(sendBuf)) return null;

                while (sPort.BytesToWrite > 0)
                {
                    Thread.Sleep(1);
                }

                recBuf = SerialReceiveData();
            }

            //返回接收到的结果
            return recBuf;
        }
        #endregion

        #region 接收串口数据
        /// <summary>
        /// 主动接收串口数据，不使用串口自身的接收事件，使用定时器查询长度
        /// </summary>
        /// <returns></returns>
        public byte[] SerialReceiveData()
        {
            try
            {
                if (sPort == null) return null;

                //第一次消息长度
                int lent = 0;

                //第二次消息长度
                int lenp = 0;

                //循环变量，长度连续一致的次数
                int cnt = 0;

                #region 等待接收数据
                // Busy-waits without sleeping for the first byte, up to TimeoutDelay*10+20 ms;
                // e.g. 9600 baud gives 5*10+20 = 70 ms, and 115200 baud gives 20 ms.
                DateTime startTime = DateTime.Now;
                TimeSpan ts;
                int TimeoutDelay = 50000 / sPort.BaudRate;
                try
                {
                    while (sPort.BytesToRead == 0 && ((ts = DateTime.Now - startTime).TotalMilliseconds < (TimeoutDelay * 10 + 20)))
                    { }
                }
                catch
                {
                    // A failure during the wait only pauses 10 ms; a port that keeps failing
                    // throws again on the next BytesToRead and reaches the outer handler, which
                    // returns null.
                    Thread.Sleep(10);
                }

                #endregion


                cnt = 0;
                // Same stability rule as the receive thread, but lenp starts at 0; with no reply
                // the readings 0, 0, 0 end the loop after about 20 ms.
                do
                {
                    lent = lenp;
                    lenp = sPort.BytesToRead;
                    Thread.Sleep(10);
                    if (lent == lenp)
                    {
                        cnt++; //如果两次结果一致，计数器加1
                    }
                    else
                    {
                        cnt = 0;
                    }
                    //3次结果一致，跳出循环
                }
                while (cnt < 2);



                #region 接收数据
                //获取字节流长度
                int BytesToRead = sPort.BytesToRead;

                //定义接收数组
                byte[] _recBuf = new byte[BytesToRead];

                //接收到的字节数
                int cnt2 = 0;

                //调用串口读取函数，返回读取到的字节数
                try
                {
                    // A read error is swallowed, leaving cnt2 at 0, so the caller gets null.
                    cnt2 = sPort.Read(_recBuf, 0, BytesToRead);
                }
                catch { }
                #endregion


                #region 如果没有数据，则返回空
                // When the timeout passes with no data, the buffer has length 0, the read returns
                // 0 and null is returned here.
                if (cnt2 == 0) return null;
                #endregion

                #region 显示日志
                //数据转字符串格式
                string recAll = FrmMain.DECToHEX(_recBuf);
                //显示日志
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("接收："), recAll.Trim()));
                // Unlike the receive thread, the log entry is written before the receive count is
                // reported.
                DelegateMethod.ShowSendRecNums(0, 1);
                #endregion

                //返回接收到的结果
                return _recBuf;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：SerialPortMethod --- 》SerialReceiveData，错误信息：{0}", ex.Message);
                // Any other failure, including BaudRate or BytesToRead on a closed port, is
                // reported to the caller as null.
                return null;
            }

        }
        #endregion

        #region 发送数据字节流
        /// <summary>
        /// 发送数据字节流
        /// </summary>
        /// <param name="bytes">要发送的字节流</param>
        /// <returns></returns>
        public bool SendByte(byte[] bytes)
        {
            // Same checks, counting and logging as AutoSendByte, without waiting for a reply.
            try
            {
                if (sPort == null) return false;
                if (!sPort.IsOpen) return false;
                DelegateMethod.ShowSendRecNums(1, 0);

                #region 记录日志
                string sAll = FrmMain.DECToHEX(bytes);
                DelegateMethod.ShowLogs?.Invoke(string.Format("{0:HH:mm:ss.fff} {1}{2}\r\n", DateTime.Now, Languages.GetGlobalText("发送："), sAll.Trim()));
                #endregion

                sPort.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：SerialPortMethod --- > SendByte，异常信息：{0}", ex.Message);
                return false;
            }
        }

        #endregion
        #endregion
    }
}
