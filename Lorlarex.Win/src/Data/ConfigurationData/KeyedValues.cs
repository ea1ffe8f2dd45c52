using System.Collections.Generic;

namespace Lorlarex.Data.ConfigurationData
{
    /// <summary>
    /// Settings by editor key, with the keys changed since the values were loaded or ClearDirtyList:
    /// what DatabaseValues and UserValues share.
    /// </summary>
    public abstract class KeyedValues
    {
        protected readonly Dictionary<string, string> values = new Dictionary<string, string>();
        protected readonly List<string> dirtyList = new List<string>();

        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : "";
            }
            set
            {
                value = value ?? "";
                if (this[key] != value && !dirtyList.Contains(key))
                    dirtyList.Add(key);
                values[key] = value;
            }
        }

        public void ClearDirtyList()
        {
            dirtyList.Clear();
        }
    }
}
