/*
 * Finds and masks sensitive words using a character trie. Init rebuilds the trie from table rows,
 * and AddKey inserts each word with every character lowercased in the invariant culture. Each
 * search method calls MatchLength at successive text positions. MatchLength walks the trie from
 * one position and keeps the longest complete word. FindOne returns the first hit, FindAll
 * collects distinct hits from every position, and Replace masks each hit and skips past it.
 */
using System.Collections.Generic;
using System.Text;

namespace Zentetra.Util
{
    /// <summary>
    /// 敏感词过滤：敏感词按字符存入字典树，从文本的每个位置向后匹配。
    /// 英文(拼音)不区分大小写；同一位置有多个词时取最长的词。
    /// </summary>
    public class TrieFilter : IWordFilter
    {
        #region 字典树
        private class TrieNode
        {
            /// <summary>
            /// Child nodes are keyed by the lowercased character.
            /// </summary>
            public readonly Dictionary<char, TrieNode> Children = new Dictionary<char, TrieNode>();

            /// <summary>
            /// 从根到此节点是一个完整的敏感词
            /// </summary>
            public bool IsEnd;
        }

        private TrieNode _root = new TrieNode();
        #endregion

        #region 初始化
        /// <summary>
        /// 以屏蔽字表重建：每行的中文和拼音各是一个敏感词
        /// </summary>
        public void Init(List<TD_LanguageFilterData> filterDataList)
        {
            // A fresh root drops every word added before, including words added through AddKey.
            _root = new TrieNode();
            foreach (TD_LanguageFilterData data in filterDataList)
            {
                AddKey(data.Chinese);
                AddKey(data.Pinyin);
            }
        }

        /// <summary>
        /// 加入一个敏感词，空词忽略
        /// </summary>
        public void AddKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            TrieNode node = _root;
            foreach (char c in key)
            {
                // Keys are lowercased here, and MatchLength lowercases the text too, so "ABC" and
                // "abc" end up as the same word.
                char lower = char.ToLowerInvariant(c);
                TrieNode child;
                if (!node.Children.TryGetValue(lower, out child))
                {
                    child = new TrieNode();
                    // Words with a common prefix share nodes: "ab" and "abc" end on consecutive
                    // nodes, and both are marked as ends.
                    node.Children.Add(lower, child);
                }
                node = child;
            }
            // Adding a word that is already present only sets this flag again.
            node.IsEnd = true;
        }
        #endregion

        #region 查找
        public bool HasBadWord(string text)
        {
            return FindOne(text) != null;
        }

        /// <summary>
        /// 文本中第一个敏感词，没有时返回null
        /// </summary>
        public string FindOne(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            // The scan goes left to right, so the earliest position with a match wins, and the
            // longest word at that position is returned. Substring keeps the text's own casing.
            for (int i = 0; i < text.Length; i++)
            {
                int length = MatchLength(text, i);
                if (length > 0)
                {
                    return text.Substring(i, length);
                }
            }
            return null;
        }

        /// <summary>
        /// 文本中所有的敏感词(按出现顺序，不重复)
        /// </summary>
        public List<string> FindAll(string text)
        {
            List<string> words = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return words;
            }

            // Every position is checked, including positions inside an earlier match, so
            // overlapping words are found: with keys "ab" and "bc", the text "abc" yields both
            // "ab" and "bc".
            for (int i = 0; i < text.Length; i++)
            {
                int length = MatchLength(text, i);
                if (length > 0)
                {
                    string word = text.Substring(i, length);
                    // Duplicates are compared by exact string, so "AB" and "ab" from the same text
                    // are both kept.
                    if (!words.Contains(word))
                    {
                        words.Add(word);
                    }
                }
            }
            return words;
        }

        /// <summary>
        /// 把文本中的敏感词逐字替换为mask，替换过的字不再参与后面的匹配
        /// </summary>
        public string Replace(string text, char mask = '*')
        {
            if (string.IsNullOrEmpty(text))
            {
                // A null or empty text is returned unchanged.
                return text;
            }

            StringBuilder result = new StringBuilder(text);
            int i = 0;
            while (i < text.Length)
            {
                int length = MatchLength(text, i);
                if (length > 0)
                {
                    for (int j = 0; j < length; j++)
                    {
                        result[i + j] = mask;
                    }
                    // Jumping past a match skips words that start inside it: with keys "ab" and
                    // "bc", "abc" becomes "**c".
                    i += length;
                }
                else
                {
                    i++;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 从start开始最长敏感词的长度，没有时为0
        /// </summary>
        private int MatchLength(string text, int start)
        {
            int matchLength = 0;
            TrieNode node = _root;
            for (int i = start; i < text.Length; i++)
            {
                // On a miss, TryGetValue sets node to null, but the loop breaks before node is
                // used again.
                if (!node.Children.TryGetValue(char.ToLowerInvariant(text[i]), out node))
                {
                    break;
                }
                if (node.IsEnd)
                {
                    // This keeps updating as the walk passes longer word ends. With keys "a" and
                    // "abc", the text "abcd" gives 3. With only "abc", the text "abd" stops at 'd'
                    // and gives 0.
                    matchLength = i - start + 1;
                }
            }
            return matchLength;
        }
        #endregion
    }
}
