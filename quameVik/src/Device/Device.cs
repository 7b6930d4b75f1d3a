/*
 * Defines the event-argument and handle-holder types used by the device code. They cover
 * connection and recovery-mode changes, file deletion, data-transfer progress, application install
 * progress and completion, and package-command status. Each is a plain container filled by its
 * constructor. Some expose settable members such as Cancel or FilePath, so a handler can change
 * them, and several transfer values have only setters. ServiceInfo and AfcInfo hold native handles
 * in public fields with no behavior.
 */
using System;
using System.ComponentModel;

namespace quameVik.Device
{
    /// <summary>
    /// 设备连接、断开、还原、升级事件参数
    /// </summary>
    public class ConnectionChangedEventArgs : EventArgs
    {
        #region Fields
        private DeviceAction mAction;
        private iPhoneDevice mDevice;
        private string mDeviceIdentifier;
        private int mNotificationId;
        #endregion

        #region Constructor
        /// <summary>
        /// Reads device.Identifier during construction, so a null device throws
        /// NullReferenceException here rather than later.
        /// </summary>
        public ConnectionChangedEventArgs(iPhoneDevice device, int notificationId, DeviceAction action)
        {
            mDevice = device;
            mNotificationId = notificationId;
            mAction = action;
            mDeviceIdentifier = device.Identifier;
        }
        #endregion

        #region Properties
        public DeviceAction Action
        {
            get
            {
                return mAction;
            }
        }
        /// <summary>
        /// 设备
        /// </summary>
        public iPhoneDevice Device
        {
            get
            {
                return mDevice;
            }
        }
        #endregion
    }

    /// <summary>
    /// 恢复模式设备连接、断开、还原、升级事件参数
    /// </summary>
    public class RecoveryConnectionChangedEventArgs : EventArgs
    {
        #region Fields
        private DeviceAction mAction;
        private iPhoneRecoveryDevice mDevice;
        private string mDeviceSerialNumber;
        #endregion

        #region Constructor
        /// <summary>
        /// Only code in this assembly can create these arguments; a null device throws on the
        /// SerialNumber read.
        /// </summary>
        internal RecoveryConnectionChangedEventArgs(iPhoneRecoveryDevice device, DeviceAction action)
        {
            mDevice = device;
            mAction = action;
            mDeviceSerialNumber = device.SerialNumber;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 恢复模式设备
        /// </summary>
        public iPhoneRecoveryDevice Device
        {
            get
            {
                return mDevice;
            }
        }
        #endregion
    }

    /// <summary>
    /// Afc 文件删除事件参数
    /// </summary>
    public class FileDeleteEventArgs : CancelEventArgs
    {
        #region Fields
        /// <summary>
        /// 路径
        /// </summary>
        private string mFilePath = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数，可指定源/目标，设置取消
        /// </summary>
        /// <param name="strPath"></param>
        public FileDeleteEventArgs(string strPath)
        {
            // Inheriting CancelEventArgs gives a Cancel flag that starts false, and FilePath stays
            // writable, so a handler can change the path as well.
            mFilePath = strPath;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return mFilePath;
            }
            set
            {
                mFilePath = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// 数据传输事件参数
    /// </summary>
    public class DataTransferEventArgs : System.EventArgs
    {
        #region Fields
        /// <summary>
        /// 是否取消
        /// </summary>
        private bool m_Cancel;
        /// <summary>
        /// 错误类型
        /// </summary>
        private ErrorType m_ErrorType;
        /// <summary>
        /// PC 文件
        /// </summary>
        private string m_FileOnPC;
        /// <summary>
        /// 手机文件
        /// </summary>
        private string m_FileOnPhone;
        /// <summary>
        /// 文件大小
        /// </summary>
        private long m_FileSize;
        /// <summary>
        /// 最后错误消息
        /// </summary>
        private string m_LastErrMsg;
        /// <summary>
        /// 最后一次读取数据大小
        /// </summary>
        private int m_LastTransSize;
        /// <summary>
        /// 传输速度
        /// </summary>
        private int m_Speed;
        /// <summary>
        /// 传输是否成功
        /// </summary>
        private bool m_Success;
        /// <summary>
        /// 传输大小
        /// </summary>
        private long m_TransSize;
        #endregion
        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFileOnPhone"></param>
        /// <param name="strFileOnPC"></param>
        public DataTransferEventArgs(string strFileOnPhone, string strFileOnPC)
        {
            // Every field gets a default first, with Success true and ErrorType Unknown. Only the
            // two paths come from the arguments, so size and progress values must be set through
            // the properties afterwards.
            m_FileOnPhone = string.Empty;
            m_FileOnPC = string.Empty;
            m_LastErrMsg = string.Empty;
            m_FileSize = 0L;
            m_TransSize = 0L;
            m_LastTransSize = 0;
            m_Speed = 0;
            m_Success = true;
            m_Cancel = false;
            m_ErrorType = ErrorType.Unknown;
            m_FileOnPhone = strFileOnPhone;
            m_FileOnPC = strFileOnPC;
        }
        #endregion
        #region Properties
        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_Cancel;
            }
            set
            {
                m_Cancel = value;
            }
        }

