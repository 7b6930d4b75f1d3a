/*
 * Reads and changes the speaker destination's volume and mute state through the Windows multimedia
 * mixer API in winmm. Each public method opens mixer 0 and uses GetVolumeControl to find the
 * speaker line and the one control of the requested type. That call fills a MIXERCONTROL and reads
 * the control's current value. The setters then hand that control to SetVolumeControl, and the
 * handle is closed at the end. Nothing is kept between calls, because every call opens its own
 * mixer handle. The explicit-layout structs mirror the native mixer structures that these calls
 * fill or read.
 */
using System;
using System.Runtime.InteropServices;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// All members are static, so a call needs no instance and shares no state with other calls.
	/// </summary>
	public class VolumeControl
	{
		/// <summary>
		/// One 4-byte value for a single channel, used both to read a control's value and to write
		/// a new one.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MIXERCONTROLDETAILS_UNSIGNED
		{
			[FieldOffset(0)]
			public int dwValue;
		}

		/// <summary>
		/// Request block for mixerGetLineControls: pamxctrl points at an unmanaged buffer that
		/// receives cControls controls of cbmxctrl bytes each.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MIXERLINECONTROLS
		{
			[FieldOffset(0)]
			public int cbStruct;

			[FieldOffset(4)]
			public int dwLineID;

			[FieldOffset(8)]
			public int dwControl;

			[FieldOffset(12)]
			public int cControls;

			[FieldOffset(16)]
			public int cbmxctrl;

			[FieldOffset(20)]
			public IntPtr pamxctrl;
		}

		/// <summary>
		/// Filled by mixerGetLineInfo. Only cbStruct and dwComponentType are set before the call,
		/// and only dwLineID is read back. The strings are fixed ANSI buffers to match the "A"
		/// entry point.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MIXERLINE
		{
			[FieldOffset(0)]
			public int cbStruct;

			[FieldOffset(4)]
			public int dwDestination;

			[FieldOffset(8)]
			public int dwSource;

			[FieldOffset(12)]
			public int dwLineID;

			[FieldOffset(16)]
			public int fdwLine;

			[FieldOffset(20)]
			public int dwUser;

			[FieldOffset(24)]
			public int dwComponentType;

			[FieldOffset(28)]
			public int cChannels;

			[FieldOffset(32)]
			public int cConnections;

			[FieldOffset(36)]
			public int cControls;

			[FieldOffset(40)]
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string szShortName;

			[FieldOffset(56)]
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string szName;

			[FieldOffset(120)]
			public int dwType;

			[FieldOffset(124)]
			public int dwDeviceID;

			[FieldOffset(128)]
			public int wMid;

			[FieldOffset(132)]
			public int wPid;

			[FieldOffset(136)]
			public int vDriverVersion;

			[FieldOffset(168)]
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string szPname;
		}

		/// <summary>
		/// Describes one value transfer. The code always sets cChannels to 1 and item to 0, so
		/// paDetails points at a single MIXERCONTROLDETAILS_UNSIGNED.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct MIXERCONTROLDETAILS
		{
			[FieldOffset(0)]
			public int cbStruct;

			[FieldOffset(4)]
			public int dwControlID;

			[FieldOffset(8)]
			public int cChannels;

			[FieldOffset(12)]
			public int item;

			[FieldOffset(16)]
			public int cbDetails;

			[FieldOffset(20)]
			public IntPtr paDetails;
		}

		/// <summary>
		/// Copied out of the unmanaged buffer by PtrToStructure. Callers use only dwControlID, to
		/// address the control, and lMaximum, to scale the volume.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct MIXERCONTROL
		{
			public int cbStruct;

			public int dwControlID;

			public int dwControlType;

			public int fdwControl;

			public int cMultipleItems;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string szShortName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string szName;

			public int lMinimum;

			public int lMaximum;

			[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.AsAny, SizeConst = 11)]
			public int[] reserved;
		}

		/// <summary>
		/// Return code that every status check here compares against.
		/// </summary>
		private const int MMSYSERR_NOERROR = 0;

		/// <summary>
		/// Also returned by OpenMixer when winmm cannot be loaded, so callers treat both cases the
		/// same way.
		/// </summary>
		private const int MMSYSERR_NODRIVER = 6;

		private const int MAXPNAMELEN = 32;

		private const int MIXER_LONG_NAME_CHARS = 64;

		private const int MIXER_SHORT_NAME_CHARS = 16;

		private const int MIXERLINE_COMPONENTTYPE_DST_FIRST = 0;

		private const int MIXERCONTROL_CT_CLASS_FADER = 1342177280;

		private const int MIXERCONTROL_CT_UNITS_UNSIGNED = 196608;

		private const int MIXERCONTROL_CT_UNITS_BOOLEAN = 65536;

		private const int MIXERCONTROL_CT_CLASS_SWITCH = 536870912;

		private const int MIXER_CONTROLDETAILSF_VALUE = 0;

		private const int MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 4;

		private const int MIXERCONTROL_CONTROLTYPE_FADER = 1342373888;

		private const int MIXERCONTROL_CONTROLTYPE_VOLUME = 1342373889;

		private const int MIXER_GETLINEINFOF_COMPONENTTYPE = 3;

		private const int MIXER_GETLINECONTROLSF_ONEBYTYPE = 2;

		private const int MIXERCONTROL_CONTROLTYPE_BASS = 1342373890;

		private const int MIXERCONTROL_CONTROLTYPE_TREBLE = 1342373891;

		private const int MIXERCONTROL_CONTROLTYPE_EQUALIZER = 1342373892;

		private const int MIXERCONTROL_CONTROLTYPE_BOOLEAN = 536936448;

		private const int MIXERCONTROL_CONTROLTYPE_MUTE = 536936450;

		/// <summary>
		/// Handles travel as int. Passing 0 for uMxId opens the first mixer device, with no
		/// callback and no flags.
		/// </summary>
		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerOpen")]
		private static extern int mixerOpen(ref int phmx, [MarshalAs(UnmanagedType.U4)] int uMxId, int dwCallback, int dwInstance, int fdwOpen);

		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerGetLineInfoA")]
		private static extern int mixerGetLineInfo([MarshalAs(UnmanagedType.I4)] int hmxobj, ref MIXERLINE pmxl, int fdwInfo);

		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerGetLineControlsA")]
		private static extern int mixerGetLineControls([MarshalAs(UnmanagedType.I4)] int hmxobj, ref MIXERLINECONTROLS pmxlc, int fdwControls);

		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerSetControlDetails")]
		private static extern int mixerSetControlDetails([MarshalAs(UnmanagedType.I4)] int hmxobj, ref MIXERCONTROLDETAILS pmxcd, int fdwDetails);

		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerGetControlDetailsA")]
		private static extern int mixerGetControlDetails(int hmxobj, ref MIXERCONTROLDETAILS pmxcd, int fdwDetails);

		[DllImport("winmm.dll", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "mixerClose")]
		private static extern int mixerClose(int hmx);

		/// <summary>
		/// winmm is absent under Mono: there is no mixer, which is answered like a mixer that has
		/// no driver.
		/// </summary>
		private static int OpenMixer(ref int hmixer)
		{
			try
			{
				return mixerOpen(ref hmixer, 0, 0, 0, 0);
			}
			catch (DllNotFoundException)
			{
				return MMSYSERR_NODRIVER;
			}
		}

		/// <summary>
		/// Returns the speaker volume as a rounded percentage, or 0 when no mixer driver is
		/// available.
		/// </summary>
		public static int GetVolume()
		{
			int currentVol = 0;
			int hmixer = 0;
			MIXERCONTROL volCtrl = default(MIXERCONTROL);
			int ctrlType = MIXERCONTROL_CONTROLTYPE_VOLUME;
			// Other failed opens are not checked here: they leave hmixer at 0 and the query still
			// runs against that handle. Without a mixer driver (or winmm) the volume reads 0.
			if (OpenMixer(ref hmixer) == MMSYSERR_NODRIVER)
			{
				return 0;
			}
			// The bool result is ignored. If the line lookup fails, currentVol stays -1, and the
			// formula gives 100/(65535/-1) ≈ -0.0015, which rounds to 0.
			GetVolumeControl(hmixer, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, ctrlType, ref volCtrl, ref currentVol);
			mixerClose(hmixer);
			// Maps the raw level onto 0..100 assuming a full scale of 65535, not the control's
			// lMaximum. Example: a raw value of 32768 gives 100/(65535/32768) = 50.0, so 50. A raw
			// value of 0 gives 100/infinity, so 0.
			return checked((int)Math.Round(100.0 / (65535.0 / (double)currentVol)));
		}

		/// <summary>
		/// Level is a percentage of the control's lMaximum. It is not clamped, so values outside
		/// 0..100 are scaled as they are.
		/// </summary>
		public static void SetVolume(int Level)
		{
			int hmixer = 0;
			MIXERCONTROL volCtrl = default(MIXERCONTROL);
			int rc = OpenMixer(ref hmixer);
			if (rc != MMSYSERR_NOERROR)
			{
				return;
			}
			int currentVol = 0;
			// Only volCtrl is needed here; the current value that is read back is discarded.
			GetVolumeControl(hmixer, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, MIXERCONTROL_CONTROLTYPE_VOLUME, ref volCtrl, ref currentVol);
			// Example: Level 50 with lMaximum 65535 gives 32767.5, and Math.Round's
			// round-half-to-even gives 32768. The checked cast throws OverflowException if the
			// product leaves the int range.
			int vol = checked((int)Math.Round(volCtrl.lMaximum * ((double)Level / 100.0)));
			SetVolumeControl(hmixer, volCtrl, vol);
			mixerClose(hmixer);
		}

		/// <summary>
		/// true writes 1 to the mute control and false writes 0.
		/// </summary>
		public static void SetSound(bool boolMute)
		{
			int hmixer = 0;
			MIXERCONTROL muteCtrl = default(MIXERCONTROL);
			int rc = OpenMixer(ref hmixer);
			if (rc != MMSYSERR_NOERROR)
			{
				return;
			}
			int currentVal = 0;
			// The same lookup as for volume, but for the mute control. Its current value is not
			// used.
			GetVolumeControl(hmixer, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, MIXERCONTROL_CONTROLTYPE_MUTE, ref muteCtrl, ref currentVal);
			int muteValue;
			if (!boolMute)
			{
				muteValue = 0;
			}
			else
			{
				muteValue = 1;
			}
			SetVolumeControl(hmixer, muteCtrl, muteValue);
			mixerClose(hmixer);
		}

		/// <summary>
		/// Looks up the line by component type, then that line's single control of ctrlType, then
		/// reads the control's first-channel value. Returns true only if both lookups succeed.
		/// vCurrentVol is -1 if the line lookup fails; otherwise it holds the value read.
		/// </summary>
		private static bool GetVolumeControl(int hmixer, int componentType, int ctrlType, ref MIXERCONTROL mxc, ref int vCurrentVol)
		{
			MIXERLINECONTROLS mxlc = default(MIXERLINECONTROLS);
			MIXERLINE mxl = default(MIXERLINE);
			MIXERCONTROLDETAILS pmxcd = default(MIXERCONTROLDETAILS);
			// The outputs are reset first so that the early return hands back an empty control and
			// -1.
			mxc = default(MIXERCONTROL);
			vCurrentVol = -1;
			mxl.cbStruct = Marshal.SizeOf((object)mxl);
			mxl.dwComponentType = componentType;
			int rc = mixerGetLineInfo(hmixer, ref mxl, MIXER_GETLINEINFOF_COMPONENTTYPE);
			if (rc != MMSYSERR_NOERROR)
			{
				return false;
			}
			// This matches the packed layout above: 108 bytes of fixed fields plus 11 reserved
			// ints of 4 bytes each, 108 + 44 = 152.
			int sizeofMixerControl = 152;
			// Room for exactly one control, because cControls is 1. The buffer is freed once the
			// control has been copied out.
			mxlc.pamxctrl = Marshal.AllocCoTaskMem(sizeofMixerControl);
			mxlc.cbStruct = Marshal.SizeOf((object)mxlc);
			mxlc.dwLineID = mxl.dwLineID;
			mxlc.dwControl = ctrlType;
			mxlc.cControls = 1;
			mxlc.cbmxctrl = sizeofMixerControl;
			mxc.cbStruct = sizeofMixerControl;
			bool result;
			// ONEBYTYPE asks for the control whose type matches dwControl on the line given by
			// dwLineID.
			rc = mixerGetLineControls(hmixer, ref mxlc, MIXER_GETLINECONTROLSF_ONEBYTYPE);
			if (rc == MMSYSERR_NOERROR)
			{
				result = true;
				object control = Marshal.PtrToStructure(mxlc.pamxctrl, typeof(MIXERCONTROL));
				if (control == null)
				{
					mxc = default(MIXERCONTROL);
				}
				else
				{
					mxc = (MIXERCONTROL)control;
				}
			}
			else
			{
				result = false;
			}
			Marshal.FreeCoTaskMem(mxlc.pamxctrl);
			int sizeofDetails = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS));
			int sizeofUnsigned = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED));
			pmxcd.cbStruct = sizeofDetails;
			// If the control lookup failed, mxc is default here, so the details query runs with
			// control ID 0.
			pmxcd.dwControlID = mxc.dwControlID;
			pmxcd.paDetails = Marshal.AllocCoTaskMem(sizeofUnsigned);
			pmxcd.cChannels = 1;
			pmxcd.item = 0;
			pmxcd.cbDetails = sizeofUnsigned;
			// The return code is not checked; the value is read from the buffer either way.
			mixerGetControlDetails(hmixer, ref pmxcd, MIXER_CONTROLDETAILSF_VALUE);
			object details = Marshal.PtrToStructure(pmxcd.paDetails, typeof(MIXERCONTROLDETAILS_UNSIGNED));
			MIXERCONTROLDETAILS_UNSIGNED du;
			if (details == null)
			{
				du = default(MIXERCONTROLDETAILS_UNSIGNED);
			}
			else
			{
				du = (MIXERCONTROLDETAILS_UNSIGNED)details;
			}
			Marshal.FreeCoTaskMem(pmxcd.paDetails);
			vCurrentVol = du.dwValue;
			return result;
		}

		/// <summary>
		/// Writes one value to the control's first channel through a temporary HGlobal buffer.
		/// Returns true only when mixerSetControlDetails reports success; callers ignore the
		/// result.
		/// </summary>
		private static bool SetVolumeControl(int hmixer, MIXERCONTROL mxc, int volume)
		{
			MIXERCONTROLDETAILS mxcd = default(MIXERCONTROLDETAILS);
			MIXERCONTROLDETAILS_UNSIGNED vol = default(MIXERCONTROLDETAILS_UNSIGNED);
			mxcd.item = 0;
			mxcd.dwControlID = mxc.dwControlID;
			mxcd.cbStruct = Marshal.SizeOf((object)mxcd);
			mxcd.cbDetails = Marshal.SizeOf((object)vol);
			IntPtr hmem = Marshal.AllocHGlobal(Marshal.SizeOf((object)vol));
			mxcd.paDetails = hmem;
			mxcd.cChannels = 1;
			vol.dwValue = volume;
			// fDeleteOld is false because the newly allocated buffer holds no earlier structure to
			// release.
			Marshal.StructureToPtr((object)vol, hmem, false);
			int rc = mixerSetControlDetails(hmixer, ref mxcd, MIXER_CONTROLDETAILSF_VALUE);
			// Freed right after the call, so the buffer is released on both the success and the
			// failure path.
			Marshal.FreeHGlobal(hmem);
			if (rc != MMSYSERR_NOERROR)
			{
				return false;
			}
			return true;
		}
	}
}
