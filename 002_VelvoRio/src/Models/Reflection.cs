using System;

#region Reflection
namespace VelvoRio.Models;
public static class Reflection
{
    /// <summary>
    /// Shallow copy: reference-type values are shared, not cloned. Throws when either object is
    /// null.
    /// </summary>
    public static void CopyProperties(this Object source, object destination)
    {
        // If any this null throw an exception
        if (source == null || destination == null)
            throw new Exception("Source or/and Destination Objects are null");
        // Getting the Types of the objects
        Type typeDest = destination.GetType();
        Type typeSrc = source.GetType();

        // Iterate the Properties of the source instance and
        // copy them to their destination counterparts
        System.Reflection.PropertyInfo[] srcProps = typeSrc.GetProperties();
        foreach (var srcProp in srcProps)
        {
            if (!srcProp.CanRead) continue;
            var targetProperty = typeDest.GetProperty(srcProp.Name);

            // Skips targets that are missing, read-only, static, type-incompatible or have a
            // private setter. An int source fills an int? target, but an int? source never fills
            // an int target.
            if (targetProperty == null || !targetProperty.CanWrite
                || (targetProperty.GetSetMethod(true) != null
                    && targetProperty.GetSetMethod(true).IsPrivate)
                || (targetProperty.GetSetMethod(true).Attributes
                    & System.Reflection.MethodAttributes.Static) != 0 || !targetProperty.PropertyType
                    .IsAssignableFrom(srcProp.PropertyType)
            ) continue;

            targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
        }
    }
}
#endregion
