/*
 * Spins the object about the z axis every frame. Awake sets the speed once from the item type: 86
 * degrees per second for money, 88888 for bullets, and 0 otherwise.
 */
using UnityEngine;

public class RotateItem : MonoBehaviour
{
    public TypeItemRotate typeItem;
    float speedRotare;
    Transform trans_Cache;

    // Use this for initialization
    void Awake()
    {
        if(typeItem == TypeItemRotate.moneyRotate)
        {
            speedRotare = 86f;
        }
        else if(typeItem == TypeItemRotate.bullet)
        {
            speedRotare = 88888f;
        }
        trans_Cache = transform;

    }
	void Start () 
    {
	}
    void Update()
    {
        // The angle is scaled by frame time, so the spin rate does not depend on the frame rate.
        trans_Cache.Rotate(0f, 0f, -speedRotare * Time.deltaTime);
    }
}
