/*
 * Assigns 1-based integer ids to distinct strings in the order they are first seen. It keeps two
 * parallel lists searched linearly, and each id is the key's position plus one.
 */
using System.Collections.Generic;

namespace ZenreNo.Dat.Util
{
    public class IdProvider
    {
        public IdProvider()
        {
            keyIdList = new List<int>();
            keyList = new List<string>();
        }


        public List<string> KeyList { get => keyList;   }
        public List<int>   KeyIdList { get => keyIdList; }


        public void AddKey(string key)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if (key == keyList[i]) { return; }
            }

            keyList.Add(key);
            keyIdList.Add(keyList.Count);
        }

        public int NumKeys()
        {
            return keyList.Count;
        }

        /// <summary>
        /// An unknown key is added on lookup, so GetKeyId("a") gives 1, then "b" gives 2, and "a"
        /// again gives 1.
        /// </summary>
        public int GetKeyId(string key)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if(key == keyList[i])
                {
                    return keyIdList[i];
                }
            }

            keyList.Add(key);
            keyIdList.Add(keyList.Count);
            return keyList.Count;
        }

        private List<int> keyIdList;
        private List<string> keyList;
    }
}
