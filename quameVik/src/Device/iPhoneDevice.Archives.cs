/*
 * Talks to services on a connected device through one request/reply pattern. Each operation opens
 * a service with StartService, sends one dictionary request through send_message_managed, reads
 * dictionary replies with receive_message and closes the service with StopService. The remove,
 * restore and upgrade methods loop over replies, pass each progress value and status text to an
 * optional TalkingStatusEventHandler, and return true only when a status matches a fixed
 * completion string. LookupArchive instead returns a dictionary taken from the matching reply, and
 * exceptions in these four methods are swallowed, so failure shows up as false or null. The icon
 * and springboard methods share the mSpringboardSocket handle that StartSpringboardservices opens
 * and CloseSpringboardservices closes, and they open a temporary connection when that handle is
 * not positive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    /// <summary>
    /// iDevice
    /// </summary>
    public partial class iPhoneDevice : DeviceFunction
    {
        #region Archive
        /// <summary>
        /// Remove Archive
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveArchive(string bundleId)
        {
            // Same as the two-argument form with no progress callback, so nothing is reported
            // while it runs.
            return RemoveArchive(bundleId, null);
        }

        /// <summary>
        /// Remove Archive
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveArchive(string bundleId, TalkingStatusEventHandler StatusCallback)
        {
            int instproxy = 0;
            bool isSuccess = false;
            IDictionary<object, object> response = null;
            int percentComplete = 0;
            string statusComplete = string.Empty;

            // If the service cannot be started, returns false without sending anything, and
            // StopService is not reached.
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242446), ref instproxy, false)) return isSuccess;

            try
            {
                // The request pairs a fixed command string under one key with the bundle id under
                // another; bundleId is sent as given, without checks.
                Dictionary<object, object> request = new Dictionary<object, object>();
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242520), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242538));
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242568), bundleId);

                if (send_message_managed(instproxy, request))
                {
                    response = null;
                    // Replies are read until one carries the completion status or receive_message
                    // returns null. If a reply is not a Dictionary, the cast throws and the catch
                    // below ends the method.
                    do
                    {
                        response = (Dictionary<object, object>)receive_message(instproxy);
                        if (response == null) break;

                        // Progress resets to 0 for each reply, so a reply without a progress entry
                        // reports 0 rather than the previous value.
                        percentComplete = 0;
                        if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242614)))
                        {
                            percentComplete = Conversions.ToInteger(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242648)]);
                        }
                        if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242682)))
                        {
                            statusComplete = response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242698)].ToString();
                            if (StatusCallback != null)
                            {
                                StatusCallback(new TalkingStatusEventArgs(statusComplete, percentComplete, ""));
                            }
                            // ToLower runs before an exact comparison, so a status that differs
                            // from the expected text only in letter case still counts as
                            // completion.
                            if (statusComplete.ToLower() == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242714))
                            {
                                isSuccess = true;
                                break;
                            }
                        }
                        else if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242734)))
                        {
                            // An error reply sets the result to false but does not leave the loop.
                            // Reading goes on until a later completion status or a null reply, so
                            // a completion that follows an error still returns true.
                            isSuccess = false;
                            if (StatusCallback != null)
                            {
                                // The error callback gets a fixed status string, the percent read
                                // from this reply (0 if absent), and the error entry converted
                                // with Conversions.ToString as its third argument.
                                StatusCallback(new TalkingStatusEventArgs(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242748), percentComplete, Conversions.ToString(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242762)])));
                            }
                        }
                    } while (response != null);
                }
            }
            catch (Exception ex)
            {
                // The exception is stored in and then cleared from the Visual Basic runtime error
                // state, so it never reaches the caller; isSuccess keeps the value it had when the
                // throw happened.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            // Reached after a normal exit and after a caught exception alike, so every path past a
            // successful StartService closes the handle.
            StopService(ref instproxy);

            return isSuccess;
        }

        /// <summary>
        /// Get Archive File Path
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetArchiveFilePath(string bundleId)
        {
            // Wraps bundleId between a fixed prefix and suffix. string.Concat treats a null
            // bundleId as empty, which leaves only the prefix and suffix.
            string archivePath = string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242776), bundleId, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242822));
            // Jailbreaked devices get an extra root in front. Path.Combine inserts the host's
            // separator only when the root does not already end with one, and returns the built
            // path alone if that path is itself rooted.
            if (Jailbreaked)
            {
                archivePath = Path.Combine(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242834), archivePath);
            }
            return archivePath;
        }


        /// <summary>
        /// Clear Application Cache
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplicationCacheClear()
        {
            // The default clears only entries whose lowercased name starts with the fixed prefix
            // tested below.
            ApplicationCacheClear(false);
        }

        /// <summary>
        /// Clear Application Cache
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplicationCacheClear(bool clearAll)
        {
            string cachesPath = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242872);
            // The result of iPath.CheckPath replaces the fixed path before the existence check;
            // when that folder is missing, the method returns and nothing is deleted.
            cachesPath = iPath.CheckPath(cachesPath);
            if (!this.Exists(cachesPath)) return;

            // Each returned name is joined to cachesPath below, so entries are treated as names
            // relative to the caches folder.
            string[] files = GetFiles(cachesPath, true);
            for (int index1 = 0; index1 < files.Length; index1++)
            {
                string file = files[index1];
                string cachesPath2 = Path.Combine(cachesPath, file);
                // With clearAll every entry is removed; otherwise only names whose lowercased form
                // starts with the fixed prefix are. Both ToLower and StartsWith here are
                // culture-sensitive.
                if (clearAll || file.ToLower().StartsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242940)))
                {
                    // Directories go through DeleteDirectory with its second argument true;
                    // anything else goes through DeleteFile.
                    if (IsDirectory(cachesPath2))
                    {
                        DeleteDirectory(cachesPath2, true);
                    }
                    else
                    {
                        this.DeleteFile(cachesPath2);
                    }
                    // Pumps the Windows Forms message queue after each deletion so the UI keeps
                    // responding during a long clear. Event handlers can run at this point, so
                    // callers must allow for re-entry.
                    Application.DoEvents();
                }
            }
        }


        /// <summary>
        /// Restore Archive
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RestoreArchive(string bundleId)
        {
            // Same as the two-argument form with no progress callback.
            return RestoreArchive(bundleId, null);
        }

        /// <summary>
        /// Restore Archive
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RestoreArchive(string bundleId, TalkingStatusEventHandler StatusCallback)
        {
            int instproxy = 0;
            bool isSuccess = false;
            IDictionary<object, object> msgResponse = null;
            int percentComplete = 0;
            string msgStatusComplete = string.Empty;

            // Follows the same request/reply loop as RemoveArchive; only the service, command and
            // key strings differ, and it likewise returns false at once if the service cannot
            // start.
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242950), ref instproxy, false)) return isSuccess;

            try
            {
                Dictionary<object, object> request = new Dictionary<object, object>();
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243024), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243042));
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243060), bundleId);

                if (send_message_managed(instproxy, request))
                {
                    msgResponse = null;
                    do
                    {
                        msgResponse = (Dictionary<object, object>)receive_message(instproxy);
                        if (msgResponse == null) break;

                        percentComplete = 0;
                        if (msgResponse.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243106)))
                        {
                            percentComplete = Conversions.ToInteger(msgResponse[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243140)]);
                        }
                        if (msgResponse.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243174)))
                        {
                            msgStatusComplete = msgResponse[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243190)].ToString();
                            if (StatusCallback != null)
                            {
                                StatusCallback(new TalkingStatusEventArgs(msgStatusComplete, percentComplete, ""));
                            }
                            // CompareString with false does a binary comparison, so this works
                            // like the == test in RemoveArchive: the status is lowercased first,
                            // then matched exactly.
                            if (Operators.CompareString(msgStatusComplete.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243206), false) == 0)
                            {
                                isSuccess = true;
                                break;
                            }
                        }
                        else if (msgResponse.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243226)))
                        {
                            // As in RemoveArchive, an error reply reports through the callback but
                            // keeps the loop reading.
                            isSuccess = false;
                            if (StatusCallback != null)
                            {
                                StatusCallback(new TalkingStatusEventArgs(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243240), percentComplete, Conversions.ToString(msgResponse[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243254)])));
                            }
                        }
                    } while (msgResponse != null);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            StopService(ref instproxy);

            return isSuccess;
        }

        /// <summary>
        /// Upgrade Archive
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpgradeArchive(string bundleId, string packagePath, TalkingStatusEventHandler StatusCallback)
        {
            int instproxy = 0;
            bool isSuccess = false;

            // Unlike remove and restore, the request also carries packagePath, which is passed
            // through as a string without checks here.
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243268), ref instproxy, false)) return isSuccess;

            try
            {
                Dictionary<object, object> request = new Dictionary<object, object>();
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243342), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243360));
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243378), packagePath);
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243404), bundleId);

                if (send_message_managed(instproxy, request))
                {
                    IDictionary<object, object> response = null;
                    do
                    {
                        response = (Dictionary<object, object>)receive_message(instproxy);
                        // A null reply skips the body, and the while test then ends the loop.
                        if (response != null)
                        {
                            int percentComplete = 0;
                            if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243450)))
                            {
                                percentComplete = Conversions.ToInteger(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243484)]);
                            }
                            if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243518)))
                            {
                                string statusComplete = response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243534)].ToString();
                                if (StatusCallback != null)
                                {
                                    StatusCallback(new TalkingStatusEventArgs(statusComplete, percentComplete, ""));
                                }
                                // continue inside a do-while jumps to the while test, which holds
                                // for a non-null reply. A status that is not the completion string
                                // therefore reads the next reply and skips the error check below
                                // for this one.
                                if (Operators.CompareString(statusComplete.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243550), false) != 0)
                                {
                                    continue;
                                }
                                isSuccess = true;
                                break;
                            }
                            // Reached only when the reply has no status entry; as elsewhere, an
                            // error reply does not stop the loop.
                            if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243570)))
                            {
                                isSuccess = false;
                                if (StatusCallback != null)
                                {
                                    StatusCallback(new TalkingStatusEventArgs(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243584), percentComplete, Conversions.ToString(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243598)])));
                                }
                            }
                        }
                    } while (response != null);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed as in RemoveArchive, so the caller sees false unless
                // completion was already recorded.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            StopService(ref instproxy);

            return isSuccess;
        }
        #endregion

        /// <summary>
        /// 依据ID 获取Icon PNG 数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetIconPNGData(string bundleId)
        {
            bool isStarted = false;
            Image image = null;
            IDictionary<object, object> value = null;
            // Reuses the shared mSpringboardSocket when it is positive. Otherwise StartService
            // fills this local copy, so a temporary connection never replaces the shared handle.
            int lockdown = this.mSpringboardSocket;
            if (lockdown <= 0)
            {
                if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243946), ref lockdown, false))
                {
                    isStarted = true;
                }
                else
                {
                    // Returns null without sending when no shared handle exists and a new
                    // connection cannot be opened.
                    return null;
                }
            }

            Dictionary<object, object> req = new Dictionary<object, object>();
            req.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244008), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244026));
            req.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244058), bundleId);

            // One request gets one reply. There is no loop and no try/catch here, so a failed cast
            // or image decode throws to the caller.
            if (send_message_managed(lockdown, req))
            {
                value = (Dictionary<object, object>)receive_message(lockdown);
                if (value != null && value.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244078)))
                {
                    // The reply entry is cast to byte[]; an entry of any other type throws
                    // InvalidCastException.
                    byte[] buff = (byte[])value[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244096)];
                    // The MemoryStream is not disposed, and Image.FromStream needs its stream to
                    // stay open for as long as the image is used.
                    image = Image.FromStream(new MemoryStream(buff));
                }
            }

            // Only a connection opened in this call is stopped; the shared handle stays open for
            // later calls.
            if (isStarted)
            {
                StopService(ref lockdown);
            }
            return image;
        }

        /// <summary>
        /// List Archives
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionary<object, object> LookupArchive()
        {
            // Stays null when the service cannot start, when no reply has the expected status, or
            // when an exception is caught.
            IDictionary<object, object> archives = null;
            int instproxy = 0;
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243612), ref instproxy, false))
            {
                return archives;
            }

            try
            {
                Dictionary<object, object> request = new Dictionary<object, object>();
                request.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243686), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243704));
                if (send_message_managed(instproxy, request))
                {
                    IDictionary<object, object> response = null;
                    do
                    {
                        response = (Dictionary<object, object>)receive_message(instproxy);
                        if (response != null)
                        {
                            int percentComplete = 0;
                            if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243736)))
                            {
                                percentComplete = Conversions.ToInteger(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243770)]);
                            }
                            // The status test lowercases the reply's status before an exact match.
                            // Only a matching reply is used, and the dictionary under the result
                            // key becomes the return value.
                            if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243804)) && Operators.CompareString(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243820)].ToString().ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243836), false) == 0)
                            {
                                // The cast throws if that entry is not a Dictionary; the catch
                                // then leaves archives null.
                                archives = (Dictionary<object, object>)response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243856)];
                                break;
                            }
                        }
                    } while (response != null);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            StopService(ref instproxy);

            return archives;
        }
                #region sbservices


        /// <summary>
        /// Start sbservices service
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartSpringboardservices()
        {
            // Opens the service straight into the field, so the icon and springboard helpers reuse
            // this handle instead of opening their own until CloseSpringboardservices runs.
            return StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(243884), ref mSpringboardSocket, false);
        }


        /// <summary>
        /// Close sbservices service
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseSpringboardservices()
        {
            // Stops the shared handle by reference; the helpers open their own connection only
            // when the field is not positive.
            StopService(ref mSpringboardSocket);
        }

        /// <summary>
        /// 获取 Springboard 数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetSpringboardData()
        {
            object obj = null;
            bool isStarted = false;
            // Uses the same handle reuse as GetIconPNGData: the shared socket if it is positive,
            // otherwise a temporary connection closed before returning.
            int lockdown = this.mSpringboardSocket;
            if (lockdown <= 0)
            {
                if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244114), ref lockdown, false))
                {
                    isStarted = true;
                }
                else
                {
                    return null;
                }
            }

            // The request holds two fixed key/value pairs. The raw reply is returned without a
            // cast, or null when the send fails.
            Dictionary<object, object> val = new Dictionary<object, object>();
            val.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244176), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244194));
            val.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244222), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244252));

            if (send_message_managed(lockdown, val))
            {
                obj = receive_message(lockdown);
            }

            if (isStarted)
            {
                StopService(ref lockdown);
            }
            return obj;
        }

        /// <summary>
        /// 发送 Springboard 消息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SendSpringboardData(object data)
        {
            object obj = null;
            bool isStarted = false;
            int lockdown = this.mSpringboardSocket;
            if (lockdown <= 0)
            {
                if (StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244258), ref lockdown, false))
                {
                    isStarted = true;
                }
                else
                {
                    return false;
                }
            }

            // The caller's data goes into the request as given, with no conversion or checks.
            Dictionary<object, object> val = new Dictionary<object, object>();
            val.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244320), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244338));
            val.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(244366), data);

            if (send_message_managed(lockdown, val))
            {
                obj = receive_message(lockdown);
            }

            if (isStarted)
            {
                StopService(ref lockdown);
            }
            return true;
        }

        #endregion

    }
    
}
