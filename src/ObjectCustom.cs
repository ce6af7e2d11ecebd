/*
 * Inspector-editable record: a GameObject, a transform property, a direction and a multiplier from
 * -10 to 10.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom
{


    public GameObject MainObject;
    public TransformProperty transformPropery;
    public Direction direction;
    [Range(-10f,10f)]
    public float Multiply;
}
