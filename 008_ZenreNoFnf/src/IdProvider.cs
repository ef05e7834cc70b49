/*
 * Numbers distinct strings 1, 2, 3 and so on in order of first appearance, so "TOP", "BOT", "TOP"
 * get 1, 2, 1. Engine uses it to renumber exported surface names.
 */
using System.Collections.Generic;

namespace ZenreNo.Fnf
{
    public class IdProvider
    {
        private List<string> keyList;

        public IdProvider()
        {
            keyList = new List<string>();
        }

        public int GetKeyId(string key)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if (key == keyList[i])
                {
                    return i + 1;
                }
            }

            keyList.Add(key);

            return keyList.Count;
        }
    }
}
