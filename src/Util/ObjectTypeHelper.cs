/*
 * Java interop helpers: one unwraps a value exposed through a reflected Instance property, and the
 * other gives a .NET type's Java class name.
 */
using System;
using System.Reflection;
using Class = Java.Lang.Class;

namespace tvMate.Util
{
    public static class ObjectTypeHelper
    {
        public static T Cast<T>(this Java.Lang.Object obj) where T : class
        {
            var propertyInfo = obj.GetType().GetProperty("Instance");
            // Null when no such property exists or its value is not a T.
            return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
        }

        public static string JavaName(this Type type)
        {
            return Class.FromType(type).Name;
        }
    }
}
