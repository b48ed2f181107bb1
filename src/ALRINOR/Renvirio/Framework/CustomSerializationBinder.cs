/*
 * Resolves serialized type names to types, and when the exact assembly name fails, retries with
 * its first comma-separated segment toggled between having and lacking a ".PCL" suffix.
 */
using System;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// Class CustomSerializationBinder
    /// </summary>
    public class CustomSerializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName,string typeName)
        {
            Type TempType = Type.GetType(typeName + ", " + assemblyName);
            if (TempType == null)
            {
                string[] assemblyParts = assemblyName.Split(',');

                // Toggles the suffix on the simple name only; for example "Foo.PCL" becomes "Foo"
                // by dropping its last four characters, and "Foo" becomes "Foo.PCL".
                string newAssemblyName = assemblyParts[0].EndsWith(".PCL")
                           ? assemblyParts[0].Remove(assemblyParts[0].Length - 4)
                           : assemblyParts[0] + ".PCL";

                for (int i = 1; i < assemblyParts.Length; i++)
                {
                    newAssemblyName += ", " + assemblyParts[i];
                }
                TempType = Type.GetType(typeName + ", " + newAssemblyName);
            }
            // Stays null when neither assembly name resolves.
            return TempType;
        }

        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            base.BindToName(serializedType, out assemblyName, out typeName);
        }

    }
}
