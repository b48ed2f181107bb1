using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace ALRINOR.Renvirio.Utilities
{
	partial class XmlFormatter
	{
		/// <summary>
		/// Reads the element the reader stands on, as SerializeObject wrote it: an element with
		/// Type (and Count, Assembly) attributes holds fields or items; an element without them
		/// holds a value of tDeclared. The type named in the Type attribute is looked up in
		/// objTypes first (generic types are written without their arguments), then in tDeclared,
		/// then by name and assembly. objInstance, when given, is filled instead of a new object.
		/// </summary>
		private object DeserializeObject(Type tDeclared, Type[] objTypes, object objInstance)
		{
			m_xmlReader.MoveToContent();
			string strType = m_xmlReader.GetAttribute("Type");
			string strCount = m_xmlReader.GetAttribute("Count");
			string strAssembly = m_xmlReader.GetAttribute("Assembly");

			if (strType == null)
			{
				Type tValue = tDeclared == null ? null : (Nullable.GetUnderlyingType(tDeclared) ?? tDeclared);
				if (m_xmlReader.IsEmptyElement)
				{
					m_xmlReader.Read();
					return tValue == typeof(string) ? string.Empty : null;
				}
				string strValue = m_xmlReader.ReadElementContentAsString();
				return tValue == null ? strValue : m_Binder.ChangeType(strValue, tValue, CultureInfo.InvariantCulture);
			}

			if (objInstance == null)
			{
				Type tInst = null;
				foreach (Type t in objTypes ?? Type.EmptyTypes)
					if (GetXmlTypeName(t) == strType) { tInst = t; break; }
				if (tInst == null && tDeclared != null && GetXmlTypeName(tDeclared) == strType)
					tInst = tDeclared;

				if (tInst == null)
					objInstance = CreateObject(strType, strCount, strAssembly);
				else if (tInst.IsArray)
					objInstance = Array.CreateInstance(tInst.GetElementType(), Convert.ToInt32(strCount));
				else
					objInstance = Activator.CreateInstance(tInst, true);

				if (objInstance == null)
				{
					m_xmlReader.Skip();
					return null;
				}
			}

			if (m_xmlReader.IsEmptyElement)
			{
				m_xmlReader.Read();
				return objInstance;
			}
			m_xmlReader.ReadStartElement();

			if (objInstance is IEnumerable)
			{
				Type tItem = GetItemType(objInstance.GetType());
				int nIndex = 0;
				while (m_xmlReader.MoveToContent() == XmlNodeType.Element)
				{
					object item = DeserializeObject(tItem, objTypes, null);
					if (objInstance is Array)
						((Array)objInstance).SetValue(item, nIndex++);
					else if (objInstance is IDictionary && item != null)
						((IDictionary)objInstance).Add(item.GetType().GetProperty("Key").GetValue(item), item.GetType().GetProperty("Value").GetValue(item));
					else if (objInstance is IList)
						((IList)objInstance).Add(item);
					else if (item != null)
						objInstance.GetType().GetMethod("Add", new Type[] { tItem ?? item.GetType() }).Invoke(objInstance, new object[] { item });
				}
				m_xmlReader.ReadEndElement();
				return objInstance;
			}

			List<FieldInfo[]> lstInfos = new List<FieldInfo[]>();
			GetFieldInfo(objInstance.GetType(), lstInfos);
			HashSet<FieldInfo> setRead = new HashSet<FieldInfo>();

			while (m_xmlReader.MoveToContent() == XmlNodeType.Element)
			{
				FieldInfo field = FindField(lstInfos, m_xmlReader.LocalName, setRead);
				if (field == null)
				{
					m_xmlReader.Skip();
					continue;
				}
				setRead.Add(field);
				object val = DeserializeObject(field.FieldType, objTypes, null);
				if (val != null || !field.FieldType.IsValueType)
					field.SetValue(objInstance, val);
			}
			m_xmlReader.ReadEndElement();
			return objInstance;
		}

		/// <summary>The field written under strTag (its XmlElement name or its own name) and not read yet.</summary>
		private static FieldInfo FindField(List<FieldInfo[]> lstInfos, string strTag, HashSet<FieldInfo> setRead)
		{
			foreach (FieldInfo[] infos in lstInfos)
				foreach (FieldInfo info in infos)
				{
					XmlElementAttribute attr = (XmlElementAttribute)Attribute.GetCustomAttribute(info, typeof(XmlElementAttribute), false);
					string strFieldTag = attr != null && attr.ElementName != null ? attr.ElementName : info.Name;
					if (strFieldTag == strTag && !setRead.Contains(info))
						return info;
				}
			return null;
		}

		/// <summary>The item type of a collection: the element type, KeyValuePair of a dictionary, or T of IEnumerable&lt;T&gt;.</summary>
		private static Type GetItemType(Type tCollection)
		{
			if (tCollection.IsArray)
				return tCollection.GetElementType();
			foreach (Type tInterface in tCollection.GetInterfaces())
				if (tInterface.IsGenericType && tInterface.GetGenericTypeDefinition() == typeof(IDictionary<,>))
					return typeof(KeyValuePair<,>).MakeGenericType(tInterface.GetGenericArguments());
			foreach (Type tInterface in tCollection.GetInterfaces())
				if (tInterface.IsGenericType && tInterface.GetGenericTypeDefinition() == typeof(IEnumerable<>))
					return tInterface.GetGenericArguments()[0];
			return null;
		}

		/// <summary>The name SerializeTypeInfo writes in the Type attribute for a type.</summary>
		private static string GetXmlTypeName(Type t)
		{
			XmlTypeAttribute attr = (XmlTypeAttribute)Attribute.GetCustomAttribute(t, typeof(XmlTypeAttribute), false);
			string strName = attr != null && !string.IsNullOrEmpty(attr.TypeName) ? attr.TypeName : t.Name;
			string strNamespace = attr != null && !string.IsNullOrEmpty(attr.Namespace) ? attr.Namespace : t.Namespace;
			if (t.IsNestedPrivate || t.IsNestedPublic)
			{
				XmlTypeAttribute attrDecl = (XmlTypeAttribute)Attribute.GetCustomAttribute(t.DeclaringType, typeof(XmlTypeAttribute), false);
				string strDeclName = attrDecl != null && !string.IsNullOrEmpty(attrDecl.TypeName) ? attrDecl.TypeName : t.DeclaringType.Name;
				string strDeclNamespace = attrDecl != null && !string.IsNullOrEmpty(attrDecl.Namespace) ? attrDecl.Namespace : t.Namespace;
				return string.Format("{0}.{1}+{2}", strDeclNamespace, strDeclName, strName);
			}
			return string.Format("{0}.{1}", strNamespace, strName);
		}
	}
}
