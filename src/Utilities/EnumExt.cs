/*
 * Reflection helpers for enums: GetDescription gives a value's Description attribute text or falls
 * back to its name, and GetEnumList gives every value of an enum type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Linq;

namespace ObtaNo.Utilities
{
    public static class EnumExt
    {
        public static string GetDescription(this Enum value)
        {
            // A value with no named member yields no field, so ToString is returned.
            var field = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }

        /// <summary>
        /// 获取枚举项列表
        /// </summary>
        public static List<T> GetEnumList<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }
    }
}
