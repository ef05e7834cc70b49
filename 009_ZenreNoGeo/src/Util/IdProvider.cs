using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNo.Geo.Util
{
    /// <summary>
    /// Provider of IDs.
    /// </summary>
    public class IdProvider
    {
        /// <summary>
        /// Ids of the keys.
        /// </summary>
        List<int> keyIdList;
        /// <summary>
        /// Both getters expose the internal lists directly.
        /// </summary>
        public List<string> KeyList { get { return keyList; } }


        /// <summary>
        /// String keys.
        /// </summary>
        List<string> keyList;
        public List<int> KeyIdList { get { return keyIdList; } }


        /// <summary>
        /// Main constructor.
        /// </summary>
        public IdProvider()
        {
            keyIdList = new List<int>();
            keyList = new List<string>();
        }


        /// <summary>
        /// Stores a string key. Store only when needed.
        /// The string key id is internally generated. 
        /// </summary>
        /// <param name="key"></param>
        public void AddKey(string key)
        {
            //check if key exists
            for (int i = 0; i < keyList.Count; i++)
            {
                if (key == keyList[i])
                {
                    return;
                }
            }

            //add new unique key ...
            keyList.Add(key);
            // Ids stay 1-based and in step with list positions only as long as keys are never
            // removed.
            keyIdList.Add(keyList.Count); //ID is the 1-based position of the key
        }


        /// <summary>
        /// Count keys.
        /// </summary>
        /// <returns></returns>
        public int NumKeys()
        {
            return keyList.Count;
        }

        
        /// <summary>
        /// Get ID from the string key. If not found, the key is added.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetKeyId(string key)
        {
            for (int i = 0; i < keyList.Count; i++)
            {
                if (key == keyList[i])
                {
                    // Returns the id of an existing key; no new entry is made.
                    return keyIdList[i];
                }
            }

            //add new unique key ...
            keyList.Add(key);
            keyIdList.Add(keyList.Count); //ID is the 1-based position of the key

            // A new key's id equals the new count, e.g. the first key gets 1.
            return keyList.Count;
        }
    }
}
