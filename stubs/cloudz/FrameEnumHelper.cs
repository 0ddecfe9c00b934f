// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace cloudz
{
    public static class FrameEnumHelper
    {
        /// <summary>
        /// A list of an enum's values for a combo box: "key" is the member's name and "value" its
        /// shown text (its Description, else its name).
        /// </summary>
        public static DataView GetEnumView(Type enumType)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("key");
            dt.Columns.Add("value");
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                dt.Rows.Add(field.Name, description == null ? field.Name : description.Description);
            }
            return dt.DefaultView;
        }
    }
}
