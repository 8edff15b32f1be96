/*
 * Plain holder for an element's speed, scale, type and prefab; GameElementInfo creates one per
 * instance.
 */
using UnityEngine;

public class GameElementConfig {
    public int Speed
    {
        get;
        set;
    }
    public int Scale
    {
        get;
        set;
    }
    public GameElementType elementType
    {
        get;
        set;
    }
    public GameObject ElementPrefab
    {
        get;
        set;
    }
}
