/*
 * Maps each LogLevel member to the text of its LogMarkAttribute, so callers can write
 * level.LogMark(). The static constructor reflects over the enum's fields once and keeps only the
 * members that carry that attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    public static class LogLevelEnumExtension
    {
        private static Dictionary<LogLevel, LogMarkAttribute> _logMarks;
        static LogLevelEnumExtension()
        {
            var enumType = typeof(LogLevel);
            var attributes = from fieldinfo in enumType.GetFields()
                             where fieldinfo.FieldType == enumType
                             from Attribute in fieldinfo.GetCustomAttributes(false)
                             select new { Code = (LogLevel)fieldinfo.GetValue(null), Attribute = Attribute };
            var attributesByType = attributes.ToLookup(a => a.Attribute.GetType());
            _logMarks = attributesByType[typeof(LogMarkAttribute)].ToDictionary(a => a.Code, a => (LogMarkAttribute)a.Attribute);
        }
        public static string LogMark(this LogLevel codeEnum)
        {
            // A member without a LogMarkAttribute is not in the dictionary, so LogMark on it
            // throws KeyNotFoundException.
            return _logMarks[codeEnum].Value;
        }
    }
}
