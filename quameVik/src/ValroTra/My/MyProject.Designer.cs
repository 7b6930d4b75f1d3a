#pragma warning disable 1591

namespace ValroTra.My {
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Resources;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.ApplicationServices;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [Microsoft.VisualBasic.HideModuleName()]
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    internal sealed partial class MyProject {
        
        private static readonly ThreadSafeObjectProvider<MyComputer> computerProvider;
        private static readonly ThreadSafeObjectProvider<MyApplication> applicationProvider;
        private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User> userProvider;
        private static ThreadSafeObjectProvider<MyProject.MyForms> formsProvider;
        private static readonly ThreadSafeObjectProvider<MyProject.MyWebServices> webServicesProvider;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerNonUserCode()]
        static MyProject() {
InitializeRuntime();
computerProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();
applicationProvider = new MyProject.ThreadSafeObjectProvider<MyApplication>();
userProvider = new MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User>();
formsProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyForms>();
webServicesProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices>();
}
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            get {
                return computerProvider.GetInstance();
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static MyApplication Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            get {
                return applicationProvider.GetInstance();
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.User User {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            get {
                return userProvider.GetInstance();
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Forms")]
        internal static MyProject.MyForms Forms {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            get {
                return formsProvider.GetInstance();
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static MyProject.MyWebServices WebServices {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            get {
                return webServicesProvider.GetInstance();
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
        }
        
        [Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed partial class MyForms {
            public quameVik.frmAbout m_frmAbout;
            public quameVik.frmDeviceBase m_frmDeviceBase;
            public quameVik.frmFile m_frmFile;
            public quameVik.frmFileAppList m_frmFileAppList;
            public quameVik.frmFileBase m_frmFileBase;
            public quameVik.frmNewDevice m_frmNewDevice;
            public quameVik.MainForm m_MainForm;
            [ThreadStatic()]
            private static Hashtable m_FormBeingCreated;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmAbout GetAbout() {
                m_frmAbout = CreateFormInstance<quameVik.frmAbout>(m_frmAbout);
                return m_frmAbout;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmDeviceBase GetDeviceBase() {
                m_frmDeviceBase = CreateFormInstance<quameVik.frmDeviceBase>(m_frmDeviceBase);
                return m_frmDeviceBase;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmFile GetFile() {
                m_frmFile = CreateFormInstance<quameVik.frmFile>(m_frmFile);
                return m_frmFile;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmFileAppList GetFileAppList() {
                m_frmFileAppList = CreateFormInstance<quameVik.frmFileAppList>(m_frmFileAppList);
                return m_frmFileAppList;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmFileBase GetFileBase() {
                m_frmFileBase = CreateFormInstance<quameVik.frmFileBase>(m_frmFileBase);
                return m_frmFileBase;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.frmNewDevice GetNewDevice() {
                m_frmNewDevice = CreateFormInstance<quameVik.frmNewDevice>(m_frmNewDevice);
                return m_frmNewDevice;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public quameVik.MainForm GetMainForm() {
                m_MainForm = CreateFormInstance<quameVik.MainForm>(m_MainForm);
                return m_MainForm;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetAbout(quameVik.frmAbout a) {
if((object) a != (object) m_frmAbout)
{
if(a == null)
{
DisposeInstance(ref m_frmAbout);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(0));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetDeviceBase(quameVik.frmDeviceBase a) {
if((object) a != (object) m_frmDeviceBase)
{
if(a == null)
{
DisposeInstance(ref m_frmDeviceBase);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(74));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetFile(quameVik.frmFile a) {
if((object) a != (object) m_frmFile)
{
if(a == null)
{
DisposeInstance(ref m_frmFile);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(148));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileAppList(quameVik.frmFileAppList a) {
if((object) a != (object) m_frmFileAppList)
{
if(a == null)
{
DisposeInstance(ref m_frmFileAppList);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(222));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetFileBase(quameVik.frmFileBase a) {
if((object) a != (object) m_frmFileBase)
{
if(a == null)
{
DisposeInstance(ref m_frmFileBase);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(296));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetNewDevice(quameVik.frmNewDevice a) {
if((object) a != (object) m_frmNewDevice)
{
if(a == null)
{
DisposeInstance(ref m_frmNewDevice);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(370));
}
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerNonUserCode()]
            public void SetMainForm(quameVik.MainForm a) {
if((object) a != (object) m_MainForm)
{
if(a == null)
{
DisposeInstance(ref m_MainForm);
}
else
{
throw new ArgumentException(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(444));
}
}
            }
            
            // Create__Instance__ of the My template: a form is made on first use (or again after it
            // was disposed); a form whose constructor asks for itself again gets an error.
            [System.Diagnostics.DebuggerHidden()]
            private static T CreateFormInstance<T>(T a) where T : System.Windows.Forms.Form, new() {
if(a == null || a.IsDisposed)
{
if(m_FormBeingCreated == null)
{
m_FormBeingCreated = new Hashtable();
}
else if(m_FormBeingCreated.ContainsKey(typeof(T)))
{
throw new InvalidOperationException(Utils.GetResourceString("WinForms_RecursiveFormCreate"));
}
m_FormBeingCreated.Add(typeof(T), null);
try
{
return new T();
}
finally
{
m_FormBeingCreated.Remove(typeof(T));
}
}
return a;
            }
            
            // The obfuscator's form of the base (object) constructor call: nothing more to do.
            private static void CallBaseConstructor(object a) {
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            private void DisposeInstance<T>(ref T a) where T : System.Windows.Forms.Form {
a.Dispose();
a = (T)(null);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHidden()]
            public MyForms() {
InitializeRuntime();
CallBaseConstructor(this);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object a) {
return base.Equals(GetObjectValue(a));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
return GetHashCodeOf(this);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal System.Type GetFormsType() {
return typeof(MyForms);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
return base.ToString();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetObjectValue(object a) {
return System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(a);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetHashCodeOf(object a) {
return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a);
            }
        }
        
        [Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class MyWebServices {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object a) {
return base.Equals(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(a));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
return base.GetHashCode();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            internal System.Type GetWebServicesType() {
return typeof(MyWebServices);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHidden()]
            public override string ToString() {
return base.ToString();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            private static T CreateInstance<T>(T instance) where T : new() {
if(instance == null)
{
return new T();
}
else
{
return instance;
}
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            private void DisposeInstance<T>(ref T a) {
a = default(T);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerHidden()]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() {
Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new() {
            [ThreadStatic()]
            private static T instance;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Runtime.CompilerServices.SpecialName()]
            [System.Diagnostics.DebuggerHidden()]
            internal T GetInstance() {
if(instance == null)
{
instance = new T();
}
return instance;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHidden()]
            public ThreadSafeObjectProvider() {
Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
            }
        }
    }
}

#pragma warning restore 1591
