/*
 * Registers the com/android/volley Java package with the runtime type manager, so a Java class
 * name from that package can be resolved to a .NET type through a small mapping table that is
 * built when first needed.
 */
namespace Java.Interop
{
	internal class __TypeRegistrations {
		static string[] package_com_android_volley_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
						"com/android/volley",
					},
					new global::System.Converter<string, global::System.Type>[]{
						lookup_com_android_volley_package,
					});
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return global::System.Type.GetType (managedType);
		}

		static global::System.Type lookup_com_android_volley_package (string klass)
		{
			// The table is built on the first lookup and reused after that; a Java class that
			// isn't in it resolves to null.
			if (package_com_android_volley_mappings == null) {
				package_com_android_volley_mappings = new string[]{
					"com/android/volley/Cache$Entry:Com.Android.Volley.CacheEntry",
				};
			}

			return Lookup (package_com_android_volley_mappings, klass);
		}

		public __TypeRegistrations ()
		{
		}
	}
}
