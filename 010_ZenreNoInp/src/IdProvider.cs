using System.Collections.Generic;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Class that provides new numerical IDs in original format system.
  /// </summary>
  public class IdProvider
  {
    /* This class is used in conjunction with the meaning that no deletion is allowed. */
    private List<int> keyIdList;
    private List<string> keyList;

    /// <summary>
    /// Constructor.
    /// </summary>
    public IdProvider()
    {
      keyIdList = new List<int>();
      keyList = new List<string>();
    }

    public List<string> KeyList
    {
      get { return keyList; }
    }

    public List<int> KeyIdList
    {
      get { return keyIdList; }
    }

    /* Adds key is uninque, ignores non unique. */
    public void AddKey(string key)
    {
      for (int i = 0; i < keyList.Count; i++)
      {
        if (key == keyList[i])
          return;
      }

      keyList.Add(key);
      // IDs are 1-based list positions and stay stable only because keys are never removed.
      keyIdList.Add(keyList.Count);
    }

    public int NumKeys()
    {
      return keyList.Count;
    }

    /* If key is uninque, ignores, if not unique adds and returns new id. */
    public int GetKeyId(string key)
    {
      for (int i = 0; i < keyList.Count; i++)
      {
        if (key == keyList[i])
          return keyIdList[i];
      }

      keyList.Add(key);
      keyIdList.Add(keyList.Count);

      return keyList.Count;
    }
  }
}
