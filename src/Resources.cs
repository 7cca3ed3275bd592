/*
 * Gives lazy, static access to the assembly's embedded resources through one shared
 * ResourceManager, which is created on the first lookup. The nested Strings classes group the keys
 * by provider. Each property builds a key of the form Group_Property and fetches it through
 * GetString on every access, so a missing key raises an MStudioException at the point of use
 * rather than at load time. GetBitmap turns an image resource into a GDI bitmap handle and hands
 * it to OLE to build an IPictureDisp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.DLLs;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.ParameterAssistant.DAQmxProviders;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
	// This class provides easy access to the Resource.resx.
	sealed internal class Resources
	{
   		/// <summary>
   		/// Only static members are used, so the private constructor blocks instances.
   		/// </summary>
   		private Resources() {}
		/// <summary>
		/// Shared by every lookup; it is null until LoadResourceManager first runs and is never
		/// reset afterwards.
		/// </summary>
		private static ResourceManager _rm = null;

		internal static bool IsLoaded
		{
			get { return _rm != null; }
		} 

		/// <summary>
		/// Can be called repeatedly because it creates the manager only once, so each lookup calls
		/// it first and no startup call is required.
		/// </summary>
		internal static void LoadResourceManager()
		{
			if (!IsLoaded)
			{
				// typeof(Resources).ToString() yields the full type name,
				// NationalInstruments.ParameterAssistant.DAQmxProviders.Resources, so the embedded
				// .resources file must carry that base name in this assembly.
				_rm = new System.Resources.ResourceManager(
					typeof(Resources).ToString(),
					typeof(Resources).Assembly);
			}
		}

		private static String GetString(String resource)
		{
			LoadResourceManager();

			String s = _rm.GetString(resource);
			
			// ResourceManager returns null for an unknown key; this turns that into an
			// MStudioException that names the missing key.
			if (s == null) 
			{
				throw new MStudioException ("String resource not found!", resource);
			}

			return s;
		}

		private static stdole.IPictureDisp GetBitmap(String resource)
		{
			LoadResourceManager();

			Object o = _rm.GetObject(resource);

			if (o == null)
			{
				throw new MStudioException ("Bitmap resource not found!", resource);
			}

			Bitmap bitmap = o as Bitmap;
			// GetHbitmap creates a separate GDI handle; a zero handle means creation failed, and
			// Win32Exception then reports the last Win32 error.
			IntPtr hBitmap = bitmap.GetHbitmap();

			if (hBitmap == IntPtr.Zero)
			{
				throw new Win32Exception();
			}

			// The handle is a copy, so the bitmap loaded for it is released now.
			bitmap.Dispose();

			// The descriptor tells OLE the struct size, the picture type and which handle to wrap.
			Win32Dll.PICTDESC pictDesc = new Win32Dll.PICTDESC();
			pictDesc.cbSizeofStruct = 20;
			pictDesc.picType = 1;
			pictDesc.hImage = hBitmap;

			stdole.IPictureDisp picture = null;
			// Passing true gives the picture ownership of hBitmap, so the handle is freed when the
			// picture is released, not here.
			int result = Win32Dll.OleCreatePictureIndirect(ref pictDesc,
				ref Win32Dll.IID_IPictureDisp, true, ref picture);

			// A negative HRESULT signals failure, and its code is passed to Win32Exception.
			if (result < 0)
			{
				throw new Win32Exception(result);
			}

			return picture;
		}

		/// <summary>
		/// Each property fetches its string anew on every access; nothing is cached beyond the
		/// shared manager.
		/// </summary>
		internal sealed class Strings
		{
			private Strings() {}
			/// <summary>
			/// Every provider returns this as its Category.
			/// </summary>
			internal static String Category{
				get{
					return GetString("Category");
				}
			}

			internal sealed class DeviceProvider
			{
				private DeviceProvider() { }
				internal static String Name
				{
					get { return GetString("DeviceProvider_Name"); }
				}
				internal static String Description
				{
					get { return GetString("DeviceProvider_Description"); }
				}
			}

            internal sealed class TaskProvider
            {
                private TaskProvider() { }
                internal static String Name
                {
                    get { return GetString("TaskProvider_Name"); }
                }
                internal static String Description
                {
                    get { return GetString("TaskProvider_Description"); }
                }
            }

			internal sealed class ScaleProvider
			{
				private ScaleProvider() { }
				internal static String Name
				{
					get { return GetString("ScaleProvider_Name"); }
				}
				internal static String Description
				{
					get { return GetString("ScaleProvider_Description"); }
				}
			}

			internal sealed class SignalProvider
			{
				private SignalProvider() { }
				internal static String Name
				{
					get { return GetString("SignalProvider_Name"); }
				}
				internal static String Description
				{
					get { return GetString("SignalProvider_Description"); }
				}
			}

            internal sealed class SwitchProvider
            {
                private SwitchProvider() { }
                internal static String Name
                {
                    get { return GetString("SwitchProvider_Name"); }
                }
                internal static String Description
                {
                    get { return GetString("SwitchProvider_Description"); }
                }
                internal static String IndividualDescription
                {
                    get { return GetString("SwitchProvider_IndividualDescription"); }
                }
            }

            internal sealed class TerminalProvider
            {
                private TerminalProvider() { }
                internal static String Name
                {
                    get { return GetString("TerminalProvider_Name"); }
                }
                internal static String Description
                {
                    get { return GetString("TerminalProvider_Description"); }
                }
                internal static String IndividualDescription
                {
                    get { return GetString("TerminalProvider_IndividualDescription"); }
                }
            }

            internal sealed class TriggerProvider
            {
                private TriggerProvider() { }
                internal static String Name
                {
                    get { return GetString("TriggerProvider_Name"); }
                }
                internal static String Description
                {
                    get { return GetString("TriggerProvider_Description"); }
                }
                internal static String IndividualDescription
                {
                    get { return GetString("TriggerProvider_IndividualDescription"); }
                }
            }

			internal sealed class GlobalChannelProvider
			{
				private GlobalChannelProvider() { }
				internal static String Name
				{
					get { return GetString("GlobalChannelProvider_Name"); }
				}
				internal static String Description
				{
					get { return GetString("GlobalChannelProvider_Description"); }
				}
                /// <summary>
                /// The per-type channel providers pass this to string.Format, with their type
                /// phrase, such as "an analog input", as the single argument.
                /// </summary>
                internal static String IndividualDescription
                {
                    get { return GetString("GlobalChannelProvider_IndividualDescription"); }
                }
			}

            internal sealed class PhysicalChannelProvider
            {
                private PhysicalChannelProvider() { }
                internal static String Name
                {
                    get { return GetString("PhysicalChannelProvider_Name"); }
                }
                internal static String Description
                {
                    get { return GetString("PhysicalChannelProvider_Description"); }
                }
                internal static String IndividualDescription
                {
                    get { return GetString("PhysicalChannelProvider_IndividualDescription"); }
                }
            }
		}
	}
}
