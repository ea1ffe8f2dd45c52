using System;
using System.IO;

namespace Lorlarex.Win.Common
{
    /// <summary>Writes errors to Lorlarex.Win.log in the user's application data folder.</summary>
    public static class ExceptionHandler
    {
        public static void WriteLog(Exception exception)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "Lorlarex.Win.log"), DateTime.Now.ToString("s") + " " + exception + Environment.NewLine);
        }
    }

    public static class ArrayExtensions
    {
        /// <summary>True when the array has an element at this index.</summary>
        public static bool IsValidIndex<T>(this T[] array, int index)
        {
            return array != null && index >= 0 && index < array.Length;
        }
    }
}
