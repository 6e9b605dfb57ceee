/*
 * Attribute for properties, at most one per property, that holds a column name, an identity flag
 * and a Default string.
 */
using System;

namespace LorveRio
{
    [AttributeUsage(AttributeTargets.Property,AllowMultiple =false)]

    public class CAttribute : Attribute
    {
        public string ColName { get; set; }
        public bool Identity { get; set; }
        public string Default { get; set; }
        public CAttribute()
        {
        }
        /// <summary>
        /// Chains to the two-argument constructor, so Identity is false, and no constructor sets
        /// Default.
        /// </summary>
        public CAttribute(string col_name) : this(col_name, false)
        {
        }
        public CAttribute(string col_name, bool identity)
        {
            ColName = col_name;
            Identity = identity;
        }
    }
}
