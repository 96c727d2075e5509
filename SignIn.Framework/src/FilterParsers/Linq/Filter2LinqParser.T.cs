/*
 * Generic shortcut that passes typeof(T) to Filter2LinqParser; isMemory keeps the same meaning.
 */
using System.Linq.Expressions;

namespace SignIn.Framework.FilterParsers.Linq
{
    /// <summary>
    /// 查询条件转换为Linq表达式类
    /// </summary>
    public class Filter2LinqParser<T> : Filter2LinqParser
    {
        public Filter2LinqParser(bool isMemory = false)
            : base(typeof(T), isMemory)
        {

        }
    }
}
