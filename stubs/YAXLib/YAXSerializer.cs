// Stand-in for the YAXLib XML serialization library: reflection-based XML of public instance
// properties (any setter, also private) and fields. Simple values are element text in invariant
// culture, nested objects are child elements, lists are one child per item (with a Count
// attribute when asked). Null members are left out. On reading, a missing element of a member
// whose YAXErrorIfMissed is Warning is collected in ParsingErrors and the member keeps its
// default; any other missing element, a bad value or malformed XML throws YAXException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace YAXLib
{
	public enum YAXExceptionTypes { Warning, Error }

	public enum YAXExceptionHandlingPolicies { ThrowErrorsOnly }

	public enum YAXSerializationOptions { DontSerializeNullObjects }

	public enum YAXCollectionSerializationTypes { Recursive }

	/// <summary>The member is not serialized.</summary>
	public class YAXDontSerializeAttribute : Attribute { }

	/// <summary>What a missing element of the member raises.</summary>
	public class YAXErrorIfMissedAttribute : Attribute
	{
		public YAXErrorIfMissedAttribute(YAXExceptionTypes errorType) { ErrorType = errorType; }
		public YAXExceptionTypes ErrorType { get; }
	}

	/// <summary>Element name of the member.</summary>
	public class YAXSerializeAsAttribute : Attribute
	{
		public YAXSerializeAsAttribute(string serializeAs) { SerializeAs = serializeAs; }
		public string SerializeAs { get; }
	}

	/// <summary>How a list is written; each item is a child element (Recursive is the only way).</summary>
	public class YAXCollectionAttribute : Attribute
	{
		/// <summary>
		/// The serialization type is ignored in this stub, which always writes one child element
		/// per item. YAXLib also offers a Serially type that writes the items as separated text in
		/// one element.
		/// </summary>
		public YAXCollectionAttribute(YAXCollectionSerializationTypes serializationType) { }
		public string EachElementName { get; set; }
		public bool SerializeSizeInAttribute { get; set; }
	}

	public class YAXException : Exception
	{
		public YAXException(string message, Exception inner = null) : base(message, inner) { }
	}

	public class YAXSerializer
	{
		readonly Type type;
		readonly YAXExceptionTypes defaultExceptionType;

		public YAXSerializer(Type type) : this(type, YAXExceptionHandlingPolicies.ThrowErrorsOnly, YAXExceptionTypes.Error, YAXSerializationOptions.DontSerializeNullObjects) { }

		/// <summary>Members without YAXErrorIfMissed take defaultExceptionType; only errors are thrown.</summary>
		public YAXSerializer(Type type, YAXExceptionHandlingPolicies policy, YAXExceptionTypes defaultExceptionType, YAXSerializationOptions options)
		{
			this.type = type;
			this.defaultExceptionType = defaultExceptionType;
		}

		/// <summary>Warnings of the last deserialization.</summary>
		public List<YAXException> ParsingErrors { get; } = new List<YAXException>();

		public void Serialize(object obj, XmlWriter writer)
		{
			writer.WriteStartElement(type.Name);
			WriteMembers(obj, writer);
			writer.WriteEndElement();
		}

		public object DeserializeFromFile(string fileName)
		{
			ParsingErrors.Clear();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException e)
			{
				throw new YAXException(e.Message, e);
			}
			return ReadObject(type, doc.DocumentElement);
		}

		static IEnumerable<MemberInfo> Members(Type t)
		{
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(YAXDontSerializeAttribute), true))
					yield return p;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!f.IsInitOnly && !f.IsDefined(typeof(YAXDontSerializeAttribute), true))
					yield return f;
		}

		static Type MemberType(MemberInfo m) => m is PropertyInfo p ? p.PropertyType : ((FieldInfo)m).FieldType;

		static string ElementName(MemberInfo m) => m.GetCustomAttribute<YAXSerializeAsAttribute>()?.SerializeAs ?? m.Name;

		static bool IsSimple(Type t) => Type.GetTypeCode(t) != TypeCode.Object;

		static Type ItemType(Type t) => typeof(IList).IsAssignableFrom(t) && t.IsGenericType ? t.GetGenericArguments()[0] : null;

		static void WriteMembers(object obj, XmlWriter writer)
		{
			foreach (MemberInfo m in Members(obj.GetType()))
			{
				object value = m is PropertyInfo p ? p.GetValue(obj) : ((FieldInfo)m).GetValue(obj);
				if (value == null) continue;
				writer.WriteStartElement(ElementName(m));
				WriteValue(MemberType(m), m, value, writer);
				writer.WriteEndElement();
			}
		}

		static void WriteValue(Type t, MemberInfo m, object value, XmlWriter writer)
		{
			if (IsSimple(t))
			{
				writer.WriteString(ToText(value));
				return;
			}
			Type itemType = ItemType(t);
			if (itemType == null)
			{
				WriteMembers(value, writer);
				return;
			}
			YAXCollectionAttribute coll = m?.GetCustomAttribute<YAXCollectionAttribute>();
			IList list = (IList)value;
			if (coll != null && coll.SerializeSizeInAttribute)
				writer.WriteAttributeString("Count", list.Count.ToString(CultureInfo.InvariantCulture));
			foreach (object item in list)
			{
				writer.WriteStartElement(coll?.EachElementName ?? itemType.Name);
				WriteValue(itemType, null, item, writer);
				writer.WriteEndElement();
			}
		}

		static string ToText(object value)
		{
			if (value is DateTime d) return d.ToString("o", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		static object FromText(Type t, string text)
		{
			try
			{
				if (t.IsEnum) return Enum.Parse(t, text);
				if (t == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
			{
				throw new YAXException("Value '" + text + "' is not a " + t.Name, e);
			}
		}

		object ReadObject(Type t, XmlElement element)
		{
			object obj = Activator.CreateInstance(t, true);
			foreach (MemberInfo m in Members(t))
			{
				string name = ElementName(m);
				XmlElement child = element[name];
				if (child == null)
				{
					YAXExceptionTypes kind = m.GetCustomAttribute<YAXErrorIfMissedAttribute>()?.ErrorType ?? defaultExceptionType;
					YAXException missing = new YAXException("Element '" + name + "' of " + t.Name + " is missing");
					if (kind == YAXExceptionTypes.Error) throw missing;
					ParsingErrors.Add(missing);
					continue;
				}
				object value = ReadValue(MemberType(m), m, child);
				if (m is PropertyInfo p)
					p.GetSetMethod(true).Invoke(obj, new[] { value });
				else
					((FieldInfo)m).SetValue(obj, value);
			}
			return obj;
		}

		object ReadValue(Type t, MemberInfo m, XmlElement element)
		{
			if (IsSimple(t)) return FromText(t, element.InnerText);
			Type itemType = ItemType(t);
			if (itemType == null) return ReadObject(t, element);
			IList list = (IList)Activator.CreateInstance(t);
			string itemName = m?.GetCustomAttribute<YAXCollectionAttribute>()?.EachElementName ?? itemType.Name;
			foreach (XmlNode node in element.ChildNodes)
				if (node is XmlElement item && item.Name == itemName)
					list.Add(ReadValue(itemType, null, item));
			return list;
		}
	}
}
