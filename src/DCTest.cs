using UnityEngine;
using GarsaVik.DataCollection;
using GarsaVik.DataCollection.ClickTracking;

public class DCTest : MonoBehaviour
{
    public string _Data;
    public int _ItemsToLog = 10;
    // Use this for initialization
    void Start()
    {
        // Sends _ItemsToLog copies of the same payload through the log channel only.
        DataCollectionNotifier.Init(new DataCollectionType[] {  DataCollectionType.DataCollectionLog });
       for(int i = 0; i < _ItemsToLog; i++)
        DataCollectionNotifier.LogJSONData(_Data);
    }

    // Update is called once per frame
   void Update()
    {
    }
}