        /// <summary>
        /// 错误类型
        /// </summary>
        public ErrorType ErrorType
        {
            // ErrorType, LastErrMsg, LastTransSize, Speed and Success have only setters here, so
            // holders of these arguments can record those values but not read them back through
            // this class.
            set
            {
                m_ErrorType = value;
            }
        }
        /// <summary>
        /// PC 文件
        /// </summary>
        public string FileOnPC
        {
            get
            {
                return m_FileOnPC;
            }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize
        {
            get
            {
                return m_FileSize;
            }
            set
            {
                m_FileSize = value;
            }
        }
        /// <summary>
        /// 最后错误消息
        /// </summary>
        public string LastErrMsg
        {
            set
            {
                m_LastErrMsg = value;
            }
        }
        /// <summary>
        /// 最后一次读取数据大小
        /// </summary>
        public int LastTransSize
        {
            set
            {
                m_LastTransSize = value;
            }
        }
        /// <summary>
        /// 传输速度
        /// </summary>
        public int Speed
        {
            set
            {
                m_Speed = value;
            }
        }
        /// <summary>
        /// 传输是否成功
        /// </summary>
        public bool Success
        {
            set
            {
                m_Success = value;
            }
        }
        /// <summary>
        /// 传输大小
        /// </summary>
        public long TransSize
        {
            get
            {
                return m_TransSize;
            }
            set
            {
                m_TransSize = value;
            }
        }

        #endregion
    }


    /// <summary>
    /// 连接 lockdown 服务返回的对象信息
    /// </summary>
    internal class ServiceInfo
    {
        #region Fields
        /// <summary>
        /// 句柄
        /// </summary>
        public System.IntPtr hService;
        /// <summary>
        /// 安全传输通道是否开启
        /// </summary>
        public int SecureIOContext;
        #endregion
    }

    /// <summary>
    /// 连接 afc 服务返回的对象信息
    /// </summary>
    internal class AfcInfo
    {
        #region Fields
        /// <summary>
        /// afc 服务连接句柄
        /// </summary>
        public System.IntPtr hAfc;
        /// <summary>
        /// soket 连接状态
        /// </summary>
        public int inSocket;
        /// <summary>
        /// 连接的服务名
        /// </summary>
        public string bundleID = string.Empty;
        #endregion
    }

