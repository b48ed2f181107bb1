/*
 * DeserializeObject puts the reader on the requested element and loads it whole into an XElement.
 * ReadObject then resolves the element's type and fills an array, a collection or an object field
 * by field. For each child, ReadItem chooses between another ReadObject call and ConvertValue for
 * plain text. Type names are compared through GetXmlTypeName, and s_dicXmlTypes holds a map from
 * those names to types for each assembly, shared by all instances under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.Utilities
{
	/// <summary>
	/// The reading half of XmlFormatter: rebuilds what SerializeObject wrote. An element with a
	/// "Type" attribute is an object (its fields as child elements named by XmlElement or by the
	/// field name) or a collection (its items as "Item"/"ItemN" children); an element without it is
	/// a value. The "Type" attribute holds the XmlType name (namespace.TypeName, nested types as
	/// Outer+Inner, generic arguments lost), so it is matched against the expected type, the types
	/// the caller names, then the types of the assembly named in "Assembly".
	/// </summary>
	partial class XmlFormatter
	{
		/// <summary>
		/// When two types of one assembly give the same XML name, the first in GetTypes order keeps
		/// it.
		/// </summary>
		private static readonly Dictionary<Assembly, Dictionary<string, Type>> s_dicXmlTypes =
			new Dictionary<Assembly, Dictionary<string, Type>>();

		private object DeserializeObject(string strObjectTag, Type[] objTypes, Type tExpected)
		{
			if (m_xmlReader.ReadState == ReadState.Initial)
				m_xmlReader.Read();
			// With a tag, the reader skips ahead to the next element of that name. Without one, it
			// reads the element it stands on. Null comes back when no element is left.
			if (strObjectTag != null)
				m_xmlReader.ReadToFollowing(strObjectTag);
			if (m_xmlReader.MoveToContent() != XmlNodeType.Element)
				return null;

			// XNode.ReadFrom consumes the whole element and leaves the reader after it, so the
			// next call starts there.
			XElement element = (XElement)XNode.ReadFrom(m_xmlReader);
			return ReadObject(element, objTypes ?? new Type[0], tExpected);
		}

		/// <summary>
		/// The name SerializeTypeInfo writes for a type.
		/// </summary>
		private static string GetXmlTypeName(Type objType)
		{
			// Index 0 holds the declaring type's parts and index 1 the type's own.
			string[] strNamespaces = new string[2];
			string[] strTypenames = new string[2];

			XmlTypeAttribute attr = objType.GetCustomAttributes(typeof(XmlTypeAttribute), false).OfType<XmlTypeAttribute>().FirstOrDefault();
			if (attr != null)
			{
				strTypenames[1] = attr.TypeName;
				strNamespaces[1] = attr.Namespace;
			}
			if (string.IsNullOrEmpty(strTypenames[1]))
				strTypenames[1] = objType.Name;
			if (string.IsNullOrEmpty(strNamespaces[1]))
				strNamespaces[1] = objType.Namespace;
			// Only private and public nested types get the Outer+Inner form, with the outer name
			// and namespace from the declaring type's XmlType or names, e.g. Inner in Outer in
			// namespace Geo gives Geo.Outer+Inner.
			if (objType.IsNestedPrivate || objType.IsNestedPublic)
			{
				attr = objType.DeclaringType.GetCustomAttributes(typeof(XmlTypeAttribute), false).OfType<XmlTypeAttribute>().FirstOrDefault();
				if (attr != null)
				{
					strTypenames[0] = attr.TypeName;
					strNamespaces[0] = attr.Namespace;
				}
				if (string.IsNullOrEmpty(strTypenames[0]))
					strTypenames[0] = objType.DeclaringType.Name;
				if (string.IsNullOrEmpty(strNamespaces[0]))
					strNamespaces[0] = objType.Namespace;
				return string.Format("{0}.{1}+{2}", strNamespaces[0], strTypenames[0], strTypenames[1]);
			}
			// Generic arguments vanish because Type.Name is used: List<int> gives
			// System.Collections.Generic.List`1.
			return string.Format("{0}.{1}", strNamespaces[1], strTypenames[1]);
		}

		private Type ResolveType(string strType, string strAssembly, Type[] objTypes, Type tExpected)
		{
			if (tExpected != null && GetXmlTypeName(tExpected) == strType)
				return tExpected;
			foreach (Type t in objTypes)
			{
				if (t != null && GetXmlTypeName(t) == strType)
					return t;
			}

			// When LoadAssembly gives null, the expected type's assembly is scanned instead.
			Assembly assembly = LoadAssembly(strAssembly) ?? tExpected?.Assembly;
			if (assembly != null)
			{
				Dictionary<string, Type> dicTypes;
				lock (s_dicXmlTypes)
				{
					// The map is built under the lock, so concurrent first lookups of one assembly
					// build it once.
					if (!s_dicXmlTypes.TryGetValue(assembly, out dicTypes))
					{
						dicTypes = new Dictionary<string, Type>();
						Type[] types;
						try { types = assembly.GetTypes(); }
						catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
						foreach (Type t in types)
						{
							if (t.ContainsGenericParameters)
								continue;
							string strName = GetXmlTypeName(t);
							if (!dicTypes.ContainsKey(strName))
								dicTypes.Add(strName, t);
						}
						s_dicXmlTypes.Add(assembly, dicTypes);
					}
				}
				Type tFound;
				if (dicTypes.TryGetValue(strType, out tFound))
					return tFound;
			}
			return LoadType(strType, strAssembly);
		}

		private static Type GetItemType(Type tCollection)
		{
			if (tCollection.IsArray)
				return tCollection.GetElementType();
			// Uses the T of an IEnumerable<T> the type implements or is, else object. For example,
			// List<int> gives int and Dictionary<string,int> gives KeyValuePair<string,int>.
			Type tEnumerable = tCollection.GetInterfaces().Concat(new[] { tCollection })
				.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
			return tEnumerable != null ? tEnumerable.GetGenericArguments()[0] : typeof(object);
		}

		private object ReadObject(XElement element, Type[] objTypes, Type tExpected)
		{
			string strType = (string)element.Attribute("Type");
			Type t = strType != null
				? ResolveType(strType, (string)element.Attribute("Assembly"), objTypes, tExpected)
				: tExpected;
			if (t == null)
				return null;

			// A string in a list is written as an object whose items are its characters.
			if (t == typeof(string))
				return element.HasElements ? string.Concat(element.Elements().Select(e => e.Value)) : element.Value;

			if (t.IsArray)
			{
				Type tItem = t.GetElementType();
				List<XElement> items = element.Elements().ToList();
				// Count sets the length. Children named ItemN go to index N, others to their
				// position, and indices at or past Count are dropped: Count 3 with Item0 and Item2
				// gives v0, default, v2.
				int nCount = element.Attribute("Count") != null ? (int)element.Attribute("Count") : items.Count;
				Array array = Array.CreateInstance(tItem, nCount);
				for (int i = 0; i < items.Count; i++)
				{
					string strName = items[i].Name.LocalName;
					int nIndex;
					if (!strName.StartsWith("Item") || !int.TryParse(strName.Substring(4), out nIndex))
						nIndex = i;
					if (nIndex < nCount)
						array.SetValue(ReadItem(items[i], objTypes, tItem), nIndex);
				}
				return array;
			}

			// Reference types may use a non-public parameterless constructor; value types start
			// from their default.
			object instance = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);

			if (instance is IEnumerable)
			{
				Type tItem = GetItemType(t);
				foreach (XElement item in element.Elements())
				{
					object value = ReadItem(item, objTypes, tItem);
					// A non-null item of a dictionary is split into its Key and Value properties
					// by reflection.
					if (instance is IDictionary && value != null)
					{
						Type tPair = value.GetType();
						((IDictionary)instance)[tPair.GetProperty("Key").GetValue(value)] = tPair.GetProperty("Value").GetValue(value);
					}
					else if (instance is IList)
						((IList)instance).Add(value);
					else
						t.GetMethod("Add", new[] { tItem })?.Invoke(instance, new[] { value });
				}
				return instance;
			}

			// The fields in the order SerializeObject wrote them; a tag written twice (a field
			// hidden by one of the same name) is read in the same order.
			List<FieldInfo[]> lstInfos = new List<FieldInfo[]>();
			GetFieldInfo(t, lstInfos);
			// Children are queued by tag, so repeated tags are handed out in document order, one
			// per matching field.
			Dictionary<string, Queue<XElement>> dicChildren = new Dictionary<string, Queue<XElement>>();
			foreach (XElement child in element.Elements())
			{
				Queue<XElement> queue;
				if (!dicChildren.TryGetValue(child.Name.LocalName, out queue))
					dicChildren.Add(child.Name.LocalName, queue = new Queue<XElement>());
				queue.Enqueue(child);
			}

			foreach (FieldInfo[] infos in lstInfos)
			{
				foreach (FieldInfo info in infos)
				{
					if (info.FieldType.BaseType == typeof(MulticastDelegate))
						continue;
					string strFieldTag = null;
					bool bSkip = false;
					foreach (object attribute in info.GetCustomAttributes(false))
					{
						if (attribute is XmlElementAttribute)
							strFieldTag = ((XmlElementAttribute)attribute).ElementName;
						else if (attribute is XmlIgnoreAttribute || attribute is NonSerializedAttribute)
							bSkip = true;
					}
					if (bSkip)
						continue;
					if (string.IsNullOrEmpty(strFieldTag))
						strFieldTag = info.Name;

					Queue<XElement> queue;
					// A field whose tag has no child left keeps its value from construction.
					if (!dicChildren.TryGetValue(strFieldTag, out queue) || queue.Count == 0)
						continue;
					XElement child = queue.Dequeue();
					try
					{
						info.SetValue(instance, ReadItem(child, objTypes, info.FieldType));
					}
					catch (Exception)
					{
						// A value that does not fit the field keeps the constructor's value.
					}
				}
			}
			return instance;
		}

		private object ReadItem(XElement element, Type[] objTypes, Type tItem)
		{
			// Children without a Type attribute make an object only when a string is not expected;
			// for a string, element.Value already joins their text.
			if (element.Attribute("Type") != null || (element.HasElements && tItem != typeof(string)))
				return ReadObject(element, objTypes, tItem);
			return ConvertValue(element.Value, tItem);
		}

		private static object ConvertValue(string strValue, Type t)
		{
			// Nullable<T> converts as T, so int? from "5" gives 5.
			Type tUnderlying = Nullable.GetUnderlyingType(t);
			if (tUnderlying != null)
				t = tUnderlying;
			if (t == typeof(string) || t == typeof(object))
				return strValue;
			if (t.IsEnum)
				return Enum.Parse(t, strValue);
			if (t == typeof(Guid))
				return new Guid(strValue);
			if (t == typeof(TimeSpan))
				return TimeSpan.Parse(strValue, CultureInfo.InvariantCulture);
			if (t == typeof(DateTime))
				return DateTime.Parse(strValue, CultureInfo.InvariantCulture);
			// Convert.ChangeType with the invariant culture reads "1.5" as 1.5 whatever the
			// device's culture.
			return Convert.ChangeType(strValue, t, CultureInfo.InvariantCulture);
		}
	}
}
