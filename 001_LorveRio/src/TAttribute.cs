/*
 * Attribute for classes, structs or interfaces, at most one per type, that holds a TableName
 * string.
 */
using System;

namespace LorveRio
{
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Struct |
        AttributeTargets.Interface,
        AllowMultiple =false)]

    public class TAttribute : Attribute
    {
        public string TableName { get; set; }
        public TAttribute()
        {
        }
        /// <summary>
        /// TableName stays null when the parameterless constructor is used.
        /// </summary>
        public TAttribute(string tablo_name)
        {
            TableName = tablo_name;
        }

    }
}