    /// <summary>
    /// 安装应用程序事件参数
    /// </summary>
    public class InstallApplicationEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// 最后错误消息
        /// </summary>
        private string m_LastErrMsg;
        /// <summary>
        /// 最后错误消息序号
        /// </summary>
        private int m_LastErrNumber;
        /// <summary>
        /// 安装进度
        /// </summary>
        private InstallapplicationProgress m_progress;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="progress">安装进度</param>
        public InstallApplicationEventArgs(InstallapplicationProgress progress)
            : this(progress, 0, string.Empty)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="LastErrNumber"></param>
        /// <param name="LastErrMsg"></param>
        public InstallApplicationEventArgs(InstallapplicationProgress progress, int LastErrNumber, string LastErrMsg)
        {
            // The field defaults are overwritten straight away by the arguments; the one-argument
            // constructor passes 0 and an empty message.
            m_LastErrNumber = 0;
            m_LastErrMsg = string.Empty;
            m_progress = InstallapplicationProgress.NotStart;
            m_progress = progress;
            m_LastErrMsg = LastErrMsg;
            m_LastErrNumber = LastErrNumber;
        }
        #endregion
        #region Properties
        /// <summary>
        /// 安装进度
        /// </summary>
        public InstallapplicationProgress InstallProgress
        {
            get
            {
                return m_progress;
            }
        }
        /// <summary>
        /// 最后错误消息
        /// </summary>
        public string LastErrMsg
        {
            get
            {
                return m_LastErrMsg;
            }
        }
        #endregion
    }

    /// <summary>
    /// 安装应用程序完成事件参数
    /// </summary>
    public class InstallApplicationCompletedEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// 安装布尔结果
        /// </summary>
        private bool mResult;
        /// <summary>
        /// 安装应用程序信息
        /// </summary>
        private quameVik.CoreFoundation.FileSharingPackageInfo mInfo;
        /// <summary>
        /// 设备唯一识别串
        /// </summary>
        private string mUDID = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数，安装布尔结果，设备唯一识别串，安装应用程序信息
        /// </summary>
        /// <param name="blnResult"></param>
        /// <param name="identifier"></param>
        /// <param name="item"></param>
        public InstallApplicationCompletedEventArgs(bool blnResult, string identifier, quameVik.CoreFoundation.FileSharingPackageInfo item)
        {
            // The identifier and package info go through the public setters, so any holder of
            // these arguments can replace both later.
            mResult = blnResult;
            this.UDID = identifier;
            this.Info = item;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 安装应用程序信息
        /// </summary>
        public quameVik.CoreFoundation.FileSharingPackageInfo Info
        {
            get
            {
                return mInfo;
            }
            set
            {
                mInfo = value;
            }
        }
        /// <summary>
        /// 设备唯一识别串
        /// </summary>
        public string UDID
        {
            get
            {
                return mUDID;
            }
            set
            {
                mUDID = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// TalkingDataAssetsDidComplete 事件参数
    /// </summary>
    public class TalkingStatusEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// 按进度百分比
        /// </summary>
        private int m_PercentComplete;
        /// <summary>
        /// 状态
        /// </summary>
        private string m_Status = string.Empty;
        /// <summary>
        /// File name and command state are fixed at construction and exposed read-only.
        /// </summary>
        private string _fileName = string.Empty;
        private kPackageCommandStatus _state;

        private bool _cancel;
        #endregion

        #region Properties
        /// <summary>
        /// 取消进度处理
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
        public kPackageCommandStatus State
        {
            get { return _state; }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get { return _fileName; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Without a package state the state is kSuccess.
        /// </summary>
        public TalkingStatusEventArgs(string status, int percent, string fName)
            : this(status, percent, fName, kPackageCommandStatus.kSuccess)
        {
        }

        /// <summary>
        /// Cancel starts false on every instance and only a handler setting it changes it; percent
        /// is stored without a range check, so any int passed in is reported as given.
        /// </summary>
        public TalkingStatusEventArgs(string status, int percent, string fName, kPackageCommandStatus state)
        {
            m_Status = status;
            m_PercentComplete = percent;
            _fileName = fName;
            _state = state;
            Cancel = false;

        }
        #endregion

        public int PercentComplete
        {
            get
            {
                return m_PercentComplete;
            }
        }

        public string Status
        {
            get { return m_Status; }
        }

    }
}
