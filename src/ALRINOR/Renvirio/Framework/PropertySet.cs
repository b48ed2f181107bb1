using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// A named list of properties (name and value); the base of the settings groups. Values that are
    /// property sets themselves become children of this set. Serialized as its name plus the names and
    /// values of its properties.
    /// </summary>
    [Serializable]
    public class PropertySet : IPropertySet, IPropertySetEvents, ISerializable, IDeserializationCallback
    {
        [NonSerialized] protected object m_objLock = new object();
        protected List<IProperty> m_lstProperties = new List<IProperty>();
        [NonSerialized] private IPropertySet m_parent;
        private string m_strName;
        [NonSerialized] private string[] m_arrNames;
        [NonSerialized] private object[] m_arrValues;

        [field: NonSerialized] public event PropertySetEvents.OnPropertyAdded OnPropertyAdded;
        [field: NonSerialized] public event PropertySetEvents.OnPropertyChanged OnPropertyChanged;

        public PropertySet()
        {
        }

        protected PropertySet(SerializationInfo info, StreamingContext context)
        {
            m_strName = info.GetString("Name");
            m_arrNames = (string[])info.GetValue("Names", typeof(string[]));
            m_arrValues = (object[])info.GetValue("Values", typeof(object[]));
        }

        /// <summary>
        /// The stored values are complete only once the whole graph is read, so the properties are
        /// built here and not in the deserialization constructor.
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            if (m_arrNames == null)
                return;
            for (int i = 0; i < m_arrNames.Length; i++)
            {
                m_lstProperties.Add(new Property(m_arrNames[i], m_arrValues[i], this));
                if (m_arrValues[i] is PropertySet child)
                {
                    child.m_parent = this;
                }
            }
            m_arrNames = null;
            m_arrValues = null;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            lock (m_objLock)
            {
                info.AddValue("Name", m_strName);
                info.AddValue("Names", m_lstProperties.ConvertAll(x => x.Name).ToArray());
                info.AddValue("Values", m_lstProperties.ConvertAll(x => x.Value).ToArray());
            }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public IPropertySet Parent
        {
            get { return m_parent; }
        }

        public IEnumerable<IProperty> Properties
        {
            get { lock (m_objLock) { return m_lstProperties.ToArray(); } }
        }

        public void Set(string strName, object objVal)
        {
            Property prop;
            bool bAdded = false;
            lock (m_objLock)
            {
                prop = m_lstProperties.Find(x => x.Name == strName) as Property;
                if (prop == null)
                {
                    prop = new Property(strName, objVal, this);
                    m_lstProperties.Add(prop);
                    bAdded = true;
                }
                prop.Value = objVal;
                if (objVal is PropertySet child)
                {
                    child.m_parent = this;
                }
            }
            if (bAdded)
            {
                OnPropertyAdded?.Invoke(prop);
            }
            OnPropertyChanged?.Invoke(prop);
        }

        /// <summary>
        /// The value stored under the name, or null when there is none.
        /// </summary>
        public object Get(string strName)
        {
            lock (m_objLock)
            {
                return m_lstProperties.Find(x => x.Name == strName)?.Value;
            }
        }

        /// <summary>
        /// The value stored under the name, or the default when there is none; a default that is a
        /// property set (a child group, e.g. the position settings' Limits) is kept, so that what the
        /// caller writes into it is stored.
        /// </summary>
        public object Get(string strName, object obDefaultValue)
        {
            lock (m_objLock)
            {
                IProperty prop = m_lstProperties.Find(x => x.Name == strName);
                if (prop == null && obDefaultValue is PropertySet)
                    Set(strName, obDefaultValue);
                return prop != null ? prop.Value : obDefaultValue;
            }
        }

        public bool Remove(string strName)
        {
            lock (m_objLock)
            {
                return m_lstProperties.RemoveAll(x => x.Name == strName) > 0;
            }
        }

        /// <summary>
        /// The property name of an accessor: "get_UnitOfLength" and "set_UnitOfLength" give "UnitOfLength".
        /// </summary>
        public static string GetPropertyName(MethodBase method)
        {
            string strName = method.Name;
            return strName.StartsWith("get_") || strName.StartsWith("set_") ? strName.Substring(4) : strName;
        }

        /// <summary>
        /// The property name in an expression such as x => x.UnitOfLength.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }
            return ((MemberExpression)body).Member.Name;
        }
    }

    /// <summary>
    /// One property of a property set.
    /// </summary>
    [Serializable]
    public class Property : IProperty
    {
        private readonly string m_strName;
        private object m_objValue;
        [NonSerialized] private readonly IPropertySet m_propertySet;

        public Property(string strName, object objValue, IPropertySet propertySet)
        {
            m_strName = strName;
            m_objValue = objValue;
            m_propertySet = propertySet;
        }

        public string Name => m_strName;

        public object Value
        {
            get { return m_objValue; }
            internal set { m_objValue = value; }
        }

        public IPropertySet PropertySet => m_propertySet;
    }
}
