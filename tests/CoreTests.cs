using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using quameVik.CoreFoundation;
using Xunit;

namespace Tests
{
    public class VersionCompareTests
    {
        [Fact]
        public void NewerVersionWins()
        {
            Assert.Equal("2.10.1", VersionCompare.CompareVersion("2.9.5", "2.10.1"));
            Assert.Equal("", VersionCompare.CompareVersion("1.0", "1.0"));
        }
    }

    /// <summary>
    /// A small HTTP server on 127.0.0.1 for the tests: each path answers the bytes given for it,
    /// any other 404; every request is kept as its path, followed by " " and its body if it has one.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly List<string> asked = new List<string>();
        public readonly string Url;

        public LocalServer()
        {
            Random random = new Random();
            while (true)
            {
                Url = "http://127.0.0.1:" + random.Next(20000, 60000) + "/";
                listener.Prefixes.Clear();
                listener.Prefixes.Add(Url);
                try
                {
                    listener.Start();
                    break;
                }
                catch (HttpListenerException)
                {
                }
            }
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Add(string path, byte[] data)
        {
            lock (files)
                files[path] = data;
        }

        public string[] Asked
        {
            get { lock (asked) return asked.ToArray(); }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (asked)
                    asked.Add(context.Request.Url.AbsolutePath + (body.Length > 0 ? " " + body : ""));
                byte[] data;
                lock (files)
                    files.TryGetValue(context.Request.Url.AbsolutePath, out data);
                try
                {
                    if (data == null)
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        context.Response.ContentType = "application/octet-stream";
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Tests whose library code pumps Windows Forms messages (Application.DoEvents) from its own
    /// threads run alone, after the others.
    /// </summary>
    [CollectionDefinition("DoEvents", DisableParallelization = true)]
    public class DoEventsCollection
    {
    }

    internal static class TempDir
    {
        public static string Make()
        {
            string dir = Path.Combine(Path.GetTempPath(), "coretest-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public class ZipTests
    {
        [Fact]
        public void PackFilesThenUnzipByFilter()
        {
            string dir = TempDir.Make();
            string source = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(source, "Payload"));
            File.WriteAllText(Path.Combine(source, "Payload", "a.txt"), "first");
            File.WriteAllText(Path.Combine(source, "b.txt"), "second");
            string zip = Path.Combine(dir, "x.zip");

            Assert.True(Utility.PackFiles(zip, source));
            Assert.True(Utility.zipContains(zip, "a.txt"));
            Assert.False(Utility.zipContains(zip, "c.txt"));

            // Only the entry the filter names is written, under its folder.
            string target = Path.Combine(dir, "out");
            Assert.Equal(1, Utility.unzip(zip, target, new[] { "a.txt" }));
            Assert.Equal("first", File.ReadAllText(Path.Combine(target, "Payload", "a.txt")));
            Assert.False(File.Exists(Path.Combine(target, "b.txt")));

            // The stream reader flattens the path when asked to.
            string flat = Path.Combine(dir, "flat");
            Assert.Equal(1, Utility.unzipEX(zip, flat, new[] { "a.txt" }, true, false, true, null));
            Assert.Equal("first", File.ReadAllText(Path.Combine(flat, "a.txt")));
        }
    }

    public class JsonTests
    {
        [Fact]
        public void ParseThenWriteGivesTheSameValues()
        {
            string text = "{\"name\":\"a \\\"b\\\"\\n\", \"size\": 1.5, \"ok\": true, \"none\": null, \"list\": [1, \"x\", {}]}";
            JsonObject obj = (JsonObject)JsonParser.ToObject(text);
            Assert.Equal("a \"b\"\n", ((JsonString)obj["name"]).Value);
            Assert.Equal(1.5, ((JsonNumber)obj["size"]).Value);
            Assert.True(((JsonBoolean)obj["ok"]).Value);
            Assert.Same(JsonNull.Value, obj["none"]);
            Assert.Equal(3, ((JsonArray)obj["list"]).Count);

            JsonTextWriter writer = new JsonTextWriter();
            obj.Write(writer);
            Assert.Equal("{\"name\":\"a \\\"b\\\"\\n\",\"size\":1.5,\"ok\":true,\"none\":null,\"list\":[1,\"x\",{}]}", writer.ToString());
            Assert.Throws<FormatException>(() => JsonParser.ToObject("{\"a\":}"));
        }
    }

    public class PinYinTests
    {
        [Fact]
        public void LettersAndFullWidthLettersAreKept()
        {
            // ASCII letters are upper-cased, full-width ones only turned into ASCII; other ASCII
            // marks are dropped unless KeepExceptAsciiChar is given.
            Assert.Equal("ab1C", PinYinClass.MakePinYin("ａｂ1-c", PinYinOptions.Default));
            Assert.Equal("ab1-C", PinYinClass.MakePinYin("ａｂ1-c", PinYinOptions.KeepExceptAsciiChar));
        }

        [Fact]
        public void ChineseBecomesPinYin()
        {
            // Han characters go through SectionPosition/PinYin, "①" (lead byte 0xA2) through ChineseName;
            // 兙 has no reading in the table.
            Assert.Equal("ZHONGGUO1", PinYinClass.MakePinYin("中国①", PinYinOptions.Default));
            Assert.Equal("Z?", PinYinClass.MakePinYin("中兙", PinYinOptions.FirstCharacterOnly | PinYinOptions.UnknowChineseToQuestion));
        }
    }

    public class LanguageTests
    {
        [Fact]
        public void LoadLangReadsTheLanguageFile()
        {
            LanguageInterface lang = LanguageInterface.Instance();
            string folder = Folder.LangFolder.Replace('\\', '/') + "/Languages";
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "fr-FR.ini"), "; comment\n[lang]\nHello = Bonjour\nhello=second\nTwo = one\\ntwo\n", Encoding.UTF8);
            bool changed = false;
            LanguageInterface.DisplayLanguageChangedEventHandler handler = () => changed = true;
            lang.DisplayLanguageChanged += handler;
            try
            {
                lang.LoadLang(CultureInfo.GetCultureInfo("fr-FR"));
            }
            finally
            {
                lang.DisplayLanguageChanged -= handler;
            }
            Assert.True(changed);
            Assert.Equal("fr-FR", lang.CurrentLanguage.LangName);
            // Keys ignore case and the first of two equal keys wins.
            Assert.Equal("Bonjour", lang.GetString("HELLO"));
            Assert.Equal("", lang.GetString("missing"));
            // An escaped line break in the file becomes a plain one.
            Assert.Equal("one" + Environment.NewLine + "two", lang.GetString("two"));
        }
    }

    [Collection("DoEvents")]
    public class HttpTests
    {
        [Fact]
        public void GetTextDownloadFileAndSize()
        {
            using (LocalServer server = new LocalServer())
            {
                byte[] data = new byte[20000];
                new Random(1).NextBytes(data);
                server.Add("/data.bin", data);
                server.Add("/text.txt", Encoding.UTF8.GetBytes("hello 你好"));

                Assert.Equal("hello 你好", Utility.GetContentStringFromUrl(server.Url + "text.txt", Encoding.UTF8));
                Http http = new Http();
                for (int i = 0; i < 3; i++)
                {
                    // An unclosed probe keeps one of the host's two connections, so the third would wait.
                    Assert.Equal(20000L, http.GetDownloadFileSize(server.Url + "data.bin"));
                }
                long received = 0;
                http.ProgressChanged += (sender, e) => received = e.ReceiveLength;
                string file = Path.Combine(TempDir.Make(), "data.bin");
                Assert.True(http.DownLoadFile(server.Url + "data.bin", file));
                Assert.Equal(data, File.ReadAllBytes(file));
                Assert.Equal(20000L, received);
                Assert.False(http.DownLoadFile(server.Url + "missing.bin", file + "2"));
            }
        }
    }

    public class FolderTests
    {
        [Fact]
        public void CheckFolderMakesEveryLevelAndClearFolderEmptiesIt()
        {
            string dir = TempDir.Make();
            string deep = dir + "\\a\\b\\c";
            Assert.True(Folder.CheckFolder(deep));
            Assert.True(Directory.Exists(Path.Combine(dir, "a", "b", "c")));
            File.WriteAllText(Path.Combine(dir, "a", "f.txt"), "x");
            Assert.True(Folder.ClearFolder(dir + "\\a"));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(dir, "a")));
            Assert.False(Folder.ClearFolder(dir + "\\missing"));
            Assert.Equal("a\\b\\", Folder.PathFormat("a/b//"));
        }
    }

    public class IniTests
    {
        [Fact]
        public void KeysAreSetReadListedAndDeleted()
        {
            string ini = Path.Combine(TempDir.Make(), "config.ini");
            Assert.Equal("", IniClass.GetIniSectionKey("Setting", "Mode", ini));
            Assert.True(IniClass.SetIniSectionKey("Setting", "Mode", "Tile", ini));
            Assert.True(IniClass.SetIniSectionKey("Other", "Mode", "List", ini));
            Assert.True(IniClass.SetIniSectionKey("setting", "mode", "Details", ini));
            Assert.True(IniClass.SetIniSectionKey("Setting", "Tag", "x=y", ini));
            Assert.Equal("Details", IniClass.GetIniSectionKey("Setting", "Mode", ini));
            Assert.Equal("List", IniClass.GetIniSectionKey("Other", "Mode", ini));
            Assert.Equal("x=y", IniClass.GetIniSectionKey("Setting", "Tag", ini));
            Assert.Equal(new[] { "Mode", "Tag" }, IniClass.GetIniSectionAllKey("Setting", ini));
            Assert.True(IniClass.DeleteSectionKey("Setting", "Mode", ini));
            Assert.Equal("", IniClass.GetIniSectionKey("Setting", "Mode", ini));
        }
    }

    [Collection("DoEvents")]
    public class DownloadQueueTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void TaskIsKeptInSQLiteAndResumedByUrl()
        {
            using (LocalServer server = new LocalServer())
            {
                byte[] data = new byte[150000];
                new Random(2).NextBytes(data);
                string url = server.Url + "queue-" + Guid.NewGuid().ToString("N") + ".bin";
                server.Add(new Uri(url).AbsolutePath, data);
                MultiThreadDownload queue = MultiThreadDownload.Instance();
                MultiThreadDownloadItemInfo info = new MultiThreadDownloadItemInfo();
                info.Url = url;
                info.SavePath = TempDir.Make();
                info.Name = "file.bin";
                info.Class = ResourceClass.Software;
                info.Type = ResourceType.IAP;

                MultiThreadDownloadItem item = queue.NewTask(info);
                Assert.Equal(TaskState.Waiting, item.ItemInfo.Status);
                long taskId = item.ItemInfo.TaskID;
                MultiThreadDownloadDB db = MultiThreadDownloadDB.GetInstance();
                Assert.NotNull(db.Get_Task(info, ""));

                // The queue starts the task, which learns the size from the server and keeps it.
                Assert.True(WaitFor(() => db.Get_Task(info, "").ResourceSize == data.Length));
                Assert.True(File.Exists(info.FilePath + ".temp.quameVik.download"));
                queue.Stop(item);
                Assert.True(WaitFor(() => !queue.DownloadingList.Contains(item) && !queue.WaitingList.Contains(item)));

                MultiThreadDownloadItemInfo again = new MultiThreadDownloadItemInfo();
                again.Url = url;
                again.SavePath = info.SavePath;
                again.Name = "file.bin";
                MultiThreadDownloadItem resumed = queue.NewTask(again);
                Assert.Equal(taskId, resumed.ItemInfo.TaskID);
                Assert.Equal(data.Length, resumed.ItemInfo.ResourceSize);
                queue.Delete(resumed);
                Assert.Null(db.Get_Task(info, ""));
            }
        }

        [Fact]
        public void AWaitingTaskWhoseHostIsBusyDoesNotHoldBackTheTaskBehindIt()
        {
            // A server that takes connections and never answers, so a started task keeps its host.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            int port = ((IPEndPoint)silent.LocalEndpoint).Port;
            MultiThreadDownload queue = MultiThreadDownload.Instance();
            List<MultiThreadDownloadItem> items = new List<MultiThreadDownloadItem>();
            try
            {
                // New tasks go to the head of the queue, so the last one, waiting for 127.0.0.1,
                // stands before the one on another host.
                foreach (string host in new[] { "127.0.0.1", "localhost", "127.0.0.1" })
                {
                    MultiThreadDownloadItemInfo info = new MultiThreadDownloadItemInfo();
                    info.Url = "http://" + host + ":" + port + "/host-" + Guid.NewGuid().ToString("N") + ".bin";
                    info.SavePath = TempDir.Make();
                    info.Name = "file.bin";
                    info.Class = ResourceClass.Software;
                    info.Type = ResourceType.IAP;
                    items.Add(queue.NewTask(info));
                    if (items.Count == 1)
                        Assert.True(WaitFor(() => queue.DownloadingList.Contains(items[0])));
                }
                Assert.True(WaitFor(() => !queue.WaitingList.Contains(items[1])));
                Assert.Contains(items[2], queue.WaitingList);
            }
            finally
            {
                items.ForEach(queue.Delete);
                silent.Stop();
            }
            List<string> hosts = Screen.Get<List<string>>(queue, "listSpeedCheckHost");
            Assert.True(WaitFor(() => hosts.Count == 0));
        }
    }
}
