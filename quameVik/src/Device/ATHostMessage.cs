/*
 * An EventArgs subclass that holds only a private, initially empty string-to-string dictionary.
 */
using System;
using System.Collections.Generic;

namespace quameVik.Device
{
    /// <summary>
    /// 原生消息定义
    /// </summary>
    public class ATHostMessage : EventArgs
    {
        private Dictionary<string,string> mDictAssetID=new Dictionary<string, string>();
    }
}
