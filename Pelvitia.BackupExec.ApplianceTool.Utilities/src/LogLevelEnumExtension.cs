using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    public static class LogLevelEnumExtension
    {
        private static Dictionary<LogLevel, LogMarkAttribute> _resourceKeys;
        static LogLevelEnumExtension()
        {
            var enumType = typeof(LogLevel);
            var ret = from fieldinfo in enumType.GetFields()
                      where fieldinfo.FieldType == enumType
                      from Attribute in fieldinfo.GetCustomAttributes(false)
                      select new { Code = (LogLevel)fieldinfo.GetValue(null), Attribute = Attribute };
            var qu = ret.ToLookup(a => a.Attribute.GetType());
            _resourceKeys = qu[typeof(LogMarkAttribute)].ToDictionary(a => a.Code, a => (LogMarkAttribute)a.Attribute);
        }
        public static string LogMark(this LogLevel codeEnum)
        {
            return _resourceKeys[codeEnum].Value;
        }
    }
}
