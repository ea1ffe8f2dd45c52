using System.Collections.Generic;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// List base of the client's collections; IsReadOnly is public because the collection views read it.
    /// </summary>
    public class BaseCollection<T> : List<T>
    {
        public bool IsReadOnly
        {
            get { return false; }
        }
    }
}
