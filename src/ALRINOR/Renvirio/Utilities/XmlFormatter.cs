/*
 * Writes an object graph to XML by walking its instance fields through reflection, and turns
 * recorded type and assembly names back into types and instances. Serialize enters
 * SerializeObject, which writes Type, Count and Assembly attributes through SerializeTypeInfo and
 * then recurses into each field or collection item. Primitives, strings, enums and Guids are
 * written as text elements. LoadAssembly and LoadType resolve the recorded names, caching loaded
 * assemblies, and CreateObject builds instances from them. BinderEx picks a method overload by
 * whether text arguments convert to its parameter types. Writer or Reader must be set before the
 * matching call.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.Globalization;
using System.Collections;
using System.Text.RegularExpressions;

namespace ALRINOR.Renvirio.Utilities
{
	partial class XmlFormatter:IDisposable
	{
		private XmlWriter       m_xmlWriter;
		private XmlReader       m_xmlReader;
		private BinderEx        m_Binder=new BinderEx();
		/// <summary>
		/// Cache of loaded assemblies, keyed by the name built from the simple name alone, so
		/// assembly strings differing only in version share one entry.
		/// </summary>
		private SortedList<string,Assembly> m_slstAssembly = new SortedList<string, Assembly>();
		private static Regex s_RegExAssemblyInfo=new Regex(@"(Version=\d+.\d+.\d+.\d+)|(Culture=\w+)|(PublicKeyToken=\w+)|([a-zA-Z.0-9]+)");
		public XmlFormatter()
		{
		}

		public XmlFormatter(XmlReader reader)
		{
			m_xmlReader = reader;
		}


		public XmlFormatter(XmlWriter writer)
		{
			m_xmlWriter = writer;
		}

		~XmlFormatter()
		{
		}

		/// <summary>
		/// Returns null on empty input, on an unresolved type, or on any exception, such as a
		/// missing parameterless constructor or a non-numeric count. Array types are built through
		/// their single-int constructor, so "System.Int32[]" with count "3" gives a three-element
		/// int array.
		/// </summary>
		private object CreateObject(string strType, string strCount, string strAssembly)
		{
			object objInstance = null;

			if(string.IsNullOrEmpty(strType)  || string.IsNullOrEmpty(strAssembly))
				return null;

			try
			{
				Type tInst = LoadType(strType, strAssembly);

				if (tInst != null)
				{
					if (!tInst.IsArray)
						objInstance = Activator.CreateInstance(tInst);
					else
						objInstance = tInst.GetConstructor(new Type[] { typeof(int) }).Invoke(new object[] { Convert.ToInt32(strCount) });
				}

			}
			catch (Exception)
			{

			}
			return objInstance;
		}

		/// <summary>
		/// Searches the named assembly first, then falls back to Type.GetType. If the assembly
		/// itself cannot be loaded, the result is null without trying the fallback.
		/// </summary>
		private Type LoadType(string strType, string strAssembly)
		{
			Type tType=null;

			if(string.IsNullOrEmpty(strType) || string.IsNullOrEmpty(strAssembly))
				return null;
			
			try
			{
				Assembly assembly = LoadAssembly(strAssembly);
				if(assembly==null)
					return null;

				tType = assembly.GetType(strType);
				if (tType == null)
					tType = Type.GetType(strType);

			}
			catch (Exception)
			{
			}
			return tType;
		}

		/// <summary>
		/// Checks the cache, then tries a load by simple name only. Only if that fails does it add
		/// the version, culture and token from the string and retry.
		/// </summary>
		private Assembly LoadAssembly(string strAssemblyInfo)
		{
			Assembly assembly = null;
			if (string.IsNullOrEmpty(strAssemblyInfo))
				return null;

			try
			{
                AssemblyName assemblyName = new AssemblyName();

                MatchCollection mcAssembly = s_RegExAssemblyInfo.Matches(strAssemblyInfo);
                if (mcAssembly.Count <= 0)
                    return null;
				
                assemblyName.Name = mcAssembly[0].Value;
                string strAssemblyFullName=assemblyName.FullName;
                m_slstAssembly.TryGetValue(strAssemblyFullName, out assembly);

                if (assembly == null)
                {
                    try
                    {
                        assembly = Assembly.Load(assemblyName);
                    }
                    catch
                    {
                    }
                    if (assembly == null)
                    {
                        for (int inx = 1; inx < mcAssembly.Count; inx++)
                        {
                            string strTemp = mcAssembly[inx].Value;
                            string strInfo = strTemp.Substring(strTemp.IndexOf('=') + 1);
                            if (strTemp.LastIndexOf("Version") >= 0)
                                assemblyName.Version = new Version(strInfo);
                            else
                                if (strTemp.LastIndexOf("Culture") >= 0)
                                {
                                    if (strInfo == "neutral")
                                        assemblyName.CultureInfo = new CultureInfo(0x7f);
                                    else
                                        assemblyName.CultureInfo = new CultureInfo(strInfo);
                                }
                                else
                                    if (strTemp.LastIndexOf("PublicKeyToken") >= 0 && strInfo != "null")
                                    {
                                        // The token must be 16 hex digits read two per byte, so
                                        // "0123456789abcdef" becomes 0x01, 0x23 and so on. A
                                        // shorter string throws inside Substring, the outer catch
                                        // handles it, and null is returned.
                                        byte[] bToken = new byte[8];
                                        for (int jnx = 0; jnx < 8; jnx++)
                                        {
                                            bToken[jnx] = Convert.ToByte(strInfo.Substring(jnx * 2, 2), 16);
                                        }
                                        assemblyName.SetPublicKeyToken(bToken);
                                    }
                        }

                        try
                        {
                            assembly = Assembly.Load(assemblyName);
                        }
                        catch
                        {
                        }
                    }
                    // Only successful loads are cached, so a failing name is retried on every
                    // call.
                    if(assembly!=null)
                        m_slstAssembly.Add(strAssemblyFullName,assembly);
                }

             }
			catch (Exception )
			{
			}
			return assembly;
		}

		/// <summary>
		/// A null value writes nothing, so null fields leave no element. A Guid is written in
		/// braces, the form BinderEx.ChangeType recognises. Any other value goes through
		/// IConvertible with the invariant culture, so 1.5 is written "1.5" whatever the current
		/// culture; values that are not IConvertible throw.
		/// </summary>
		private void SerializeValue(string strName, object obj)
		{
			if (obj == null)
				return;

            if (obj.GetType() == typeof(System.Guid))
            {
                m_xmlWriter.WriteElementString(strName, "{" + obj.ToString() + "}");
                return;
            }

            m_xmlWriter.WriteElementString(strName, Convert.ChangeType(obj,typeof(string),CultureInfo.InvariantCulture).ToString());
		}

		/// <summary>
		/// The type name comes from XmlTypeAttribute when present, otherwise from the CLR name and
		/// namespace. A nested type is written as Namespace.Outer+Inner, the form Assembly.GetType
		/// accepts, using only the immediate declaring type.
		/// </summary>
		private void SerializeTypeInfo(object obj)
		{
            Type objType = obj.GetType();
            string strTypeFullName;

            string[] strNamespaces = new string[2];
            string[] strTypenames = new string[2];
            
            object[] arrAttributes = objType.GetCustomAttributes(typeof(XmlTypeAttribute), false);
            if (arrAttributes != null && arrAttributes.Length == 1)
            {
                strTypenames[1] = ((XmlTypeAttribute)arrAttributes[0]).TypeName;
                strNamespaces[1] = ((XmlTypeAttribute)arrAttributes[0]).Namespace;
            }
            if (string.IsNullOrEmpty(strTypenames[1]))
            {
                strTypenames[1] = objType.Name;
            }
            if (string.IsNullOrEmpty(strNamespaces[1]))
            {
                strNamespaces[1] = objType.Namespace;
            }
            if (objType.IsNestedPrivate || objType.IsNestedPublic)
            {
                arrAttributes = objType.DeclaringType.GetCustomAttributes(typeof(XmlTypeAttribute), false);
                if (arrAttributes != null && arrAttributes.Length == 1)
                {
                    strTypenames[0] = ((XmlTypeAttribute)arrAttributes[0]).TypeName;
                    strNamespaces[0] = ((XmlTypeAttribute)arrAttributes[0]).Namespace;
                }
                if (string.IsNullOrEmpty(strTypenames[0]))
                {
                    strTypenames[0] = objType.DeclaringType.Name;
                }
                if (string.IsNullOrEmpty(strNamespaces[0]))
                {
                    strNamespaces[0] = objType.Namespace;
                }
                strTypeFullName = string.Format("{0}.{1}+{2}",
                                    strNamespaces[0], strTypenames[0], strTypenames[1]);
            }
            else
            {
                strTypeFullName = string.Format("{0}.{1}", strNamespaces[1], strTypenames[1]);
            }
            // Starting a new attribute closes the previous one, so only the last attribute needs
            // WriteEndAttribute.
            m_xmlWriter.WriteStartAttribute("Type");
            m_xmlWriter.WriteValue(strTypeFullName);
			if(objType.IsArray)
			{
				m_xmlWriter.WriteStartAttribute("Count");
				m_xmlWriter.WriteValue(((ICollection) obj).Count);
			}
			m_xmlWriter.WriteStartAttribute("Assembly");
			m_xmlWriter.WriteValue(objType.Assembly.FullName);
			m_xmlWriter.WriteEndAttribute();
		}

		/// <summary>
		/// Array items are tagged by position and a null still consumes its index, so [a, null, b]
		/// writes Item0 and Item2. Items of other collections are all tagged "Item", and nulls are
		/// dropped.
		/// </summary>
		private void SerializeObjectList(object objL)
		{
			int nIndex = 0;
            bool bArray = objL.GetType().IsArray;

            foreach (object subObj in (IEnumerable)objL)
			{
				if (subObj == null)
				{
					if (bArray)
						nIndex++;
					continue;
				}
				Type tInst = subObj.GetType();
                string strTag = bArray ? string.Format("Item{0}", nIndex++) : "Item"; 

                // Primitives and Guids become text; every other item, strings included, goes
                // through SerializeObject.
                if (tInst.IsPrimitive || tInst == typeof(System.Guid))
					SerializeValue(strTag, subObj);
				else
                    SerializeObject(strTag, subObj);
			}
		}

		/// <summary>
		/// Recurses into base classes before adding the type's own fields, so the list runs from
		/// the most-base class to the type itself. DeclaredOnly keeps each field from appearing
		/// twice, and base-class private fields come from that base's own pass.
		/// </summary>
		private void GetFieldInfo(Type t0,List<FieldInfo[]> lstFieldInfo)
		{
			Type tBase = t0.BaseType;
			if (tBase != null && tBase!=typeof(object) && tBase.IsClass)
			{
				GetFieldInfo(tBase, lstFieldInfo);
			}
			FieldInfo[] infos = t0.GetFields(BindingFlags.Public |
                     BindingFlags.NonPublic | BindingFlags.Instance |
                     BindingFlags.DeclaredOnly | BindingFlags.SetField);
			lstFieldInfo.Add(infos);

		}

		/// <summary>
		/// A null tag falls back to the runtime type name. A non-primitive enumerable object is
		/// written as its items only, and its fields are not visited.
		/// </summary>
		private void SerializeObject(string strObjectTag, object obj)
		{
            Type objType = obj.GetType();
            m_xmlWriter.WriteStartElement(strObjectTag==null?objType.Name:strObjectTag);
			if (!objType.IsPrimitive)
			{
				SerializeTypeInfo(obj);
				if (obj is IEnumerable)
				{
					SerializeObjectList(obj);
					m_xmlWriter.WriteEndElement(); // end tag
					return;
				}
			}

			List<FieldInfo[]> lstInfos = new List<FieldInfo[]>();

			GetFieldInfo(obj.GetType(), lstInfos);
			
			foreach (FieldInfo[] infos in lstInfos)
			{
				foreach (FieldInfo info in infos)
				{
					Type tVal = info.FieldType;
					// Skips delegate-typed fields, such as event backing fields.
					if (tVal.BaseType == typeof(MulticastDelegate))
						continue;

					if (tVal.IsPrimitive || tVal.IsValueType || tVal.IsClass || tVal.IsInterface)
					{
						string strFieldTag=null;
						object[] attributes=info.GetCustomAttributes(false);
						if(attributes!=null)
						{
							bool bSkip=false;
							// XmlElementAttribute renames the element; XmlIgnore or NonSerialized
							// drops the field and ends the attribute scan.
							for(int i=0;i<attributes.Length && !bSkip;i++)
							{
								object attribute=attributes[i];
								if (attribute is XmlElementAttribute)
									strFieldTag = ((XmlElementAttribute)attribute).ElementName;
								else
									if(attribute is XmlIgnoreAttribute ||
										attribute is NonSerializedAttribute)
									bSkip=true;
							}

							if (bSkip)
								continue;
						}
						object objFieldValue = info.GetValue(obj);


						if (strFieldTag == null)
							strFieldTag = info.Name;

						// Strings and enums skip this branch and go straight to SerializeValue; an
						// enum is written by its name.
						if (tVal != typeof(string)  && !tVal.IsEnum)
						{
							// Classes, interfaces and structs from namespaces not starting with
							// "System" are recursed into. Structs such as DateTime or Guid are
							// written as values. A null reference falls through to SerializeValue
							// and writes nothing.
							if (tVal.IsClass || tVal.IsInterface ||
								(tVal.IsValueType && !tVal.IsPrimitive && tVal.Namespace != null && !tVal.Namespace.StartsWith("System")))
							{
								if (objFieldValue is IEnumerable)
								{
									m_xmlWriter.WriteStartElement(strFieldTag);
									SerializeTypeInfo(objFieldValue);
									SerializeObjectList(objFieldValue);
									m_xmlWriter.WriteEndElement();
									continue;
								}
								else if (objFieldValue != null && tVal != typeof(string) && objFieldValue.GetType() != typeof(System.Guid))
								{
									SerializeObject(strFieldTag, objFieldValue);
									continue;
								}
							}
						}
                        SerializeValue(strFieldTag, objFieldValue);

					}
				}
			}
			m_xmlWriter.WriteEndElement();// end tag ObjectInfo
		}

		/// <summary>
		/// Supports only overload selection and value conversion; every other binder operation
		/// throws.
		/// </summary>
		public class BinderEx:Binder
		{


			public BinderEx()
			{
			}

			public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
			{
				throw new Exception("Binder::BindToField not implemented");
			}

			public override void ReorderArgumentArray(ref object[] args, object state)
			{
				throw new Exception("Binder::ReorderArgumentArray not implemented");
			}

			public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
			{
				throw new Exception("Binder::SelectMethod not implemented");
			}
			public override System.Reflection.PropertyInfo SelectProperty(System.Reflection.BindingFlags bindingAttr, System.Reflection.PropertyInfo[] match, System.Type returnType, System.Type[] indexes, System.Reflection.ParameterModifier[] modifiers)
			{
				throw new Exception("Binder::SelectMethod not implemented");
			}

			/// <summary>
			/// Returns the first candidate whose parameter count equals the argument count and for
			/// which every argument converts to non-null. The order of match therefore decides
			/// ties, and null means no candidate fits. The converted values are discarded, so args
			/// is left unchanged.
			/// </summary>
			public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
			{
				state = null;
				if (match == null)
					throw new ArgumentNullException();
				for (int i = 0; i < match.Length; i++)
				{
					int nMatched = 0;
					ParameterInfo[] infos = match[i].GetParameters();
					if (args.Length == infos.Length)
					{
						for (int j = 0; j < args.Length; j++)
						{
							if (ChangeType(args[j], infos[j].ParameterType, culture) == null)
								break;
							nMatched++;
						}

						if (nMatched == args.Length)
							return match[i];
					}
				}
				return null;

			}

			static Regex s_RegExGuid = new Regex(@"\{[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\}");
			/// <summary>
			/// Tries, in order: an identical type, a string target, IntPtr via long, a braced Guid
			/// string, and an enum parsed by name ignoring case. Any remaining target that is
			/// neither primitive nor DateTime returns null, which BindToMethod reads as no match.
			/// For example, "42" to int gives 42, and "x" to a class gives null.
			/// </summary>
			public override object ChangeType(object val, Type toType, CultureInfo culture)
			{
				Type fromType = val.GetType();

				if (fromType == toType)
					return val;

                if (toType == typeof(string))
                    return val.ToString();

                if (toType==typeof(IntPtr))
                {
                    long lValue = (long)Convert.ChangeType(val, typeof(long),null);
                    return (IntPtr)lValue;
                }

				//GUID
				if (fromType == typeof(string))
				{
					System.Text.RegularExpressions.Match mGuid;
					mGuid = s_RegExGuid.Match(val.ToString());

					if (mGuid.Success)
						return new Guid(val.ToString());
				}
				if (toType.BaseType == typeof(Enum))
					return Enum.Parse(toType, val.ToString(), true);
				if (!toType.IsPrimitive && toType != typeof(DateTime))
					return null;

                return Convert.ChangeType(val, toType, CultureInfo.InvariantCulture);
			}

		}

		public XmlWriter Writer
		{
			get {
				return m_xmlWriter;
			}
			set {
				m_xmlWriter = value;
			}
		}
		public XmlReader Reader
		{
			get {
				return m_xmlReader;
			}
			set {
				m_xmlReader = value;
			}
		}

		/// <summary>
		/// Flushes so the stream holds the complete output when the call returns.
		/// </summary>
		public void Serialize(string strObjectTag, object obj)
		{
			SerializeObject(strObjectTag, obj);
			m_xmlWriter.Flush();
		}

		/// <summary>
		/// With a tag, moves to the next element of that name and reads only its subtree; with a
		/// null tag, reads from the current position. Any exception yields null, and the finally
		/// block restores the outer reader.
		/// </summary>
		public object Deserialize(string strObjectTag, Type[] objTypes)
		{
			object obj=null;
            XmlReader   xmlOld = null;

			try
			{
				//在DESERILIZE之前要把XMLReader定位，但定位可能引起异常（如果没有这个NODE的话）
				//异常退出后，为了保证后续动作能继续，把XMLREADER恢复到原来状态
				if (strObjectTag != null)
				{
					xmlOld = m_xmlReader;
					m_xmlReader.ReadToFollowing(strObjectTag);
					m_xmlReader = m_xmlReader.ReadSubtree();
				}
				obj = DeserializeObject(null,objTypes,null);
			}
			catch (Exception)
			{
				//just return null;
			}
			finally
			{
				if (xmlOld != null)
				{
					m_xmlReader = xmlOld;
				}
			}

			return obj;
		}
		/// <summary>
		/// Disposes whichever writer and reader the instance holds, including those passed to the
		/// constructors.
		/// </summary>
		public void Dispose()
		{
			if(m_xmlWriter!=null)
				m_xmlWriter.Dispose();
			if(m_xmlReader!=null)
				m_xmlReader.Dispose();
		}






		/// <summary>
		/// Writes tab-indented output.
		/// </summary>
		public static XmlWriter CreateWriter(Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			return XmlWriter.Create(stream, settings);
		}
		/// <summary>
		/// Drops whitespace nodes so the indentation from CreateWriter does not appear between
		/// elements when reading.
		/// </summary>
		public static XmlReader CreateReader(Stream stream)
		{
			return new XmlTextReader(stream) { WhitespaceHandling = System.Xml.WhitespaceHandling.None };
		}
 

	}
}
