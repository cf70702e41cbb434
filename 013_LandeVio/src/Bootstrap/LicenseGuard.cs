/*
 * Stops the executable from running unless two checks pass. First, its public key token must match
 * a Base64 key held in code. Second, when it has a file location, the runtime's strong-name
 * service must report the file as verified. ValidateLicense runs both checks and turns any failure
 * into one exception. IsFileStronglySigned walks a COM chain from the CLR meta host to a runtime
 * info object to the strong-name interface.
 */
namespace Bootstrap
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	///   Verifies that the executable still carries its original key and a valid strong name signature.
	/// </summary>
	internal sealed class LicenseGuard
	{
		[DllImport("mscoree.dll")]
		private static extern int CLRCreateInstance(ref Guid iidClsid, ref Guid iidInterface, ref IntPtr ppInstance);

		/// <summary>
		/// These are plain static fields because they are passed by ref, and a static readonly
		/// field cannot be passed by ref outside a static constructor. Each IID equals the Guid
		/// attribute on its matching private interface.
		/// </summary>
		private static Guid CLSID_CLRStrongName = new Guid(0xB79B0ACD, 0xF5CD, 0x409b, 0xB5, 0xA5, 0xA1, 0x62, 0x44, 0x61, 0x0B, 0x92);
		private static Guid IID_ICLRStrongName = new Guid(0x9FD93CCF, 0x3280, 0x4391, 0xB3, 0xA9, 0x96, 0xE1, 0xCD, 0xE7, 0x7C, 0x8D);
		private static Guid CLSID_CLRMetaHost = new Guid(0x9280188d, 0xe8e, 0x4867, 0xb3, 0xc, 0x7f, 0xa8, 0x38, 0x84, 0xe8, 0xde);
		private static Guid IID_ICLRMetaHost = new Guid(0xD332DB9E, 0xB9B3, 0x4125, 0x82, 0x07, 0xA1, 0x48, 0x84, 0xF5, 0x32, 0x16);
		private static Guid IID_ICLRRuntimeInfo = new Guid(0xBD39D1D2, 0xBA2F, 0x486a, 0x89, 0xB0, 0xB4, 0xB0, 0xCB, 0x46, 0x68, 0x91);

		// Through validation that this excutable has not been modified from the original and containing the original key.
		internal static void ValidateLicense()
		{
			// Stays false unless the location check succeeds. Any exception thrown in the try
			// block is kept and its message appended to the final error.
			bool isOk = false;
			Exception exception = null;
			try
			{
				var keyString = "PUBLIC_KEY_TOKEN_BASE64";
				if (keyString != null && keyString.Length > 0)
				{
					// The decoded bytes are compared one by one with the running assembly's public
					// key token, and the first mismatch throws.
					byte[] key = System.Convert.FromBase64String(keyString);
					if (key != null)
					{
						var asmNameBytes = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
						for (int i = 0; i < key.Length; i++)
						{
							if (key[i] != asmNameBytes[i])
							{
								throw new Exception("Assembly key has been corrupted.");
							}
						}
					}
				}

				// An empty Location, as for an assembly loaded from a byte array, sets isOk
				// without running the signature check.
				string expectedLocation = Assembly.GetExecutingAssembly().Location;
				if (expectedLocation == null || expectedLocation.Length == 0)
				{
					isOk = true;
				}
				else
				{
					isOk = IsFileStronglySigned(expectedLocation);
					if (!isOk)
					{
						throw new Exception("This excutable has been tampered with.");
					}
				}
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			// Main calls this before creating the App, so this exception stops startup. The
			// message names the assembly with an .exe suffix.
			if (!isOk)
			{
				string message = "Excutable " + Assembly.GetExecutingAssembly().GetName().Name + ".exe has been modified. Will not run.  Exception information: ";
				if (exception != null)
				{
					message += exception.Message;
				}
				throw new Exception(message);
			}
		}

		private static bool IsFileStronglySigned(string filenameWithFullPath)
		{
			IRuntimeFactory hostClass = null;
			IRuntimeInfo infoClass = null;
			IAssemblyValidator snClass = null;
			try
			{
				IntPtr ptr = IntPtr.Zero;
				// A nonzero HRESULT or a null pointer at any step falls through to return false.
				// The empty catch also turns exceptions, such as a failed native load, into false.
				int hr = CLRCreateInstance(ref CLSID_CLRMetaHost, ref IID_ICLRMetaHost, ref ptr);
				if (hr == 0)
				{
					if (ptr != IntPtr.Zero)
					{
						// GetObjectForIUnknown adds its own reference, so Marshal.Release drops
						// the one the native call returned. The finally block later frees the RCW.
						hostClass = Marshal.GetObjectForIUnknown(ptr) as IRuntimeFactory;
						int refCount = Marshal.Release(ptr);

						// charCnt passes the buffer's 200-character capacity by ref. The text
						// written into ver is then passed to GetRuntime as the runtime version.
						StringBuilder ver = new StringBuilder(200);
						uint charCnt = (uint)ver.Capacity;
						hr = hostClass.GetRuntimeDirectory(filenameWithFullPath, ver, ref charCnt);

						ptr = IntPtr.Zero;
						hr = hostClass.GetRuntime(ver.ToString(), ref IID_ICLRRuntimeInfo, out ptr);
						if (hr == 0)
						{
							if (ptr != IntPtr.Zero)
							{
								infoClass = Marshal.GetObjectForIUnknown(ptr) as IRuntimeInfo;
								refCount = Marshal.Release(ptr);
								
								ptr = IntPtr.Zero;
								hr = infoClass.GetInterface(ref CLSID_CLRStrongName, ref IID_ICLRStrongName, ref ptr);
								if (hr == 0)
								{
									if (ptr != IntPtr.Zero)
									{
										snClass = Marshal.GetObjectForIUnknown(ptr) as IAssemblyValidator;
										refCount = Marshal.Release(ptr);
										// Returns true only when the call returns 0 and sets the
										// output byte nonzero. The second argument passes 1.
										byte isVerified = 0;
										hr = snClass.CheckFeatureFlag(
											filenameWithFullPath, 1, ref isVerified);
										return hr == 0 && isVerified != 0;
									}
								}
							}
						}
					}
				}
			}
			catch { }
			finally
			{
				if (snClass != null)
				{
					int refCount = Marshal.ReleaseComObject(snClass);
					snClass = null;
				}
				if (infoClass != null)
				{
					int refCount = Marshal.ReleaseComObject(infoClass);
					infoClass = null;
				}
				if (hostClass != null)
				{
					int refCount = Marshal.ReleaseComObject(hostClass);
					hostClass = null;
				}
			}
			return false;
		}

		/// <summary>
		///   Interface for ICLRStrongName
		/// </summary>
		[ComImport, Guid("9FD93CCF-3280-4391-B3A9-96E1CDE77C8D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IAssemblyValidator
		{
			/// <summary>
			/// With ComImport and InterfaceIsIUnknown, calls bind by vtable position rather than by
			/// name. The count and order of these members therefore decide which native slot
			/// CheckFeatureFlag reaches, and none of the others is called.
			/// </summary>
			[PreserveSig]
			int GetEnvironmentFlags();

			[PreserveSig]
			int GetVersionPrefix();

			[PreserveSig]
			int GetStatusCode();

			[PreserveSig]
			int GetBuildNumber();

			[PreserveSig]
			int GetHostName();

			[PreserveSig]
			int GetCacheState();

			[PreserveSig]
			int GetLoadPolicy();

			[PreserveSig]
			int GetSignaturePolicy();

			[PreserveSig]
			int GetTrustLevel();

			[PreserveSig]
			int GetRuntimeSet();

			[PreserveSig]
			int GetDomainList();

			[PreserveSig]
			int GetSearchPaths();

			[PreserveSig]
			int GetManifestCount();

			[PreserveSig]
			int GetKeyLength();

			[PreserveSig]
			int GetHashAlgorithm();

			[PreserveSig]
			int GetPublicKeyCount();

			[PreserveSig]
			int GetSignerName();

			[PreserveSig]
			int GetCertificateInfo();

			[PreserveSig]
			int GetRevocationState();

			[PreserveSig]
			int GetTimestampInfo();

			/// <summary>
			/// This is the twenty-first slot. It takes the file path and a flag byte and writes its
			/// result to wasVerified.
			/// </summary>
			[PreserveSig]
			int CheckFeatureFlag(string filePath, byte forceVerification, ref byte wasVerified);

			[PreserveSig]
			int GetLicenseMode();

			[PreserveSig]
			int GetLicenseExpiry();

			[PreserveSig]
			int GetLicenseOwner();

			[PreserveSig]
			int GetLicenseLevel();
		}

		/// <summary>
		///   Interface for ICLRMetaHost
		/// </summary>
		[ComImport, Guid("D332DB9E-B9B3-4125-8207-A14884F53216"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IRuntimeFactory
		{
			/// <summary>
			/// Only these first two slots are called, so their positions must stay fixed. The
			/// members after them are never called.
			/// </summary>
			[PreserveSig]
			int GetRuntime(string version, ref Guid riid, out IntPtr runtime);

			[PreserveSig]
			int GetRuntimeDirectory(string filePath, StringBuilder buffer, ref uint bufferLength);

			[PreserveSig]
			int GetVersionList();

			[PreserveSig]
			int GetInstalledRuntimes();

			[PreserveSig]
			int GetLoadedRuntime();

			[PreserveSig]
			int GetRuntimeByPath();

			[PreserveSig]
			int GetStartupFlags();
		}

		/// <summary>
		///   Interface for ICLRRuntimeInfo
		/// </summary>
		[ComImport, Guid("BD39D1D2-BA2F-486a-89B0-B4B0CB466891"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IRuntimeInfo
		{
			/// <summary>
			/// GetInterface sits in the seventh slot and is the only member called, so the six
			/// members before it hold its position.
			/// </summary>
			[PreserveSig]
			int GetVersionString();

			[PreserveSig]
			int IsLoadable();

			[PreserveSig]
			int IsStarted();

			[PreserveSig]
			int GetRuntimeDirectoryPath();

			[PreserveSig]
			int LoadRuntimeLibrary();

			[PreserveSig]
			int GetInterfaceCount();

			[PreserveSig]
			int GetInterface(ref Guid rclsid, ref Guid riid, ref IntPtr unknown);

			[PreserveSig]
			int IsLoaded();

			[PreserveSig]
			int GetRuntimeFlags();

			[PreserveSig]
			int SetDefaultFlags();

			[PreserveSig]
			int GetProcessorArch();

			[PreserveSig]
			int GetRuntimeStatus();
		}
	}
}
