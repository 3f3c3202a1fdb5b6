/*
 * Stand-in for AntdUI's enums, global settings, localization and value event (the library is not
 * served here).
 */
using System;

namespace AntdUI
{
    public enum TType
    {
        None,
        Info,
    }

    public enum TTypeMini
    {
        Default,
        Primary,
    }

    public static class Config
    {
        /// <summary>Notices are shown inside their owner window rather than on the screen.</summary>
        public static bool ShowInWindow { get; set; }
    }

    /// <summary>No translations ship, so every text is its default.</summary>
    public static class Localization
    {
        public static string Get(string id, string defaultText) => defaultText;
    }

    public delegate void ObjectNEventHandler(object sender, ObjectNEventArgs e);

    public class ObjectNEventArgs : EventArgs
    {
        public ObjectNEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
