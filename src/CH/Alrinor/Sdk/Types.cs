/*
 * Exposes a Java SDK class and the three Java enums nested in it to C# through JNI binding
 * wrappers. The outer Types wrapper only creates or wraps the Java object, while Commands,
 * ConnectionType and DeviceType read their constants as Java static fields on each access and
 * forward valueOf and values calls into Java. Each type holds one static JniPeerMembers table
 * keyed by its JNI class name. Every property and method finds its Java member through that table
 * by a name-plus-signature string, so these strings must match the Java declarations exactly. No
 * managed state is kept beyond those tables and the Java reference each wrapper owns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CH.Alrinor.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types']"
	[global::Android.Runtime.Register ("ch/alrinor/sdk/Types", DoNotGenerateAcw=true)]
	public class Types : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// JNI handle of the Java class ch/alrinor/sdk/Types, taken from the shared _members table.
		/// The nested enum types declare their own class_ref over their own tables, so this handle
		/// never refers to them.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Resolving goes through the peer type stored in _members, so the handle is only
				// as valid as that table, which lives for the life of the type.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this type's member table, so inherited Java.Lang.Object calls look up
		/// fields and methods against the Java Types class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell the binding runtime which Java class and
		/// which managed type this wrapper layer stands for. The runtime compares them with the
		/// actual runtime type to tell this binding apart from a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns the declaring type rather than GetType(), so a managed subclass inheriting this
		/// override still reports Types here; that fixed answer is what makes the comparison with
		/// the runtime type meaningful.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Types); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this peer takes over the given JNI reference or leaves it with the caller. The runtime
		/// uses this path when a Types instance comes back from Java, and subclasses must keep a
		/// constructor with this shape for the same reason.
		/// </summary>
		protected Types (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types']/constructor[@name='Types' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Types () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above passes IntPtr.Zero, so a non-zero handle at this point means a
			// Java instance is already bound to this peer; returning early avoids creating and
			// leaking a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The finally block is empty, so any exception from the three steps propagates to the
			// caller with no cleanup performed here.
			try {
				// Allocates the Java object for the no-argument constructor whose JNI signature is
				// "()V". Passing GetType() rather than typeof(Types) lets the runtime choose the
				// Java class that matches a managed subclass, when one is being constructed.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the newly allocated Java object to this peer; TransferLocalRef makes the
				// peer take over the local reference, so nothing here may delete it afterwards.
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor as the last step, on the object already bound by
				// SetHandle; putting this before SetHandle would run construction before the peer
				// has a handle to be found by.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Member table for ch/alrinor/sdk/Types, built once by the static initializer. The
		/// slash-separated name is the JNI form of the Java package path, and the managed type
		/// passed with it links the table back to this wrapper.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Types", typeof (Types));

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']"
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Types$Commands", DoNotGenerateAcw = true)]
		public sealed class Commands : Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='CheckPIN']"
			[Register ("CheckPIN")]
			public static global::CH.Alrinor.Sdk.Types.Commands CheckPIN {
				// Every constant below follows one pattern: read the Java static field, then wrap
				// the returned JNI reference as a managed Commands. In the lookup string the part
				// before the dot is the Java field name and the part after it is the JNI type
				// descriptor, here the object type Lch/alrinor/sdk/Types$Commands; with $ marking
				// Commands as nested in Types. A mismatch in either part fails only at the first
				// read, never at build time.
				get {
					// GetObject with TransferLocalRef takes over the local reference returned by
					// GetObjectValue, so no separate DeleteLocalRef is needed. Each read of the
					// property crosses JNI again, so cache the value in a local when testing it
					// inside a loop.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("CheckPIN.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='CheckPUK']"
			[Register ("CheckPUK")]
			public static global::CH.Alrinor.Sdk.Types.Commands CheckPUK {
				get {
					// Reads the Java field CheckPUK. It is a separate field from PUK further down,
					// which the Puk property reads, so the two properties wrap different Java
					// constants.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("CheckPUK.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Clear']"
			[Register ("Clear")]
			public static global::CH.Alrinor.Sdk.Types.Commands Clear {
				get {
					// The Register attribute and the lookup string both carry the name Clear; when
					// a constant is added or renamed, both must change together and must match the
					// Java declaration.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Clear.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Custom']"
			[Register ("Custom")]
			public static global::CH.Alrinor.Sdk.Types.Commands Custom {
				get {
					// The order of these properties does not set any ordinals; Ordinal() and the
					// order returned by Values() follow the declaration order in the Java enum,
					// whatever the order here.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Custom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Discover']"
			[Register ("Discover")]
			public static global::CH.Alrinor.Sdk.Types.Commands Discover {
				get {
					// No setter is generated, because a Java enum constant is a final static
					// field; the property can only be read.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Discover.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Distance']"
			[Register ("Distance")]
			public static global::CH.Alrinor.Sdk.Types.Commands Distance {
				get {
					// Distance and DistanceDC are separate Java fields. The lookup matches the
					// whole field name, so this string never resolves to DistanceDC even though it
					// is a prefix of it.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Distance.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='DistanceDC']"
			[Register ("DistanceDC")]
			public static global::CH.Alrinor.Sdk.Types.Commands DistanceDC {
				get {
					// Name() on the returned object gives the Java constant name. Here it equals
					// the managed property name, but that does not hold for every constant in this
					// class; see GetUsrCamLasX, Pin and Puk below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("DistanceDC.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Face']"
			[Register ("Face")]
			public static global::CH.Alrinor.Sdk.Types.Commands Face {
				get {
					// The returned wrapper is typed Commands because GetObject converts the raw
					// handle to the type named in its type argument, not to a type taken from the
					// lookup string.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Face.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Get']"
			[Register ("Get")]
			public static global::CH.Alrinor.Sdk.Types.Commands Get {
				get {
					// Get and Set are two distinct constants of this enum. Get is an ordinary
					// identifier for a C# property name and needs no escaping; only the lowercase
					// get inside the accessor is the keyword.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Get.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetBattery']"
			[Register ("GetBattery")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetBattery {
				get {
					// There is no managed backing field for any constant in this class; nothing is
					// cached between reads, and each call asks the Java VM again.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetBattery.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetBrandDistocom']"
			[Register ("GetBrandDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetBrandDistocom {
				get {
					// Each Distocom-suffixed constant is a field of its own, read by its full
					// name; none of them is derived from another in this code.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetBrandDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetIDDistocom']"
			[Register ("GetIDDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetIDDistocom {
				get {
					// JNI field names are case-sensitive, so the capitals in GetIDDistocom matter;
					// a string spelled GetIdDistocom would name no field.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetIDDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetIPAdress']"
			[Register ("GetIPAdress")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetIPAdress {
				get {
					// The spelling GetIPAdress appears in the property name, the Register
					// attribute and the lookup string. Renaming only the managed property is
					// harmless, but changing the string breaks the lookup unless the Java field is
					// renamed the same way.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetIPAdress.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetMacAddress']"
			[Register ("GetMacAddress")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetMacAddress {
				get {
					// A new JNI local reference comes back on each read and is handed to the
					// wrapper, so repeated reads within one native frame do not accumulate local
					// references.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetMacAddress.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSensitivityMode']"
			[Register ("GetSensitivityMode")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSensitivityMode {
				get {
					// Like its neighbours, this getter throws whatever the JNI lookup throws;
					// there is no try block, and no fallback value is returned.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSensitivityMode.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSerialAPPDistocom']"
			[Register ("GetSerialAPPDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSerialAPPDistocom {
				get {
					// GetSerialAPPDistocom, GetSerialDistocom, GetSerialEDMDistocom and
					// GetSerialFTADistocom differ only in the middle of their names; each lookup
					// string must carry the full name, including the APP, EDM or FTA part where
					// present.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSerialAPPDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSerialDistocom']"
			[Register ("GetSerialDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSerialDistocom {
				get {
					// The variant without a middle part; its string is the shortest of the four
					// GetSerial...Distocom names and shares none of their lookups.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSerialDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSerialEDMDistocom']"
			[Register ("GetSerialEDMDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSerialEDMDistocom {
				get {
					// The EDM variant among the GetSerial...Distocom constants; the three capitals
					// must stay as written for the lookup to match.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSerialEDMDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSerialFTADistocom']"
			[Register ("GetSerialFTADistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSerialFTADistocom {
				get {
					// The FTA variant among the GetSerial...Distocom constants, read by its full
					// name like the others.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSerialFTADistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSerialNumber']"
			[Register ("GetSerialNumber")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSerialNumber {
				get {
					// GetSerialNumber has no Distocom suffix and is a distinct Java constant from
					// the four serial variants above it.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSerialNumber.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareName']"
			[Register ("GetSoftwareName")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareName {
				get {
					// Reads the field GetSoftwareName; as with every constant here, the descriptor
					// after the dot stays the same and only the field name changes.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareName.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareVersion']"
			[Register ("GetSoftwareVersion")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareVersion {
				get {
					// GetSoftwareVersion is the base name of four longer constants below; the
					// lookup string matches the whole name, so it never picks up one of those.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareVersion.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareVersionAPPDistocom']"
			[Register ("GetSoftwareVersionAPPDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareVersionAPPDistocom {
				get {
					// The APP variant among the software-version constants; its string ends in
					// APPDistocom exactly as the Java field does.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareVersionAPPDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareVersionDistocom']"
			[Register ("GetSoftwareVersionDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareVersionDistocom {
				get {
					// The variant with only the Distocom suffix; it is not the same field as
					// GetSoftwareVersion above it.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareVersionDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareVersionEDMDistocom']"
			[Register ("GetSoftwareVersionEDMDistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareVersionEDMDistocom {
				get {
					// The EDM variant of the software-version constants, read by its full field
					// name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareVersionEDMDistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetSoftwareVersionFTADistocom']"
			[Register ("GetSoftwareVersionFTADistocom")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetSoftwareVersionFTADistocom {
				get {
					// The FTA variant of the software-version constants, read by its full field
					// name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetSoftwareVersionFTADistocom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetTemperature']"
			[Register ("GetTemperature")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetTemperature {
				get {
					// GetTemperature is the base name of three suffixed constants below; each one
					// is a field of its own.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetTemperature.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetTemperatureEDM']"
			[Register ("GetTemperatureEDM")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetTemperatureEDM {
				get {
					// The EDM-suffixed temperature constant, looked up with its suffix in
					// capitals.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetTemperatureEDM.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetTemperatureHZ']"
			[Register ("GetTemperatureHZ")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetTemperatureHZ {
				get {
					// The HZ-suffixed temperature constant; the suffix is part of the Java field
					// name and must appear in full.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetTemperatureHZ.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetTemperatureV']"
			[Register ("GetTemperatureV")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetTemperatureV {
				get {
					// The V-suffixed temperature constant; a single trailing capital separates it
					// from GetTemperature.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetTemperatureV.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetUsrVind']"
			[Register ("GetUsrVind")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetUsrVind {
				get {
					// Reads the field GetUsrVind under the name exactly as written; the property
					// and the string agree letter for letter.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetUsrVind.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetUsr_CamLasX']"
			[Register ("GetUsr_CamLasX")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetUsrCamLasX {
				get {
					// The managed property drops the underscore, but the Java field is
					// GetUsr_CamLasX, so the Register name and the lookup string keep it. Name()
					// on the result returns "GetUsr_CamLasX", and ValueOf needs that same
					// spelling.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetUsr_CamLasX.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetUsr_CamLasY']"
			[Register ("GetUsr_CamLasY")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetUsrCamLasY {
				get {
					// Same underscore rule as GetUsrCamLasX: the property is GetUsrCamLasY, while
					// the JNI lookup and Register name use GetUsr_CamLasY.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetUsr_CamLasY.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetWifiChannelNumber']"
			[Register ("GetWifiChannelNumber")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetWifiChannelNumber {
				get {
					// Reads the field GetWifiChannelNumber by name; the value is the enum constant
					// itself, not a number, even though the name mentions one.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetWifiChannelNumber.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetWifiFrequency']"
			[Register ("GetWifiFrequency")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetWifiFrequency {
				get {
					// Reads the field GetWifiFrequency; like every getter here it returns a
					// Commands wrapper and carries no payload of its own.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetWifiFrequency.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetWifiModuleVersion']"
			[Register ("GetWifiModuleVersion")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetWifiModuleVersion {
				get {
					// Reads the field GetWifiModuleVersion by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetWifiModuleVersion.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='GetWlanESSID']"
			[Register ("GetWlanESSID")]
			public static global::CH.Alrinor.Sdk.Types.Commands GetWlanESSID {
				get {
					// Reads the field GetWlanESSID; the capitals in ESSID are part of the JNI
					// field name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("GetWlanESSID.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightness']"
			[Register ("ImageBrightness")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightness {
				get {
					// ImageBrightness is the base name of five suffixed constants below; the
					// lookup matches the whole name, so none of them is reached through this
					// string.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightness.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightnessDark']"
			[Register ("ImageBrightnessDark")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightnessDark {
				get {
					// Suffix Dark; a separate Java field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightnessDark.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightnessHigh']"
			[Register ("ImageBrightnessHigh")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightnessHigh {
				get {
					// Suffix High; a separate Java field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightnessHigh.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightnessLow']"
			[Register ("ImageBrightnessLow")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightnessLow {
				get {
					// Suffix Low; a separate Java field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightnessLow.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightnessMiddle']"
			[Register ("ImageBrightnessMiddle")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightnessMiddle {
				get {
					// Suffix Middle; a separate Java field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightnessMiddle.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageBrightnessNormal']"
			[Register ("ImageBrightnessNormal")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageBrightnessNormal {
				get {
					// Suffix Normal; a separate Java field read by its full name, and the last of
					// the ImageBrightness group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageBrightnessNormal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageMode']"
			[Register ("ImageMode")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageMode {
				get {
					// ImageMode is the base name of the Run and Stop constants below; all three
					// are independent fields.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageMode.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageModeRun']"
			[Register ("ImageModeRun")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageModeRun {
				get {
					// Reads the field ImageModeRun; Run and Stop are two distinct constants, with
					// no link between them in this code.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageModeRun.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageModeStop']"
			[Register ("ImageModeStop")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageModeStop {
				get {
					// Reads the field ImageModeStop by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageModeStop.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageSnapshotHigh']"
			[Register ("ImageSnapshotHigh")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageSnapshotHigh {
				get {
					// First of the ImageSnapshot group (High, Low, Mega, Normal, Viewfinder); each
					// is looked up by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageSnapshotHigh.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageSnapshotLow']"
			[Register ("ImageSnapshotLow")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageSnapshotLow {
				get {
					// ImageSnapshotLow; a separate field with the shared descriptor of this enum.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageSnapshotLow.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageSnapshotMega']"
			[Register ("ImageSnapshotMega")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageSnapshotMega {
				get {
					// ImageSnapshotMega; a separate field with the shared descriptor of this enum.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageSnapshotMega.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageSnapshotNormal']"
			[Register ("ImageSnapshotNormal")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageSnapshotNormal {
				get {
					// ImageSnapshotNormal; a separate field with the shared descriptor of this
					// enum.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageSnapshotNormal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageSnapshotViewfinder']"
			[Register ("ImageSnapshotViewfinder")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageSnapshotViewfinder {
				get {
					// ImageSnapshotViewfinder; the lowercase f in the middle of the name is part
					// of the Java field name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageSnapshotViewfinder.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageZoom']"
			[Register ("ImageZoom")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageZoom {
				get {
					// ImageZoom is the base name of four suffixed constants below, each read
					// separately.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageZoom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageZoomNormal']"
			[Register ("ImageZoomNormal")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageZoomNormal {
				get {
					// ImageZoomNormal; read by its full name like the rest of the zoom group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageZoomNormal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageZoomSuper']"
			[Register ("ImageZoomSuper")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageZoomSuper {
				get {
					// ImageZoomSuper; read by its full name like the rest of the zoom group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageZoomSuper.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageZoomTele']"
			[Register ("ImageZoomTele")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageZoomTele {
				get {
					// ImageZoomTele; read by its full name like the rest of the zoom group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageZoomTele.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ImageZoomWide']"
			[Register ("ImageZoomWide")]
			public static global::CH.Alrinor.Sdk.Types.Commands ImageZoomWide {
				get {
					// ImageZoomWide; the last of the zoom group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ImageZoomWide.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='InUpdateMode']"
			[Register ("InUpdateMode")]
			public static global::CH.Alrinor.Sdk.Types.Commands InUpdateMode {
				get {
					// Reads the field InUpdateMode; it is not one of the Update-prefixed constants
					// near the end, whose names all begin with Update.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("InUpdateMode.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Laser']"
			[Register ("Laser")]
			public static global::CH.Alrinor.Sdk.Types.Commands Laser {
				get {
					// Laser is the base name of four suffixed constants below; the whole-name
					// lookup keeps them apart.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Laser.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LaserBlink']"
			[Register ("LaserBlink")]
			public static global::CH.Alrinor.Sdk.Types.Commands LaserBlink {
				get {
					// LaserBlink; a separate field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LaserBlink.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LaserOff']"
			[Register ("LaserOff")]
			public static global::CH.Alrinor.Sdk.Types.Commands LaserOff {
				get {
					// LaserOff; distinct from the bare Off constant further down, since the lookup
					// uses the whole field name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LaserOff.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LaserOn']"
			[Register ("LaserOn")]
			public static global::CH.Alrinor.Sdk.Types.Commands LaserOn {
				get {
					// LaserOn; a separate field read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LaserOn.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LaserPoint']"
			[Register ("LaserPoint")]
			public static global::CH.Alrinor.Sdk.Types.Commands LaserPoint {
				get {
					// LaserPoint; the last of the Laser group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LaserPoint.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelMode']"
			[Register ("LevelMode")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelMode {
				get {
					// LevelMode is the base name of six suffixed constants below, each its own
					// field.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelMode.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeCalibrate']"
			[Register ("LevelModeCalibrate")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeCalibrate {
				get {
					// LevelModeCalibrate; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeCalibrate.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeDisable']"
			[Register ("LevelModeDisable")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeDisable {
				get {
					// LevelModeDisable; read by its full name, and not tied to LevelModeEnable in
					// this code.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeDisable.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeEnable']"
			[Register ("LevelModeEnable")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeEnable {
				get {
					// LevelModeEnable; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeEnable.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeImmediate']"
			[Register ("LevelModeImmediate")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeImmediate {
				get {
					// LevelModeImmediate; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeImmediate.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeLock']"
			[Register ("LevelModeLock")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeLock {
				get {
					// LevelModeLock; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeLock.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LevelModeUnlock']"
			[Register ("LevelModeUnlock")]
			public static global::CH.Alrinor.Sdk.Types.Commands LevelModeUnlock {
				get {
					// LevelModeUnlock; the last of the LevelMode group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LevelModeUnlock.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='LiveImage']"
			[Register ("LiveImage")]
			public static global::CH.Alrinor.Sdk.Types.Commands LiveImage {
				get {
					// Reads the field LiveImage; it does not belong to the Image-prefixed groups
					// above, since its name starts differently.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("LiveImage.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MeasureAngle']"
			[Register ("MeasureAngle")]
			public static global::CH.Alrinor.Sdk.Types.Commands MeasureAngle {
				get {
					// First of three Measure-prefixed constants; each lookup names its own field.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MeasureAngle.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MeasureIncline']"
			[Register ("MeasureIncline")]
			public static global::CH.Alrinor.Sdk.Types.Commands MeasureIncline {
				get {
					// MeasureIncline; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MeasureIncline.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MeasurePolar']"
			[Register ("MeasurePolar")]
			public static global::CH.Alrinor.Sdk.Types.Commands MeasurePolar {
				get {
					// MeasurePolar; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MeasurePolar.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MotorStatus']"
			[Register ("MotorStatus")]
			public static global::CH.Alrinor.Sdk.Types.Commands MotorStatus {
				get {
					// MotorStatus is the base name of the Both, Horizontal and Vertical constants
					// below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MotorStatus.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MotorStatusBoth']"
			[Register ("MotorStatusBoth")]
			public static global::CH.Alrinor.Sdk.Types.Commands MotorStatusBoth {
				get {
					// MotorStatusBoth; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MotorStatusBoth.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MotorStatusHorizontal']"
			[Register ("MotorStatusHorizontal")]
			public static global::CH.Alrinor.Sdk.Types.Commands MotorStatusHorizontal {
				get {
					// MotorStatusHorizontal; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MotorStatusHorizontal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='MotorStatusVertical']"
			[Register ("MotorStatusVertical")]
			public static global::CH.Alrinor.Sdk.Types.Commands MotorStatusVertical {
				get {
					// MotorStatusVertical; the last of the MotorStatus group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("MotorStatusVertical.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Off']"
			[Register ("Off")]
			public static global::CH.Alrinor.Sdk.Types.Commands Off {
				get {
					// Reads the field Off; a different constant from LaserOff, even though the
					// names overlap.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Off.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PIN']"
			[Register ("PIN")]
			public static global::CH.Alrinor.Sdk.Types.Commands Pin {
				get {
					// The Java constant is PIN in capitals, while the managed property is Pin.
					// Register and the lookup string keep the Java spelling, Name() returns "PIN",
					// and ValueOf("Pin") would name no constant.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PIN.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PUK']"
			[Register ("PUK")]
			public static global::CH.Alrinor.Sdk.Types.Commands Puk {
				get {
					// Same casing rule as Pin: the property is Puk, while the Java field, the
					// Register name and the lookup string are PUK.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PUK.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Ping']"
			[Register ("Ping")]
			public static global::CH.Alrinor.Sdk.Types.Commands Ping {
				get {
					// Reads the field Ping by its exact name; it is unrelated to PIN despite the
					// similar spelling.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Ping.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionAbsolute']"
			[Register ("PositionAbsolute")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionAbsolute {
				get {
					// First of the Position-prefixed constants, which run through
					// PositionVelocityVertical; each reads its own field.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionAbsolute.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionDirection']"
			[Register ("PositionDirection")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionDirection {
				get {
					// PositionDirection is the base name of the four signed direction constants
					// below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionDirection.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionDirectionHorizontalNegative']"
			[Register ("PositionDirectionHorizontalNegative")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionDirectionHorizontalNegative {
				get {
					// PositionDirectionHorizontalNegative; the longest names here must still match
					// the Java field character for character.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionDirectionHorizontalNegative.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionDirectionHorizontalPositive']"
			[Register ("PositionDirectionHorizontalPositive")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionDirectionHorizontalPositive {
				get {
					// PositionDirectionHorizontalPositive; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionDirectionHorizontalPositive.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionDirectionVerticalNegative']"
			[Register ("PositionDirectionVerticalNegative")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionDirectionVerticalNegative {
				get {
					// PositionDirectionVerticalNegative; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionDirectionVerticalNegative.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionDirectionVerticalPositive']"
			[Register ("PositionDirectionVerticalPositive")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionDirectionVerticalPositive {
				get {
					// PositionDirectionVerticalPositive; the last of the direction group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionDirectionVerticalPositive.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionGo']"
			[Register ("PositionGo")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionGo {
				get {
					// PositionGo is the base name of the Both, Horizontal and Vertical constants
					// below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionGo.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionGoBoth']"
			[Register ("PositionGoBoth")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionGoBoth {
				get {
					// PositionGoBoth; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionGoBoth.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionGoHorizontal']"
			[Register ("PositionGoHorizontal")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionGoHorizontal {
				get {
					// PositionGoHorizontal; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionGoHorizontal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionGoVertical']"
			[Register ("PositionGoVertical")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionGoVertical {
				get {
					// PositionGoVertical; the last of the PositionGo group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionGoVertical.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionRelative']"
			[Register ("PositionRelative")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionRelative {
				get {
					// Reads the field PositionRelative; it is paired in name only with
					// PositionAbsolute above, and this code links them in no way.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionRelative.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionStop']"
			[Register ("PositionStop")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionStop {
				get {
					// PositionStop is the base name of the Both, Horizontal and Vertical constants
					// below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionStop.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionStopBoth']"
			[Register ("PositionStopBoth")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionStopBoth {
				get {
					// PositionStopBoth; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionStopBoth.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionStopHorizontal']"
			[Register ("PositionStopHorizontal")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionStopHorizontal {
				get {
					// PositionStopHorizontal; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionStopHorizontal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionStopVertical']"
			[Register ("PositionStopVertical")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionStopVertical {
				get {
					// PositionStopVertical; the last of the PositionStop group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionStopVertical.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionVelocity']"
			[Register ("PositionVelocity")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionVelocity {
				get {
					// PositionVelocity is the base name of the Both, Horizontal and Vertical
					// constants below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionVelocity.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionVelocityBoth']"
			[Register ("PositionVelocityBoth")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionVelocityBoth {
				get {
					// PositionVelocityBoth; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionVelocityBoth.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionVelocityHorizontal']"
			[Register ("PositionVelocityHorizontal")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionVelocityHorizontal {
				get {
					// PositionVelocityHorizontal; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionVelocityHorizontal.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='PositionVelocityVertical']"
			[Register ("PositionVelocityVertical")]
			public static global::CH.Alrinor.Sdk.Types.Commands PositionVelocityVertical {
				get {
					// PositionVelocityVertical; the last of the Position-prefixed constants.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("PositionVelocityVertical.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Reset']"
			[Register ("Reset")]
			public static global::CH.Alrinor.Sdk.Types.Commands Reset {
				get {
					// Reads the field Reset; distinct from ResetDevice and from the
					// ResetCalibration group below.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Reset.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationAll']"
			[Register ("ResetCalibrationAll")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationAll {
				get {
					// First of the ResetCalibration group (All, CMD, Camera, Coordinates, Level,
					// Monitor); each is read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationAll.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationCMD']"
			[Register ("ResetCalibrationCMD")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationCMD {
				get {
					// ResetCalibrationCMD; CMD stays in capitals because the Java field name
					// carries it that way.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationCMD.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationCamera']"
			[Register ("ResetCalibrationCamera")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationCamera {
				get {
					// ResetCalibrationCamera; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationCamera.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationCoordinates']"
			[Register ("ResetCalibrationCoordinates")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationCoordinates {
				get {
					// ResetCalibrationCoordinates; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationCoordinates.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationLevel']"
			[Register ("ResetCalibrationLevel")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationLevel {
				get {
					// ResetCalibrationLevel; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationLevel.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetCalibrationMonitor']"
			[Register ("ResetCalibrationMonitor")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetCalibrationMonitor {
				get {
					// ResetCalibrationMonitor; the last of the ResetCalibration group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetCalibrationMonitor.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='ResetDevice']"
			[Register ("ResetDevice")]
			public static global::CH.Alrinor.Sdk.Types.Commands ResetDevice {
				get {
					// Reads the field ResetDevice; a different constant from Reset.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("ResetDevice.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Save']"
			[Register ("Save")]
			public static global::CH.Alrinor.Sdk.Types.Commands Save {
				get {
					// Reads the field Save; the SaveCalibration group below mirrors the
					// ResetCalibration suffixes but consists of separate fields.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Save.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationAll']"
			[Register ("SaveCalibrationAll")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationAll {
				get {
					// SaveCalibrationAll; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationAll.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationCMD']"
			[Register ("SaveCalibrationCMD")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationCMD {
				get {
					// SaveCalibrationCMD; CMD in capitals, matching the Java field.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationCMD.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationCamera']"
			[Register ("SaveCalibrationCamera")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationCamera {
				get {
					// SaveCalibrationCamera; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationCamera.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationCoordinates']"
			[Register ("SaveCalibrationCoordinates")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationCoordinates {
				get {
					// SaveCalibrationCoordinates; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationCoordinates.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationLevel']"
			[Register ("SaveCalibrationLevel")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationLevel {
				get {
					// SaveCalibrationLevel; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationLevel.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SaveCalibrationMonitor']"
			[Register ("SaveCalibrationMonitor")]
			public static global::CH.Alrinor.Sdk.Types.Commands SaveCalibrationMonitor {
				get {
					// SaveCalibrationMonitor; the last of the SaveCalibration group.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SaveCalibrationMonitor.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SendData']"
			[Register ("SendData")]
			public static global::CH.Alrinor.Sdk.Types.Commands SendData {
				get {
					// Reads the field SendData by its exact name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SendData.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Set']"
			[Register ("Set")]
			public static global::CH.Alrinor.Sdk.Types.Commands Set {
				get {
					// Reads the field Set; distinct from SetPIN below, because the lookup matches
					// the whole name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Set.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='SetPIN']"
			[Register ("SetPIN")]
			public static global::CH.Alrinor.Sdk.Types.Commands SetPIN {
				get {
					// SetPIN keeps PIN in capitals in the property as well as in the string,
					// unlike the Pin property, which was renamed from PIN.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("SetPIN.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='StartBaseMode']"
			[Register ("StartBaseMode")]
			public static global::CH.Alrinor.Sdk.Types.Commands StartBaseMode {
				get {
					// First of the Start-prefixed constants; each is read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("StartBaseMode.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='StartMeasurePlan']"
			[Register ("StartMeasurePlan")]
			public static global::CH.Alrinor.Sdk.Types.Commands StartMeasurePlan {
				get {
					// StartMeasurePlan; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("StartMeasurePlan.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='StartSmartRoom']"
			[Register ("StartSmartRoom")]
			public static global::CH.Alrinor.Sdk.Types.Commands StartSmartRoom {
				get {
					// StartSmartRoom; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("StartSmartRoom.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='StartTracking']"
			[Register ("StartTracking")]
			public static global::CH.Alrinor.Sdk.Types.Commands StartTracking {
				get {
					// StartTracking; its counterpart StopTracking is a separate field below, not
					// derived from it.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("StartTracking.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='StopTracking']"
			[Register ("StopTracking")]
			public static global::CH.Alrinor.Sdk.Types.Commands StopTracking {
				get {
					// Reads the field StopTracking by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("StopTracking.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='Terminator']"
			[Register ("Terminator")]
			public static global::CH.Alrinor.Sdk.Types.Commands Terminator {
				get {
					// Reads the field Terminator; in this code it is just another constant, with
					// no special role in Values() or ValueOf.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("Terminator.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='UpdateActivate']"
			[Register ("UpdateActivate")]
			public static global::CH.Alrinor.Sdk.Types.Commands UpdateActivate {
				get {
					// First of the four Update-prefixed constants; each is read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("UpdateActivate.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='UpdateChecksum']"
			[Register ("UpdateChecksum")]
			public static global::CH.Alrinor.Sdk.Types.Commands UpdateChecksum {
				get {
					// UpdateChecksum; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("UpdateChecksum.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='UpdateSetFlag']"
			[Register ("UpdateSetFlag")]
			public static global::CH.Alrinor.Sdk.Types.Commands UpdateSetFlag {
				get {
					// UpdateSetFlag; read by its full name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("UpdateSetFlag.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/field[@name='UpdateWrite']"
			[Register ("UpdateWrite")]
			public static global::CH.Alrinor.Sdk.Types.Commands UpdateWrite {
				get {
					// UpdateWrite; the last constant of Commands.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (_members.StaticFields.GetObjectValue ("UpdateWrite.Lch/alrinor/sdk/Types$Commands;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// JNI handle of ch/alrinor/sdk/Types$Commands, taken from this class's own _members,
			/// not from the outer Types table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the runtime the Commands member table, so inherited Java.Lang.Enum calls such
			/// as Name() and Ordinal() resolve against the Java enum class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the Java class of this binding layer, for the runtime's comparison with the
			/// actual runtime type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Fixed to Commands. The class is sealed, so no managed subclass can report anything
			/// else.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Commands); }
			}

			/// <summary>
			/// Internal, so only the binding runtime wraps existing Java constants; C# callers
			/// cannot create new enum values, which matches Java, where enum constructors cannot be
			/// called from outside.
			/// </summary>
			internal Commands (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lch/alrinor/sdk/Types$Commands;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.Commands ValueOf (string p0)
			{
				// Copies the managed string into a new Java string. This local reference belongs
				// to this method, and the finally block releases it whether or not the call
				// throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One argument slot on the stack, matching the single String parameter in the
					// signature; stackalloc needs the unsafe context declared on the method.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls the static valueOf of the Java enum, which looks the constant up by
					// its Java name. ValueOf("GetUsr_CamLasX") finds the constant behind
					// GetUsrCamLasX, while ValueOf("GetUsrCamLasX") names no Java constant; the
					// Java side then throws IllegalArgumentException, which reaches the caller as
					// an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod (
							"valueOf.(Ljava/lang/String;)Lch/alrinor/sdk/Types$Commands;", __args);
					// Wraps the returned constant as Commands and takes over its local reference,
					// as the field getters do.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.Commands> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleted only after the call returns, because the Java method still needs the
					// string while it runs; an exception on the way still passes through here.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$Commands']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lch/alrinor/sdk/Types$Commands;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.Commands[] Values ()
			{
				// Nothing needs releasing here: the empty finally leaves ownership of the result's
				// reference to GetArray.
				try {
					// values has no parameters, so null is passed in place of the argument block.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lch/alrinor/sdk/Types$Commands;", null);
					// GetArray copies the Java array into a new managed array, wrapping each
					// element as Commands, and TransferLocalRef releases the Java array's
					// reference. The Java values method returns a new array on each call, so
					// writing into the result changes nothing shared; call it once and keep the
					// array rather than calling it per lookup.
					return (global::CH.Alrinor.Sdk.Types.Commands[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CH.Alrinor.Sdk.Types.Commands));
				} finally {
				}
			}

			/// <summary>
			/// Member table for the nested class; the JNI name uses $, as Java does in the binary
			/// name of a nested class, so it reads Types$Commands and not Types/Commands or
			/// Types.Commands.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Types$Commands", typeof (Commands));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']"
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Types$ConnectionType", DoNotGenerateAcw = true)]
		public sealed class ConnectionType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/field[@name='ble']"
			[Register ("ble")]
			public static global::CH.Alrinor.Sdk.Types.ConnectionType Ble {
				get {
					// Java declares this constant in lowercase, as ble. The managed property is
					// Ble, while the Register name and the lookup string keep the Java spelling;
					// the descriptor now names Types$ConnectionType instead of Types$Commands.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.ConnectionType> (_members.StaticFields.GetObjectValue ("ble.Lch/alrinor/sdk/Types$ConnectionType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/field[@name='rndis']"
			[Register ("rndis")]
			public static global::CH.Alrinor.Sdk.Types.ConnectionType Rndis {
				get {
					// The Java field is rndis in lowercase; the property Rndis is only the managed
					// name, so ValueOf needs "rndis".
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.ConnectionType> (_members.StaticFields.GetObjectValue ("rndis.Lch/alrinor/sdk/Types$ConnectionType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/field[@name='wifiAP']"
			[Register ("wifiAP")]
			public static global::CH.Alrinor.Sdk.Types.ConnectionType WifiAP {
				get {
					// The Java field is wifiAP with a lowercase w; the string keeps that casing,
					// while the property starts with a capital.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.ConnectionType> (_members.StaticFields.GetObjectValue ("wifiAP.Lch/alrinor/sdk/Types$ConnectionType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/field[@name='wifiHotspot']"
			[Register ("wifiHotspot")]
			public static global::CH.Alrinor.Sdk.Types.ConnectionType WifiHotspot {
				get {
					// The Java field is wifiHotspot; ValueOf("WifiHotspot") would name no
					// constant, since only the lowercase w matches.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.ConnectionType> (_members.StaticFields.GetObjectValue ("wifiHotspot.Lch/alrinor/sdk/Types$ConnectionType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// JNI handle of ch/alrinor/sdk/Types$ConnectionType, from this enum's own member
			/// table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Table through which inherited enum calls on ConnectionType reach the Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the Java class of this binding layer to the runtime.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Fixed to ConnectionType; the class is sealed, so no subclass can differ from it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ConnectionType); }
			}

			/// <summary>
			/// Only the binding runtime creates ConnectionType wrappers, each one around an
			/// existing Java constant.
			/// </summary>
			internal ConnectionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lch/alrinor/sdk/Types$ConnectionType;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.ConnectionType ValueOf (string p0)
			{
				// New Java string for the name, owned here and released in finally, as in
				// Commands.ValueOf.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// Single argument slot for the String parameter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Looks the constant up by its Java name, which for this enum is lowercase:
					// ValueOf("ble") finds the constant behind Ble, and ValueOf("Ble") makes the
					// Java side throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod (
							"valueOf.(Ljava/lang/String;)Lch/alrinor/sdk/Types$ConnectionType;", __args);
					// Wraps the result and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.ConnectionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the name string after the Java call has finished with it.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$ConnectionType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lch/alrinor/sdk/Types$ConnectionType;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.ConnectionType[] Values ()
			{
				// The empty finally performs no cleanup; the array reference is released by
				// GetArray.
				try {
					// The no-argument values call, with null in place of the argument block.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lch/alrinor/sdk/Types$ConnectionType;", null);
					// Copies the Java array into a new ConnectionType[] and releases the Java
					// array reference; the order of elements is the Java declaration order.
					return (global::CH.Alrinor.Sdk.Types.ConnectionType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CH.Alrinor.Sdk.Types.ConnectionType));
				} finally {
				}
			}

			/// <summary>
			/// Member table for ch/alrinor/sdk/Types$ConnectionType, built once by the static
			/// initializer of this nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Types$ConnectionType", typeof (ConnectionType));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']"
		[global::Android.Runtime.Register ("ch/alrinor/sdk/Types$DeviceType", DoNotGenerateAcw = true)]
		public sealed class DeviceType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/field[@name='Ble']"
			[Register ("Ble")]
			public static global::CH.Alrinor.Sdk.Types.DeviceType Ble {
				get {
					// Here the Java field is spelled Ble with a capital B, unlike ConnectionType's
					// ble. The two Ble properties belong to different Java enums, and no
					// conversion between them exists in this code.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (_members.StaticFields.GetObjectValue ("Ble.Lch/alrinor/sdk/Types$DeviceType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/field[@name='Disto']"
			[Register ("Disto")]
			public static global::CH.Alrinor.Sdk.Types.DeviceType Disto {
				get {
					// Reads the field Disto of the DeviceType enum; the descriptor names
					// Types$DeviceType.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (_members.StaticFields.GetObjectValue ("Disto.Lch/alrinor/sdk/Types$DeviceType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/field[@name='Disto3D']"
			[Register ("Disto3D")]
			public static global::CH.Alrinor.Sdk.Types.DeviceType Disto3D {
				get {
					// Disto3D is a separate field from Disto; the whole-name lookup keeps the two
					// apart.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (_members.StaticFields.GetObjectValue ("Disto3D.Lch/alrinor/sdk/Types$DeviceType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/field[@name='Yeti']"
			[Register ("Yeti")]
			public static global::CH.Alrinor.Sdk.Types.DeviceType Yeti {
				get {
					// Reads the field Yeti by its exact name.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (_members.StaticFields.GetObjectValue ("Yeti.Lch/alrinor/sdk/Types$DeviceType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}


			/// <summary>
			/// JNI handle of ch/alrinor/sdk/Types$DeviceType, from this enum's own member table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Table through which inherited enum calls on DeviceType reach the Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the Java class of this binding layer to the runtime.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Fixed to DeviceType; the class is sealed.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (DeviceType); }
			}

			/// <summary>
			/// Only the binding runtime creates DeviceType wrappers, each one around an existing
			/// Java constant.
			/// </summary>
			internal DeviceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lch/alrinor/sdk/Types$DeviceType;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.DeviceType ValueOf (string p0)
			{
				// New Java string for the name, owned here and released in finally.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// Single argument slot for the String parameter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Looks the constant up by its Java name; for this enum the Java names match
					// the managed property names, so ValueOf("Disto3D") finds the constant behind
					// Disto3D.
					var __rm = _members.StaticMethods.InvokeObjectMethod (
							"valueOf.(Ljava/lang/String;)Lch/alrinor/sdk/Types$DeviceType;", __args);
					// Wraps the result and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::CH.Alrinor.Sdk.Types.DeviceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the name string after the Java call has finished with it.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ch.alrinor.sdk']/class[@name='Types$DeviceType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lch/alrinor/sdk/Types$DeviceType;", "")]
			public static unsafe global::CH.Alrinor.Sdk.Types.DeviceType[] Values ()
			{
				// The empty finally performs no cleanup; the array reference is released by
				// GetArray.
				try {
					// The no-argument values call, with null in place of the argument block.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lch/alrinor/sdk/Types$DeviceType;", null);
					// Copies the Java array into a new DeviceType[] and releases the Java array
					// reference; each call yields a new managed array.
					return (global::CH.Alrinor.Sdk.Types.DeviceType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CH.Alrinor.Sdk.Types.DeviceType));
				} finally {
				}
			}

			/// <summary>
			/// Member table for ch/alrinor/sdk/Types$DeviceType; like the other two enums, it is
			/// independent of the outer Types table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ch/alrinor/sdk/Types$DeviceType", typeof (DeviceType));
		}
	}
}
