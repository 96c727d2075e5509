// Stand-in for the Microsoft Visual Studio International Pack pinyin converter (ChnCharInfo.dll):
// ChineseChar(char) with its readings in Pinyins, looked up in a small table of common characters
// (surnames and frequent name characters, PinyinTable.cs). A character outside the table is not
// supported, as a non-Chinese character is not.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        private static readonly Dictionary<char, string[]> Table = PinyinTable.Build();

        public ChineseChar(char ch)
        {
            string[] readings;
            if (!Table.TryGetValue(ch, out readings))
            {
                throw new NotSupportedException("The character is not in the pinyin table: " + ch);
            }
            ChineseCharacter = ch;
            Pinyins = new ReadOnlyCollection<string>(readings);
            PinyinCount = (short)readings.Length;
        }

        public char ChineseCharacter { get; private set; }

        /// <summary>Readings in upper case, each ending with its tone digit (1-5), e.g. "ZHANG1".</summary>
        public ReadOnlyCollection<string> Pinyins { get; private set; }

        public short PinyinCount { get; private set; }
    }
}
