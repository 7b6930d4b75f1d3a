using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// The config file of a download, kept beside it so a stopped download resumes: the resource
    /// size, the count of parts, then one record a part at its OffSet: From, To, the byte lengths
    /// of Url and ReferenceUrl (two ints), ReceiveLength (at OffSet + 24, where the item patches
    /// it), then the two URLs in UTF-8.
    /// </summary>
    public partial class MultiThreadDownloadEventArgs
    {
        public MultiThreadDownloadEventArgs()
        {
            bufferLength = 1048576;
            threadCount = 5;
            urls = new List<KeyValuePair<string, string>>();
            subThreadInfos = new List<MultiThreadDownloadSubThreadInfo>();
        }

        internal void SaveConfig()
        {
            SaveThreadInfos();
        }

        internal void SaveThreadInfos(Stream fs)
        {
            if (fs == null)
            {
                using (FileStream file = new FileStream(ConfigPath, FileMode.Create, FileAccess.Write))
                {
                    WriteConfig(file);
                }
                return;
            }
            WriteConfig(fs);
        }

        internal void WriteConfig(Stream fs)
        {
            BinaryWriter writer = new BinaryWriter(fs, Encoding.UTF8);
            fs.Seek(0, SeekOrigin.Begin);
            writer.Write(ResourceSize);
            writer.Write(subThreadInfos.Count);
            foreach (MultiThreadDownloadSubThreadInfo info in subThreadInfos)
            {
                byte[] url = Encoding.UTF8.GetBytes(info.Url);
                byte[] referenceUrl = Encoding.UTF8.GetBytes(info.ReferenceUrl);
                info.OffSet = fs.Position;
                writer.Write(info.From);
                writer.Write(info.To);
                writer.Write(url.Length);
                writer.Write(referenceUrl.Length);
                writer.Write(info.ReceiveLength);
                writer.Write(url);
                writer.Write(referenceUrl);
            }
            writer.Flush();
            fs.SetLength(fs.Position);
        }

        /// <summary>
        /// A missing or unreadable config leaves no parts.
        /// </summary>
        internal void LoadConfig()
        {
            subThreadInfos.Clear();
            try
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(ConfigPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.UTF8))
                {
                    ResourceSize = reader.ReadInt64();
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        MultiThreadDownloadSubThreadInfo info = new MultiThreadDownloadSubThreadInfo(this);
                        info.OffSet = reader.BaseStream.Position;
                        info.From = reader.ReadInt64();
                        info.To = reader.ReadInt64();
                        int urlLength = reader.ReadInt32();
                        int referenceUrlLength = reader.ReadInt32();
                        info.ReceiveLength = reader.ReadInt64();
                        info.Url = Encoding.UTF8.GetString(reader.ReadBytes(urlLength));
                        info.ReferenceUrl = Encoding.UTF8.GetString(reader.ReadBytes(referenceUrlLength));
                        info.LastReceiveLength = info.ReceiveLength;
                        info.StartTime = DateTime.Now;
                        subThreadInfos.Add(info);
                    }
                }
            }
            catch (Exception)
            {
                subThreadInfos.Clear();
            }
        }
    }
}
