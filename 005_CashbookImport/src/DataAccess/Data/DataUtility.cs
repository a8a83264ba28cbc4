/*
 * Reflection helpers that build or fill objects from type metadata rather than fixed types.
 * GetEnumValuesAndNames turns each member of an enum into an instance of a caller-chosen class
 * that holds the number and a readable name. GetFirstSubClass scans an assembly for a type that
 * derives from or implements a given type, and then constructs it. CopyObject and
 * CopyObjectProperties copy public property values between objects by matching property names. The
 * methods share no state and can be called in any order.
 */
namespace CashbookImport.DataAccess.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    class DataUtility
    {
        /// <summary>
        /// returns the enum values and descriptions in a popular format
        /// </summary>
        /// <typeparam name="ClassType"></typeparam>
        /// <param name="enu"></param>
        /// <returns></returns>
        public static List<ClassType> GetEnumValuesAndNames<ClassType>(Enum enu)
        {
            List<ClassType> lst = new List<ClassType>();
            // Only the enum's type is used, so any member of the enum gives the same result.
            Type ru = enu.GetType();

            Array vals = Enum.GetValues(ru);

            Type classtype = typeof(ClassType);
            var propinfs = classtype.GetProperties();
            // Each boxed value is unboxed straight to int, which works only for enums whose
            // underlying type is int; other underlying types throw InvalidCastException.
            foreach (int e in vals)
            {
                // The empty argument array selects a public parameterless constructor, so
                // ClassType must have one.
                object instance = classtype.Assembly.CreateInstance(
            classtype.ToString(),
            false,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance,
            null,
            new object[] { },
            null,
            null);

                // The double underscore is replaced first, so Bank__Card_Fee gives Bank/Card Fee;
                // replacing single underscores first would leave two spaces instead of the slash.
                string s = Enum.GetName(ru, e).Replace("__", "/").Replace("_", " ");

                // The first two properties GetProperties returns receive the number and the name,
                // each converted to that property's type; a class with fewer than two properties
                // throws IndexOutOfRangeException.
                propinfs[0].SetValue(instance, Convert.ChangeType(e, propinfs[0].PropertyType), null);
                propinfs[1].SetValue(instance, Convert.ChangeType(s, propinfs[1].PropertyType), null);
                lst.Add((ClassType)instance);
            }
            return lst;
        }

        /// <summary>
        /// Checks the given assembly for the first subclass of a type and builds it
        /// </summary>
        /// <typeparam name="ClassType"></typeparam>
        /// <param name="ass"></param>
        /// <param name="CreateInstance"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static ClassType GetFirstSubClass<ClassType>(Assembly ass, bool CreateInstance, params object[] args)
        {
            Type ct = typeof(ClassType);
            Type SubClassType = null;

            // The loop stops at the first match in the order GetTypes yields, so when there are
            // several candidates that order decides which type is picked.
            foreach (Type type in ass.GetTypes())
            {
                if (type.IsSubclassOf(ct))
                {
                    SubClassType = type;
                    break;
                }

                // This also matches interface implementers; ClassType itself is skipped.
                if (type != ct && ct.IsAssignableFrom(type))
                {
                    SubClassType = type;
                    break;
                }
            }

            // With CreateInstance true, default binding is used; with false, the flags also admit
            // non-public constructors. In both cases args choose the constructor, and no match
            // returns default, which is null for a reference ClassType.
            if (SubClassType != null)
                if (CreateInstance)
                    return (ClassType)ass.CreateInstance(SubClassType.FullName, false, BindingFlags.Default, null, args, null, null);
                else
                    return (ClassType)ass.CreateInstance(SubClassType.FullName, false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null, null);

            return default(ClassType);
        }

        //Copy Object Properties To Other
        public static T CopyObject<T>(object sourceObject, params string[] IgnoreNames)
        {
            // A null source yields default(T) without constructing anything.
            if (sourceObject == null) return default(T);

            var src = sourceObject.GetType();
            var target = typeof(T);

            // T needs a public parameterless constructor.
            T target1 = Activator.CreateInstance<T>();
            foreach (PropertyInfo property in src.GetProperties())
            {
                // The lookup requires the same name and the same property type, so a target
                // property of a different type is skipped.
                PropertyInfo targetprop = target.GetProperty(property.Name, property.PropertyType);
                if (targetprop == null || !targetprop.CanWrite) continue;
                // Ignore names are matched case-sensitively against the target property name.
                if (IgnoreNames != null && IgnoreNames.ToList().Contains(targetprop.Name)) continue;

                if (targetprop.PropertyType != property.PropertyType)
                {
                    object val = null;
                    if (targetprop.PropertyType == typeof(string))
                        val = property.GetValue(sourceObject, null).ToString();
                    else if (targetprop.PropertyType.IsGenericType && targetprop.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                    {
                        Type t = Nullable.GetUnderlyingType(targetprop.PropertyType);
                        val = Convert.ChangeType(property.GetValue(sourceObject, null), t);
                    }
                    else
                        val = Convert.ChangeType(property.GetValue(sourceObject, null), targetprop.PropertyType);
                    targetprop.SetValue(target1, val, null);
                }
                else
                {
                    // The value is assigned directly, so a reference-typed property is shared
                    // between source and copy, not cloned.
                    targetprop.SetValue(target1, property.GetValue(sourceObject, null), null);
                }
            }
            return target1;
        }

        public static void CopyObjectProperties(object sourceObject, object targetObject, string[] IgnoreNames = null)
        {
            // A null source leaves the target untouched. targetObject must be non-null, because
            // its type is read next.
            if (sourceObject == null) return;

            var src = sourceObject.GetType();
            var target = targetObject.GetType();

            foreach (PropertyInfo property in src.GetProperties())
            {
                // Properties are matched by name only, so their types may differ and are
                // reconciled below.
                PropertyInfo targetprop = target.GetProperty(property.Name);
                if (targetprop == null || !targetprop.CanWrite) continue;
                if (IgnoreNames != null && IgnoreNames.ToList().Contains(targetprop.Name)) continue;

                if (targetprop.PropertyType != property.PropertyType)
                {
                    object val = null;
                    object srcval = property.GetValue(sourceObject, null);
                    // A null source value is passed through as null without any conversion.
                    if (srcval == null)
                        val = null;
                    else if (targetprop.PropertyType == typeof(string))
                        val = srcval.ToString();
                    else if (targetprop.PropertyType.IsGenericType && targetprop.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                    {
                        // A nullable target gets the value converted to its underlying type, so an
                        // int 5 copied into a long? property becomes 5L.
                        Type t = Nullable.GetUnderlyingType(targetprop.PropertyType);
                        val = Convert.ChangeType(property.GetValue(sourceObject, null), t);
                    }
                    else
                        val = Convert.ChangeType(property.GetValue(sourceObject, null), targetprop.PropertyType);
                    // Other mismatches go through Convert.ChangeType, so a string "12" copied into
                    // an int property becomes 12; a value that cannot be converted throws.
                    targetprop.SetValue(targetObject, val, null);
                }
                else
                {
                    targetprop.SetValue(targetObject, property.GetValue(sourceObject, null), null);
                }
            }
        }
    }
}
