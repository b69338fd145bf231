/*
 * A lazily created pool: GetGameObject reuses a released copy of the same prefab or instantiates
 * and records a new one, and ReleaseGameObject deactivates a copy and lists it for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabManager
{
    static PrefabManager instance;
    public static PrefabManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new PrefabManager();
            }
            return instance;
        }
    }

    //生成したオブジェクトと元のプレハブ
    Dictionary<GameObject, GameObject> prefabDict = new Dictionary<GameObject, GameObject>();
    //解放済みのオブジェクト
    List<GameObject> releasedList = new List<GameObject>();

    //解放済みがあれば再利用、無ければ生成
    public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        // Destroyed copies compare equal to null and are dropped first.
        releasedList.RemoveAll(obj => obj == null);
        // Objects that were released but not made here make the prefabDict lookup throw
        // KeyNotFoundException.
        GameObject gameObject = releasedList.Find(obj => prefabDict[obj] == prefab);
        if (gameObject == null)
        {
            gameObject = (GameObject)Object.Instantiate(prefab, position, rotation);
            prefabDict.Add(gameObject, prefab);
        }
        else
        {
            releasedList.Remove(gameObject);
            // Only localPosition is set on reuse; rotation and parent keep their last values.
            gameObject.transform.localPosition = position;
        }
        gameObject.SetActive(true);
        return gameObject;
    }

    //非表示にして次回用に保持
    public void ReleaseGameObject(GameObject gameObject)
    {
        gameObject.SetActive(false);
        releasedList.Add(gameObject);
    }
}
