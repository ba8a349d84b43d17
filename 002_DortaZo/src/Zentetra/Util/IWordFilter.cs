/*
 * Declares a contract for registering keys and then detecting, finding or masking them in text,
 * with '*' as the default mask.
 */
using System.Collections.Generic;
namespace Zentetra.Util
{
  public interface IWordFilter
  {
    void AddKey(string key);

    bool HasBadWord(string text);

    string FindOne(string text);

    List<string> FindAll(string text);

    string Replace(string text, char mask = '*');
  }
}
