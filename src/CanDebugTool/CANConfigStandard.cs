namespace CanDebugTool
{
    //CAN指令配置标准
    public class CANConfigStandard
    {
        //CAN小工具配置标准(TCP/VCP)
        //CAN-小工具配置标准定义 P段

        //P-数据PASS模式 配置标准定义(USB)
        // Down : PBYTE "PD"+ Mode + 0 + 0 +保留[24] + MsgAndSrvSel[1] + 时间戳[1] + 保留[22] + CAN1波特率[2] + CAN2波特率[2] + 串口波特率[4] + 8数据位[1] + 校验位[1] + 停止位[1] + SpeedUp[1]“1加速，0不加速”
        //       TYPE_UINT32 DLen = 64 + 6;
        // St : PBYTE "PD"+ Mode + Status + 0
        //       TYPE_UINT32 DLen = 6;

        //P-数据PASS模式 配置标准定义(TCP)
        // Down : PBYTE "PD"+ Mode + Workmode + LocalIP[4] + LocalPort[2] + 保留[24]+MsgAndSrvSel[1] + 时间戳[1] + 帧格式[1] + 保留[22] + 目的IP[4] + 目的端口[2] + 保留[18] + CAN1波特率[2] + CAN2波特率[2] + 串口波特率[4] + 8数据位[1] + 校验位[1] + 停止位[1] + SpeedUp[1] 
        //       TYPE_UINT32 DLen = 5 + 64 + 4 + 2 + 64 - 6 -20 + 20; 
        // St : PBYTE "PD"+ Mode + Status + 0
        //       TYPE_UINT32 DLen = 6;

        //P-包BOARDING ID过滤模式 配置标准定义

        //P-包路由模式 配置标准定义

        
        //CAN-小工具配置标准定义 F段

        //F-FBYTE CAN数据通信ID(VCP)、转发端口(TCP)、CAN1与CAN2波特率、过滤配置
        //--VCP,TCP--  
        //例： Down : PBYTE "PD"+ Mode + 0 + 0 +保留[24] + MsgAndSrvSel[1] + 时间戳[1] + 保留[26] 波特率 ”CAN1“ 保留 ”CAN2“  波特率 UART XX XXXX XX  校验 停止 数据位 SpeedUp[1] + 保留[20] + 滤波器1配置[16] + 滤波器2配置[16]
        //        TYPE_UINT32 DLen = 2 + 1 + 1 + 24 + 1 + 1 + 26 + 8 + 2 + 20 + 2 + 8 + 4 + 1 + 1 + 1 + 1 + 20 + 16 + 16;

        //F-FBYTE CAN数据通信ID(VCP)、转发端口(TCP 源端口不变、目的端口改变)--
        // Down : PBYTE "PD"+ Mode + 0 + 0 +保留[24] + MsgAndSrvSel[1] + 时间戳[1] + 保留[10]+ 保留[16] 波特率 ”CAN1“ 保留 ”CAN2“  波特率 UART XX XXXX XX  校验 停止 数据位 SpeedUp[1] + 保留[20] + 滤波器1配置[16] + 滤波器2配置[16]
        //        TYPE_UINT32 DLen = 2 + 1 + 1 + 24 + 1 + 1 + 10 + 16+ 2+ 20 + 2 + 8 + 4 + 1 + 1 + 1 + 1 + 20 + 16 + 16;
        
        //F-FBYTE CAN数据通信ID(VCP)、取本机IP作为源IP、取目的IP作为目的IP
        // Down : PBYTE "PD"+ Mode + 0 + 0 +保留[24] + MsgAndSrvSel[1] + 时间戳[1] + 保留[10]+ 保留[16] 波特率 ”CAN1“ 保留 ”CAN2“  波特率 UART XX XXXX XX  校验 停止 数据位 SpeedUp[1] + 保留[20] + 滤波器1配置[16] + 滤波器2配置[16]
        //        TYPE_UINT32 DLen = 2 + 1 + 1 + 24 + 1 + 1 + 10 + 16+ 2+ 20 + 2 + 8 + 4 + 1 + 1 + 1 + 1 + 20 + 16 + 16;

        //CAN配置标准定义 公用

        //过滤器配置 8Byte
        //过滤器ID 4Byte
        //过滤器Mask 4Byte
        //启用位 4Byte

        //帧格式
        //1生效


        //滤波器1～2配置帧
        //过滤器功能(1) + 帧类型(1) + 过滤器组(1)+帧格式(1)+ 过滤器ID(4) + 过滤器Mask(4)
        //过滤器功能(1) = {1 允许0 禁止}
        //帧类型(1) = {0 都过 1 数据帧 2 远程帧}
        //过滤器组(1) = {0～7}
        //帧格式(1) = {0 标准帧 1 扩展帧}

        //工作模式
        //工作配置*2 => //0 正常(默认) 1 仅监听
		//2 回路 3 
		//4 自动收发自己发送的报文 5 single CAN模式使用
    }
}
