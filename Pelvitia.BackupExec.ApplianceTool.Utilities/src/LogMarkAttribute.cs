/*
 * Attaches one marker string to a field; LogLevelEnumExtension reads it from LogLevel members to
 * label log entries.
 */
using System;

namespace Pelvitia.BackupExec.ApplianceTool.Utilities
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class LogMarkAttribute : Attribute
    {
        public string Value { get; private set; }
        public LogMarkAttribute(string value)
        {
            this.Value = value;
        }
    }
}
