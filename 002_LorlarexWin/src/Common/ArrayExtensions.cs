namespace Lorlarex.Win.Common
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// True when the index falls inside the array.
        /// </summary>
        public static bool IsValidIndex<T>(this T[] array, int index)
        {
            return array != null && index >= 0 && index < array.Length;
        }
    }
}
