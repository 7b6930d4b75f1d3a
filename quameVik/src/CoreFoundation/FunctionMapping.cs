using System.Collections.Generic;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// The functions (screens) used in this run, reported with the version data.
    /// </summary>
    public class FunctionMapping
    {
        private static readonly FunctionMapping _instance = new FunctionMapping();
        private readonly List<FunctionKey> _used = new List<FunctionKey>();

        public static FunctionMapping GetInstanse()
        {
            return _instance;
        }

        public void AddFunctionMapping(FunctionKey key)
        {
            lock (_used)
            {
                if (key != FunctionKey.None && !_used.Contains(key))
                {
                    _used.Add(key);
                }
            }
        }

        /// <summary>
        /// The codes of the functions used, e.g. "60001,60003".
        /// </summary>
        public string FunctionUsed
        {
            get
            {
                lock (_used)
                {
                    return string.Join(",", _used.ConvertAll(k => ((int)k).ToString()).ToArray());
                }
            }
        }
    }
}
